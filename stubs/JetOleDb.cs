// Stand-in for the Microsoft Jet 4.0 OLE DB provider (MS Access .mdb files), which Mono lacks:
// Mono's System.Data.OleDb throws NotImplementedException. Compiled into AdoAction.dll only when
// not building on Windows, where it replaces Mono's types; a Windows build uses the real provider.
// It holds only the members AdoActions calls and hands the work on to SQLite (Mono.Data.Sqlite):
// the "Data Source" of the connection string names the database file, which is a SQLite file.
// Access SQL that the project sends: "exec Name" runs the saved query Name (a view in the file),
// and mid$(text, start, length) works as in Access.
using System;
using System.Collections;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType
    {
        VarChar = 200
    }

    public class OleDbConnection
    {
        private string mstrConnectionString = "";
        private SqliteConnection mcnSqlite = null;

        static OleDbConnection()
        {
            SqliteFunction.RegisterFunction(typeof(JetMidFunction));
        }

        public OleDbConnection()
        {
        }

        public string ConnectionString
        {
            get { return mstrConnectionString; }
            set { mstrConnectionString = value; }
        }

        public ConnectionState State
        {
            get { return mcnSqlite == null ? ConnectionState.Closed : ConnectionState.Open; }
        }

        internal SqliteConnection SqliteConnection
        {
            get { return mcnSqlite; }
        }

        public void Open()
        {
            string strFileName = "";
            foreach (string strPart in mstrConnectionString.Split(';'))
            {
                int intPos = strPart.IndexOf('=');
                if (intPos > 0 && strPart.Substring(0, intPos).Trim().ToLower() == "data source")
                    strFileName = strPart.Substring(intPos + 1).Trim().Replace('\\', '/');
            }
            // As on Jet, a missing database file fails to open; no empty database is made.
            if (strFileName == "" || !File.Exists(strFileName))
                throw new FileNotFoundException("Could not find file '" + strFileName + "'.", strFileName);
            SqliteConnection cn = new SqliteConnection("Data Source=" + strFileName);
            cn.Open();
            mcnSqlite = cn;
        }

        public void Close()
        {
            if (mcnSqlite != null)
                mcnSqlite.Close();
            mcnSqlite = null;
        }
    }

    public class OleDbParameter
    {
        private ParameterDirection mpdDirection = ParameterDirection.Input;
        private object mobjValue = null;

        public ParameterDirection Direction
        {
            get { return mpdDirection; }
            set { mpdDirection = value; }
        }

        public object Value
        {
            get { return mobjValue; }
            set { mobjValue = value; }
        }
    }

    public class OleDbParameterCollection
    {
        private Hashtable mhtbParameters = new Hashtable();

        public OleDbParameter Add(string ParameterName, OleDbType Type, int Size)
        {
            OleDbParameter prm = new OleDbParameter();
            mhtbParameters[ParameterName] = prm;
            return prm;
        }

        public OleDbParameter this[string ParameterName]
        {
            get { return (OleDbParameter)mhtbParameters[ParameterName]; }
        }
    }

    public class OleDbCommand
    {
        private string mstrCommandText;
        private OleDbConnection mcnConnection;
        private CommandType mctCommandType = CommandType.Text;
        private OleDbParameterCollection mpcParameters = new OleDbParameterCollection();

        public OleDbCommand(string CommandText, OleDbConnection Connection)
        {
            mstrCommandText = CommandText;
            mcnConnection = Connection;
        }

        public CommandType CommandType
        {
            get { return mctCommandType; }
            set { mctCommandType = value; }
        }

        public OleDbParameterCollection Parameters
        {
            get { return mpcParameters; }
        }

        /// <summary>
        /// The SQLite command for this text; a saved query (exec Name, or a stored procedure
        /// name) is read from the view of that name.
        /// </summary>
        internal SqliteCommand GetSqliteCommand()
        {
            if (mcnConnection == null || mcnConnection.SqliteConnection == null)
                throw new InvalidOperationException("The connection is not open.");
            string strSql = mstrCommandText.Trim();
            if (strSql.ToLower().StartsWith("exec "))
                strSql = "select * from [" + strSql.Substring(5).Trim() + "]";
            else if (mctCommandType == CommandType.StoredProcedure)
                strSql = "select * from [" + strSql + "]";
            return new SqliteCommand(strSql, mcnConnection.SqliteConnection);
        }

        public int ExecuteNonQuery()
        {
            return GetSqliteCommand().ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            return GetSqliteCommand().ExecuteScalar();
        }
    }

    public class OleDbDataAdapter
    {
        private OleDbCommand mcmdSelectCommand;

        public OleDbCommand SelectCommand
        {
            get { return mcmdSelectCommand; }
            set { mcmdSelectCommand = value; }
        }

        /// <summary>
        /// maxRecords 0 means all rows.
        /// </summary>
        public int Fill(DataSet dataSet, int startRecord, int maxRecords, string srcTable)
        {
            SqliteDataAdapter da = new SqliteDataAdapter(mcmdSelectCommand.GetSqliteCommand());
            return da.Fill(dataSet, startRecord, maxRecords, srcTable);
        }
    }

    /// <summary>
    /// Access mid$(text, start, length): length characters from the 1-based start.
    /// </summary>
    [SqliteFunction(Name = "mid$", Arguments = 3, FuncType = FunctionType.Scalar)]
    public class JetMidFunction : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[0] == null || args[0] is DBNull)
                return DBNull.Value;
            string strText = args[0].ToString();
            int intStart = Convert.ToInt32(args[1]) - 1;
            int intLength = Convert.ToInt32(args[2]);
            if (intStart >= strText.Length)
                return "";
            return strText.Substring(intStart, Math.Min(intLength, strText.Length - intStart));
        }
    }
}
