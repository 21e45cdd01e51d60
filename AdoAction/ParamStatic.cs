/*
 * Caches parameter key/value pairs read by the stored procedure PParameters_Select and converts a
 * looked-up value to the type named by the key's first three characters. The first lookup that
 * finds the cache empty calls LoadHashTable, which fills the static Hashtable with text values;
 * later lookups read from memory. GetValueFromKey() does the work: it resets every typed field to
 * a sentinel, finds the text for Key, then converts it into the one field that matches the prefix.
 * The typed getters set Key, run that lookup and return their own field, so results pass through
 * shared static state rather than return values.
 */
namespace AdoAction
{
    using System;
    using System.Diagnostics;
    using System.Collections;
    using System.Data;


    //******************************************************************************
    public class ParamStatic
    {

        //****************************************************************************
        static private Hashtable hashTable = new Hashtable();
        //****************************************************************************

        //****************************************************************************
        static private string mstrKey = "";
        /// <summary>
        /// Text found for the last key, or "" when the key was missing or empty, or the load
        /// failed.
        /// </summary>
        static private string mstrValue = "";
        /// <summary>
        /// Typed results of the last lookup. Each lookup first resets all of them to sentinels
        /// (-999999, -9999, -999999.99, false, the current time). It then converts into only the
        /// field whose type the key prefix names.
        /// </summary>
        static private long mlngValue = 0;
        static private int mintValue = 0;
        static private short mshtValue = 0;
        static private float mfltValue = 0;
        static private double mdblValue = 0;
        static private decimal mdecValue = 0;
        static private bool mblnValue = false;
        /// <summary>
        /// Starts as the time the class is first used; each lookup replaces it with the current
        /// time unless a DTM value converts.
        /// </summary>
        static private DateTime mdtmValue = DateTime.Now;
        //****************************************************************************
        public static string Key
        {
            get { return mstrKey; }
            // GetValueFromKey() reads this field, and GetValueFromKey(string) sets it before
            // calling that overload.
            set { mstrKey = value; }
        }
        //****************************************************************************
        //****************************************************************************
        public static string  ValueString
        {
            get { return mstrValue; }
            // A value written through these setters lasts only until the next lookup, which resets
            // every typed field.
            set { mstrValue = value; }
        }
        //****************************************************************************
        //****************************************************************************
        public static long  ValueLong
        {
            get { return mlngValue; }
            set { mlngValue = value; }
        }
        //****************************************************************************
        //****************************************************************************
        public static int  ValueInt
        {
            get {return mintValue;}
            set{mintValue=value;}
        }
        //****************************************************************************
        //****************************************************************************
        public static short  ValueShort
        {
            get {return mshtValue;}
            set{mshtValue=value;}
        }
        //****************************************************************************
        //****************************************************************************
        public static float  ValueFloat
        {
            get {return mfltValue;}
            set{mfltValue=value;}
        }
        //****************************************************************************
        //****************************************************************************
        public static double  ValueDouble
        {
            get {return mdblValue;}
            set{mdblValue=value;}
        }
        //****************************************************************************
        //****************************************************************************
        public static decimal  ValueDecimal
        {
            get {return mdecValue;}
            set{mdecValue=value;}
        }
        //****************************************************************************
        //****************************************************************************
        public static bool  ValueBoolean
        {
            get {return mblnValue;}
            set{mblnValue=value;}
        }
        //****************************************************************************
        //****************************************************************************
        public static DateTime  ValueDateTime
        {
            get {return mdtmValue;}    
            set{mdtmValue=value;}
        }
        //****************************************************************************

        //******************************************************************************
        public static int LoadHashTable()
        {
            // Returns 0 after a load and -1 after any exception.
            int intReturn = -1;
            DataView dataView = new DataView();
            AdoActions objAction = new AdoActions();
            objAction.SqlString = "PParameters_Select";
            objAction.CommandTypeIsStoredProcedure = true;

            try
            {

                // Clearing first means a reload replaces every entry. A failed load leaves the
                // cache empty, so the next lookup loads it again.
                hashTable.Clear();

                // An empty result still returns 0 but leaves Count at 0, so each later lookup
                // calls this method again.
                dataView = objAction.SelectDataView();

                foreach (DataRowView dataRowView in dataView)
                {
                    // Column 0 is the key and column 1 the value, both stored as text. A repeated
                    // key makes Hashtable.Add throw. The load then ends in the catch, which empties
                    // the cache again, and returns -1.
                    hashTable.Add(dataRowView[0].ToString(), dataRowView[1].ToString());
                } // end of key value Parameters loop

                intReturn = 0;

            } // end of try block, 
            catch (System.Exception outerException)
            {
                hashTable.Clear();
                ErrorTrapping objError = new ErrorTrapping();
                // The LogError result is overwritten on the next line, so callers see -1 for every
                // failure.
                intReturn = objError.LogError(outerException);
                intReturn = -1;
            } // end of catch block

            objAction = null;

            return intReturn;
        }  // end of LoadHashTable


