using System;
using System.Collections;

namespace AdoAction
{
    /// <summary>
    /// Lists shared by the library. GetHashTblPD supplies no map of a parameter key's three-letter
    /// prefix to its type code, so ParamStatic.GetValueFromKey uses its built-in table.
    /// </summary>
    public class FunctionAndConstantLists
    {
        public FunctionAndConstantLists()
        {
        }

        public Hashtable GetHashTblPD()
        {
            return null;
        }
    }
}
