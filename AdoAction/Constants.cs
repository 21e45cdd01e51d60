namespace Constant
{
    /// <summary>
    /// Default database and shell settings that every new AdoActions starts from. SQL Server on
    /// this machine with a trusted connection; the empty ConnectionString makes Connect build one
    /// from the parts.
    /// </summary>
    public class Constants
    {
        public enum DataBaseTypeEnum
        {
            SqlClient,
            OleDb,
            Odbc,
            OracleClient
        }

        public enum ConnectionModeEnum
        {
            TrustedConnection,
            MixedAuthentication
        }

        private Constants()
        {
        }

        public static readonly DataBaseTypeEnum DataBaseType = DataBaseTypeEnum.SqlClient;
        public static readonly ConnectionModeEnum ConnectionMode = ConnectionModeEnum.TrustedConnection;
        public static readonly string ConnectionString = "";
        public static readonly string ServerName = "localhost";
        public static readonly string DataBaseName = "";
        public static readonly string UserName = "";
        public static readonly string PassWord = "";
        // 0 and 15 are the values AdoActions leaves out of a built connection string.
        public static readonly int ConnectionLifeTime = 0;
        public static readonly int ConnectTimeOut = 15;
        public static readonly bool DataEncrypted = false;
        // Milliseconds; used by ShellCommand when no instance, shared or parameter value is set.
        public static readonly int ShellCommandTimeOut = 5000;
        public static readonly int Debugging = 0;
    }
}