        //**************************************************************************
        public static long GetLongValueFromKey(string strKey)
        {
            // A key whose prefix is not LNG leaves the long at its sentinel;
            // GetLongValueFromKey("INT_X") returns -999999 whatever the stored text.
            GetValueFromKey(strKey);
            return mlngValue;
        } // end of function GetLongValueFromKey
        //**************************************************************************

        //**************************************************************************
        public static short GetShortValueFromKey(string strKey)
        {
            GetValueFromKey(strKey);
            return mshtValue;

        } // end of function GetShortValueFromKey
        //**************************************************************************

        //**************************************************************************
        public static int GetIntValueFromKey(string strKey)
        {
            GetValueFromKey(strKey);
            return mintValue;
        } // end of function GetIntValueFromKey
        //**************************************************************************

        //**************************************************************************
        public static float GetFloatValueFromKey(string strKey)
        {
            GetValueFromKey(strKey);
            return mfltValue;
        } // end of function GetFloatValueFromKey
        //**************************************************************************

        //**************************************************************************
        public static double GetDoubleValueFromKey(string strKey)
        {
            GetValueFromKey(strKey);
            return mdblValue;
        } // end of function GetDoubleValueFromKey
        //**************************************************************************

        //**************************************************************************
        public static decimal GetDecimalValueFromKey(string strKey)
        {
            GetValueFromKey(strKey);
            return mdecValue;
        } // end of function GetDecimalValueFromKey
        //**************************************************************************

        //**************************************************************************
        public static bool GetBooleanValueFromKey(string strKey)
        {
            GetValueFromKey(strKey);
            return mblnValue;
        } // end of function GetBooleanValueFromKey
        //**************************************************************************

        //**************************************************************************
        public static DateTime GetDateTimeValueFromKey(string strKey)
        {
            // Returns the current time when the key is missing or empty, or its text does not
            // convert to a date.
            GetValueFromKey(strKey);
            return mdtmValue;
        } // end of function GetDateTimeValueFromKey

        //**************************************************************************
        public static string GetValueFromKey(string strKey)
        {
            // Storing the key in the shared field is what passes it to the parameterless overload.
            mstrKey = strKey;
            return GetValueFromKey();
        } // end of function GetValueFromKey(m_strKey will be set first)

