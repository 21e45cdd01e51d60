/*
 * Reads or rewrites one Name=Value line of a text file through three properties that act as shared
 * state. Callers set ParameterFileName and ParameterName, plus ParameterStringValue before
 * writing, then call GetStringValue or WriteRewriteStringValue and check the returned code. Both
 * methods match a line only when it starts with the exact name followed by "=", so case and
 * leading spaces matter.
 */
using System;
using System.IO;
using System.Collections;

namespace AdoAction
{
    /// <summary>
    /// Reads and writes one Name=Value line of a parameter file such as App.ini.
    /// Return codes: 0 success, -1 no file or parameter name, -2 read or write failed.
    /// </summary>
    public class ParameterFiles
    {
        private string mstrParameterFileName = "";
        private string mstrParameterName = "";
        private string mstrParameterStringValue = "";

        public ParameterFiles()
        {
        }

        public string ParameterFileName
        {
            get
            {
                return this.mstrParameterFileName;
            }

            set
            {
                this.mstrParameterFileName = value;
            }
        }

        public string ParameterName
        {
            get
            {
                return this.mstrParameterName;
            }

            set
            {
                this.mstrParameterName = value;
            }
        }

        public string ParameterStringValue
        {
            get
            {
                return this.mstrParameterStringValue;
            }

            set
            {
                this.mstrParameterStringValue = value;
            }
        }

        /// <summary>
        /// Fills ParameterStringValue from the file; "" when the file or the name is absent.
        /// </summary>
        public int GetStringValue()
        {
            // Cleared first, so a -1 return, a missing file, an absent name or a failed read
            // leaves "" rather than an earlier value.
            mstrParameterStringValue = "";
            if (mstrParameterFileName.Equals("") || mstrParameterName.Equals(""))
                return -1;

            try
            {
                // A missing file is not an error: the call returns 0 and the value stays "".
                if (!File.Exists(mstrParameterFileName))
                    return 0;

                foreach (string strLine in File.ReadAllLines(mstrParameterFileName))
                {
                    // Only the first matching line counts; with lines "Port=80" and "Port=81",
                    // ParameterName "Port" yields "80".
                    if (strLine.StartsWith(mstrParameterName + "="))
                    {
                        // Skips the name plus one character for "=", so "Port=a=b" yields "a=b"
                        // and trailing spaces are kept.
                        mstrParameterStringValue = strLine.Substring(mstrParameterName.Length + 1);
                        return 0;
                    }
                }
                return 0;
            }
            catch
            {
                return -2;
            }
        }

        /// <summary>
        /// Writes the Name=Value line, replacing the line of that name if there is one.
        /// </summary>
        public int WriteRewriteStringValue()
        {
            if (mstrParameterFileName.Equals("") || mstrParameterName.Equals(""))
                return -1;

            try
            {
                ArrayList arrLines = new ArrayList();
                if (File.Exists(mstrParameterFileName))
                {
                    foreach (string strLine in File.ReadAllLines(mstrParameterFileName))
                    {
                        // Drops every existing line of that name, so duplicate lines collapse into
                        // the single line written below.
                        if (!strLine.StartsWith(mstrParameterName + "="))
                            arrLines.Add(strLine);
                    }
                }
                // The new line goes at the end of the file, not where the old one stood; all other
                // lines keep their order.
                arrLines.Add(mstrParameterName + "=" + mstrParameterStringValue);
                File.WriteAllLines(mstrParameterFileName, (string[])arrLines.ToArray(typeof(string)));
                return 0;
            }
            catch
            {
                return -2;
            }
        }
    }
}
