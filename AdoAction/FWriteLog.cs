using System;
using System.IO;

namespace AdoAction
{
    /// <summary>
    /// Appends a text as one line to a file, creating the file. An empty file name means the
    /// default log: Variables.WebErrorTrapFileName when set, else AdoAction.log in the working
    /// folder. Never throws: 0 when written, -1 when not.
    /// </summary>
    public class FWriteLog
    {
        public FWriteLog()
        {
        }

        public long WriteLog(string LogText)
        {
            return this.WriteLog(LogText, "");
        }

        public long WriteLog(string LogText, string FileName)
        {
            string strFileName = FileName;
            try
            {
                if (strFileName == null || strFileName.Equals(""))
                {
                    strFileName = Variables.WebErrorTrapFileName;
                }
                if (strFileName == null || strFileName.Equals(""))
                {
                    strFileName = Path.Combine(Environment.CurrentDirectory, "AdoAction.log");
                }
                File.AppendAllText(strFileName, LogText + Environment.NewLine);
                return 0;
            }
            catch
            {
                return -1;
            }
        }
    }
}