        //**************************************************************************
        public static string GetValueFromKey()
        {
            // The type table maps each three-character prefix to a case number in the switch
            // below; when GetHashTblPD gives null, the fallback built here is used.
            FunctionAndConstantLists objList = new FunctionAndConstantLists();
            Hashtable htbTypeList = objList.GetHashTblPD();

            if (htbTypeList == null)
            {
                // The fallback holds nine prefixes, STR to DTM, numbered 0 to 8 in switch order;
                // Hashtable keys compare case-sensitively, so "int" finds nothing and takes the
                // default branch.
                System.Collections.Hashtable oHashTable = new System.Collections.Hashtable(20, 0.5f);
                oHashTable.Add("STR", 0);
                oHashTable.Add("INT", 1);
                oHashTable.Add("LNG", 2);
                oHashTable.Add("SHT", 3);
                oHashTable.Add("FLT", 4);
                oHashTable.Add("DBL", 5);
                oHashTable.Add("DEC", 6);
                oHashTable.Add("BLN", 7);
                oHashTable.Add("DTM", 8);

                htbTypeList = oHashTable;
            } // end of null hash table check

            // Resetting first means any early return, missing key or failed conversion leaves the
            // sentinels, never a value from an earlier lookup.
            mstrValue = "";

            mlngValue = -999999;
            mintValue = -999999;
            mshtValue = -9999;
            mfltValue = -999999;
            mdblValue = -999999.99;
            mdecValue = -999999.99M;
            mblnValue = false;

            mdtmValue = System.DateTime.Now;

            string strReturn = "";

            int i = 0;

            // An empty key returns "" with all sentinels in place and does not load the cache.
            if (mstrKey.Equals("") == true)
            {
                Debug.Write("\n\n!!zero length key input!!\n\n");
                mstrValue = "";
                strReturn = mstrValue;
                return strReturn;
            } // end of zero length key test

            string strValueFromHashTable = "";

            // The cache loads on the first lookup; a failed load returns "" and leaves the cache
            // empty, so the next lookup tries again.
            if (hashTable.Count == 0)
            {
                i = LoadHashTable();
                if (i != 0)
                {
                    strReturn = mstrValue;
                    return strReturn;
                }  // problem load hashtable
            } // check if hash table needs loading

            try
            {
                // A missing key gives a null entry, whose ToString throws; the catch turns that
                // into "", so an unknown key reads like an empty value.
                strValueFromHashTable = hashTable[mstrKey].ToString();
            }
            catch
            {
                Debug.Write("\n\n!!error in hashTable search for key: " + mstrKey + "!!\n\n");
                strValueFromHashTable = "";
            } // end of find value in hashtable

            mstrValue = strValueFromHashTable;

            // The key needs at least three characters, or Substring throws out of this method; for
            // "INT_SHELL_COMMAND_TIMEOUT" the prefix is "INT".
            string strKeyType = mstrKey.Substring(0, 3);

            object objKeyType = htbTypeList[strKeyType];

            // A prefix absent from the type table maps to -1, which falls to default and leaves
            // only the string result.
            switch (objKeyType == null ? -1 : (int)objKeyType)
            {
                // STR keeps the text as found, and the typed fields stay at their sentinels.
                case 0:  //string
                    break;
                case 1:  //integer
                    // Convert.ToInt32 throws on "" or on text like "12.5", which gives the
                    // sentinel; "5000" gives 5000.
                    try { mintValue = Convert.ToInt32(mstrValue); }
                    catch { Debug.Write(""); mintValue = -999999; }
                    break;
                case 2:  // long
                    try { mlngValue = Convert.ToInt64(mstrValue); }
                    catch { Debug.Write(""); mlngValue = -999999; }
                    break;
                // Outside -32768 to 32767 the conversion overflows, so "40000" gives -9999.
                case 3:  // short
                    try { mshtValue = Convert.ToInt16(mstrValue); }
                    catch { Debug.Write(""); mshtValue = -9999; }
                    break;
                // Convert.ToSingle parses with the current culture, so the decimal separator in
                // the stored text must match that culture.
                case 4: // float
                    try { mfltValue = Convert.ToSingle(mstrValue); }
                    catch { Debug.Write(""); mfltValue = -999999; }
                    break;
                case 5: // double
                    try { mdblValue = Convert.ToDouble(mstrValue); }
                    catch { Debug.Write(""); mdblValue = -999999.99; }
                    break;
                case 6: // decimal
                    try { mdecValue = Convert.ToDecimal(mstrValue); }
                    catch { Debug.Write(""); mdecValue = -999999.99M; }
                    break;
                case 7: // boolean
                    // A BLN value that is not "True" or "False", ignoring case, including "" for a
                    // missing key, gives the false sentinel.
                    try { mblnValue = Convert.ToBoolean(mstrValue); }
                    catch { Debug.Write(""); mblnValue = false; }
                    break;
                case 8: // datetime
                    // A DTM key with no stored text gives the current time without trying a
                    // conversion.
                    if (mstrValue.Equals("") == true)
                    {
                        mdtmValue = System.DateTime.Now;
                        break;
                    }

                    try
                    {
                        // Text that does not parse as a date in the current culture falls to the
                        // current time.
                        mdtmValue = Convert.ToDateTime(mstrValue);
                    }

                    catch
                    {
                        mdtmValue = System.DateTime.Now;
                        Debug.Write("\n\n!!error converting to datetime from: " + mstrKey + "!!\n\n");
                    }
                    break;

                default:
                    // An unknown prefix is only written to debug output; the text is still
                    // returned.
                    Debug.Write("\n\n!!undefined parameter type: " + mstrKey + "!!\n\n");
                    break;
            } // end of switch pkey type

            // The text is returned for every prefix, including the typed ones; an INT key stored
            // as "5000" returns "5000".
            strReturn = mstrValue;
            return strReturn;
        } // end of function GetValueFromKey()
          //**************************************************************************

    } // end of class ParamStatic
    //******************************************************************************
} // end of namespace AdoAction
