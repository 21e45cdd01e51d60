using System;
using System.Collections;

namespace AdoAction
{
    /// <summary>
    /// Lists shared by the library. GetHashTblPD maps a parameter key's three-letter prefix to
    /// the type code of ParamStatic.GetValueFromKey's case labels.
    /// </summary>
    public class FunctionAndConstantLists
    {
        public FunctionAndConstantLists()
        {
        }

        public Hashtable GetHashTblPD()
        {
            Hashtable htbTypeList = new Hashtable();
            htbTypeList.Add("STR", 0);
            htbTypeList.Add("INT", 1);
            htbTypeList.Add("LNG", 2);
            htbTypeList.Add("SHT", 3);
            htbTypeList.Add("FLT", 4);
            htbTypeList.Add("DBL", 5);
            htbTypeList.Add("DEC", 6);
            htbTypeList.Add("BLN", 7);
            htbTypeList.Add("DTM", 8);
            return htbTypeList;
        }
    }
}
