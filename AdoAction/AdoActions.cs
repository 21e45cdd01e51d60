/*
 * Runs SQL through one of four ADO.NET providers (SqlClient, OLE DB, ODBC, OracleClient) from a
 * single object, which builds connection strings, opens the matching connection and runs selects,
 * scalars, non-queries and a two-parameter stored procedure. The constructor seeds every setting
 * from Constant.Constants. Each three-argument overload writes its type, connection string and SQL
 * both to the instance and to the shared Variables, then calls the parameterless form. Every query
 * method goes through Connect, which takes the connection string from the instance first, then
 * from Variables, then from GetConnectionString, and reuses a connection that is already open.
 * Results are kept in instance fields read back through properties, and failures fill
 * ErrorMessage, ErrorClassMethod and ErrorLineNumber from ErrorTrapping. Unless
 * DontCloseConnection is set, the query methods close the connection after their command.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Data.Odbc;
using System.Data.SqlTypes;                                                                            
namespace AdoAction
{
	/// <summary>
	/// Keeps one connection object per provider as fields, but only the one matching DataBaseType
	/// is opened, given commands or closed. Changing DataBaseType between calls therefore leaves
	/// the other providers' connections exactly as they were.
	/// </summary>
	public class AdoActions
	{
		#region Public Enums

        /// <summary>
        /// Controls the credential keys GetConnectionString writes. TrustedConnection adds
        /// integrated-security keys. MixedAuthentication sends UserName and PassWord as UID and
        /// PWD, and the SqlClient and Oracle strings write them even when they are empty.
        /// </summary>
        public enum ConnectionModeEnum
        {
            TrustedConnection,
            MixedAuthentication
        }

		/// <summary>
		/// Selects which connection field and which command and adapter classes every method uses.
		/// The constructor maps Constant.Constants.DataBaseType onto it by member name.
		/// </summary>
		public enum DataBaseTypeEnum
		{
			SqlClient,
			OleDb,
            Odbc,
            OracleClient
		};

        /// <summary>
        /// Chosen inside GetConnectionString from which ODBC name is filled: a DSN name wins over a
        /// file DSN name, and with neither one a driver-based string is built.
        /// </summary>
        private enum OdbcConnectionTypeEnum
		{
			NotApplicable,
			Dsn,
			FileDsn,
			ConnectionString
		};

        /// <summary>
        /// Chosen inside GetConnectionString: a non-empty OleDbUdlFileName gives UdlFile, otherwise
        /// ConnectionString. The Access type ignores both and keeps its own Jet string.
        /// </summary>
        private enum OleDbConnectionMethodEnum
		{
			NotApplicable,
			UdlFile,
			ConnectionString
		};

        /// <summary>
        /// Picks the OLE DB provider in GetConnectionString. Oracle and SqlServer overwrite
        /// OleDbProviderName, Access builds a complete Jet string, and NotApplicable keeps whatever
        /// OleDbProviderName the caller set.
        /// </summary>
        public enum OleDbTypeEnum
		{
			NotApplicable,
			Access,
			SqlServer,
			Oracle
		};

		#endregion

		#region Fields

		private OleDbTypeEnum odtOleDbType;
		private ConnectionModeEnum cmConnectionMode;
        private DataBaseTypeEnum dbtDataBaseType;
        /// <summary>
        /// Holds the first-column text of each row from the last successful select, one entry per
        /// row. It is rebuilt at the end of SelectDataViewBasic and returned by SelectArray.
        /// </summary>
        private string[] mstrArr;
        private DataTable mdtDataTable;

		/// <summary>
		/// These are created empty at construction. Connect assigns each one's ConnectionString
		/// just before Open, and an Open state is what lets the next Connect return at once.
		/// </summary>
		SqlConnection mcnSqlClient = new SqlConnection();
		OleDbConnection mcnOleDb = new OleDbConnection();
		OracleConnection mcnOracleClient = new OracleConnection();
		OdbcConnection mcnOdbc = new OdbcConnection();
        /// <summary>
        /// Grid of the last select. Row 0 holds the column captions and rows 1 to n hold the
        /// values, so the grid is one row taller than the result. The 1 by 2 starting array is
        /// replaced on the first successful select.
        /// </summary>
        private object[,] myObjArray = new object[1, 2];
        private string mstrHtmlTableOutputString = "";
        /// <summary>
        /// Passed to Fill as the maximum record count. The default 0 loads every row, and 5 would
        /// load at most five.
        /// </summary>
        private int intMaxRows = 0;
        private string mstrParamStringInput = "";
        private string mstrParamStringOutput = "";
        /// <summary>
        /// Read only where a command fails in a query method, to pick which LogError overload is
        /// called. Connect's own failures ignore it.
        /// </summary>
        private bool blnDontLogErrorToDataBase = false;
		#endregion

		#region Private Fields

        private string mstrConnectionString = "";
        /// <summary>
        /// 15 is the value GetConnectionString leaves out of the SqlClient string, so only a
        /// changed timeout is written into it.
        /// </summary>
        private int mintConnectTimeOut = 15;
        /// <summary>
        /// Left at 0, the Connection Lifetime key is not written into the SqlClient or Oracle
        /// strings.
        /// </summary>
        private int mintConnectionLifeTime = 0;
        private bool mblnDataEncrypted = false;
        /// <summary>
        /// When true, no query method closes the connection. The next Connect then finds it open
        /// and returns at once, and the caller ends the session through CloseConnection.
        /// </summary>
        private bool mblnDontCloseConnection = false;

        private string mstrErrorMessage = "";
        private int mintErrorLineNumber = 0;
        private string mstrErrorClassMethod = "";
        /// <summary>
        /// Each select clears the DataSet's tables and replaces this view. A view handed out
        /// earlier keeps pointing at its own, older table.
        /// </summary>
        private DataView mdvDataView = new DataView();
        private DataSet mdsDataSet = new DataSet();

        private string mstrDataBaseName = "";
        private string mstrOleDbProviderName = "";
        private string mstrOleDbUdlFileName = "";
        private string mstrOdbcDsnName = "";
        private string mstrOdbcFileDsnName = "";
        private string mstrOdbcDriverName = "";
        private string mstrOdbcNetworkAddress = "";
        private string mstrServerName = "";
        private string mstrUserName = "";
        private string mstrPassWord = "";
        private bool mblnCommandTypeIsStoredProcedure = false;
        private string mstrSqlString = "";
        private string mstrMultiLineOutputString = "";
        private string mstrScalarOutputString = "";
        /// <summary>
        /// SelectScalar resets these to -999999 and -999999.99 at the start of every call. After a
        /// failed scalar the getters therefore return the sentinel, not the previous result.
        /// </summary>
        private long mlngScalarOutputLong = 0;
        private double mdblScalarOutputDouble = 0.00;

		#endregion

        /// <summary>
        /// Set by SelectScalarString, SelectScalarLong or SelectScalarDouble right before they call
        /// SelectScalar. SelectScalar reads it to choose the cast ladder and the output field that
        /// receives the value.
        /// </summary>
        private enum ScalarOutputEnum
        {
            String,
            Long,
            Double
        }

		/// <summary>
		/// Starts as String. Each typed wrapper sets it again before running, so a value left over
		/// from an earlier call never steers the next one.
		/// </summary>
		private ScalarOutputEnum ScalarOutputType = ScalarOutputEnum.String;         

		#region Public Constructors

		/// <summary>
		/// Copies credentials, server and database names, timeouts, the encryption flag and a
		/// preset connection string from Constant.Constants. When the preset string is non-empty,
		/// Connect uses it as given and builds nothing from the individual properties.
		/// </summary>
		public AdoActions()
		{
            this.PassWord = Constant.Constants.PassWord;
            this.UserName = Constant.Constants.UserName;
            this.DataBaseName = Constant.Constants.DataBaseName;
            this.ServerName = Constant.Constants.ServerName;

			// Maps by member name between the two enum types. Any value that is not listed falls
			// back to SqlClient.
			switch(Constant.Constants.DataBaseType)
			{
				case Constant.Constants.DataBaseTypeEnum.Odbc: this.DataBaseType = AdoActions.DataBaseTypeEnum.Odbc; break;
				case Constant.Constants.DataBaseTypeEnum.OleDb: this.DataBaseType = AdoActions.DataBaseTypeEnum.OleDb; break;
				case Constant.Constants.DataBaseTypeEnum.OracleClient: this.DataBaseType = AdoActions.DataBaseTypeEnum.OracleClient; break;
				case Constant.Constants.DataBaseTypeEnum.SqlClient: this.DataBaseType = AdoActions.DataBaseTypeEnum.SqlClient; break;
				default: this.DataBaseType = AdoActions.DataBaseTypeEnum.SqlClient; break;
			}

            // Unlisted values fall back to TrustedConnection, under which the SqlClient string
            // carries no user name or password.
            switch (Constant.Constants.ConnectionMode)
            {
                case Constant.Constants.ConnectionModeEnum.MixedAuthentication: this.ConnectionMode = AdoActions.ConnectionModeEnum.MixedAuthentication; break;
                case Constant.Constants.ConnectionModeEnum.TrustedConnection: this.ConnectionMode = AdoActions.ConnectionModeEnum.TrustedConnection; break;
                default: this.ConnectionMode = AdoActions.ConnectionModeEnum.TrustedConnection; break;
            }

            this.ConnectionLifeTime = Constant.Constants.ConnectionLifeTime;
            this.ConnectTimeOut = Constant.Constants.ConnectTimeOut;
            this.DataEncrypted = Constant.Constants.DataEncrypted;

            // Assigned last. Left empty, it lets Connect fall through to the shared Variables
            // string or to GetConnectionString.
            this.ConnectionString = Constant.Constants.ConnectionString;
		}

		#endregion

		#region Public Procedures

        /// <summary>
        /// Holds the last SelectHtmlTable result, either row markup or the Command Error marker. A
        /// value set here by hand is overwritten by the next call.
        /// </summary>
        public string HtmlTableOutputString
        {
            get
            {
                return mstrHtmlTableOutputString;
            }
            set
            {
                mstrHtmlTableOutputString = value;
            }
        }

        /// <summary>
        /// Handed to every adapter Fill in SelectDataViewBasic, so it limits SelectArray,
        /// SelectDataView, SelectMultLineString and SelectHtmlTable alike.
        /// </summary>
        public int MaxRows
        {
            get
            {
                return intMaxRows;
            }
            set
            {
                intMaxRows = value;
            }
        }

        /// <summary>
        /// ExecuteNonQueryParams sends this as the input parameter's value. ParamStringOutput
        /// receives the output parameter's text, or the Command Error marker on any failure.
        /// </summary>
        public string ParamStringInput
        {
            get
            {
                return mstrParamStringInput;
            }
            set
            {
                mstrParamStringInput = value;
            }
        }

        public string ParamStringOutput
        {
            get
            {
                return mstrParamStringOutput;
            }
            set
            {
                mstrParamStringOutput = value;
            }
        }

        /// <summary>
        /// When false, a failed command calls LogError with the exception alone, or also with false
        /// and the SQL text in the ODBC select. When true, it passes true instead.
        /// </summary>
        public bool DontLogErrorToDataBase
        {
            get
            {
                return blnDontLogErrorToDataBase;
            }
            set
            {
                blnDontLogErrorToDataBase = value;
            }
        }

		public OleDbTypeEnum OleDbType
		{
			get
			{
				return this.odtOleDbType;
			}
			set
			{
				this.odtOleDbType = value;
			}
		}

		public ConnectionModeEnum ConnectionMode
		{
			get
			{
				return this.cmConnectionMode;
			}
			set
			{
				this.cmConnectionMode = value;
			}
		}

		public DataBaseTypeEnum DataBaseType
		{
			get
			{
				return this.dbtDataBaseType;
			}
			set
			{
				this.dbtDataBaseType = value;
			}
		}

        public string[] Arr
        {
            get
            {
                return mstrArr;
            }
            set
            {
                mstrArr = value;
            }
        }
        
        /// <summary>
        /// The getter returns the same array the last select filled, not a copy, so changes made
        /// through it alter the stored grid.
        /// </summary>
        public object[,] ArrObj
        {
            get
            {
                return myObjArray;
            }
            set
            {
                myObjArray = value;
            }
        }

		/// <summary>
		/// A value set here makes Connect skip both Variables and GetConnectionString. Nothing
		/// checks that it suits DataBaseType.
		/// </summary>
		public string ConnectionString
		{
			get
			{
				return this.mstrConnectionString;
			}
			set
			{
				this.mstrConnectionString = value;
			}
		}

        /// <summary>
        /// The Description attribute only labels the property for designers. In the SqlClient
        /// string the value appears as Connection Timeout only when it differs from 15.
        /// </summary>
        [DescriptionAttribute("Connection Time Out")]
        public int ConnectTimeOut
		{
            get
            {
                return mintConnectTimeOut;
            }
            set
            {
                mintConnectTimeOut = value;
            }
        }

        public int ConnectionLifeTime
        {
            get
            {
                return mintConnectionLifeTime;
            }
            set
            {
                mintConnectionLifeTime = value;
            }
        }

        public bool DataEncrypted
        {
            get
            {
                return mblnDataEncrypted;
            }
            set
            {
                mblnDataEncrypted = value;
            }
        }

        /// <summary>
        /// A caller that sets this owns the open connection across several commands and must end it
        /// with CloseConnection.
        /// </summary>
        public bool DontCloseConnection
        {
            get
            {
                return mblnDontCloseConnection;
            }
            set
            {
                mblnDontCloseConnection = value;
            }
        }
       
        /// <summary>
        /// The three error properties are cleared at the start of each query method and filled from
        /// the ErrorTrapping object when a connect or a command fails.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return mstrErrorMessage;
            }
            set
            {
                mstrErrorMessage = value;
            }
        }
        
        public int ErrorLineNumber
        {
            get
            {
                return mintErrorLineNumber;
            }
            set
            {
                mintErrorLineNumber = value;
            }
        }
        
        public string ErrorClassMethod
        {
            get
            {
                return mstrErrorClassMethod;
            }
            set
            {
                mstrErrorClassMethod = value;
            }
        }

        /// <summary>
        /// Each successful select replaces this with a new view, so a view assigned here is lost on
        /// the next select.
        /// </summary>
        public DataView DataView
        {
            get
            {
                return this.mdvDataView;
            }
            set
            {
                this.mdvDataView = value;
            }
        }

        public DataSet DataSet
        { 
            get
            {
                return this.mdsDataSet;
            }
            set
            {
                this.mdsDataSet = value;
            }
        }

		public string DataBaseName
		{
			get
			{
				return this.mstrDataBaseName;
			}
			set
			{
				this.mstrDataBaseName = value;
			}
		}

		/// <summary>
		/// GetConnectionString writes a provider name into this field for the Oracle and SqlServer
		/// OLE DB types, so callers see the change.
		/// </summary>
		public string OleDbProviderName
		{
			get
			{
				return this.mstrOleDbProviderName;
			}
			set
			{
				this.mstrOleDbProviderName = value;
			}
		}

		public string OleDbUdlFileName
		{
			get
			{
				return this.mstrOleDbUdlFileName;
			}
			set
			{
				this.mstrOleDbUdlFileName = value;
			}
		}

		public string OdbcDsnName
		{
			get
			{
				return this.mstrOdbcDsnName;
			}
			set
			{
				this.mstrOdbcDsnName = value;
			}
		}

		public string OdbcFileDsnName
		{
			get
			{
				return this.mstrOdbcFileDsnName;
			}
			set
			{
				this.mstrOdbcFileDsnName = value;
			}
		}

		public string OdbcDriverName
		{
			get
			{
				return this.mstrOdbcDriverName;
			}
			set
			{
				this.mstrOdbcDriverName = value;
			}
		}

		/// <summary>
		/// Used by both the ODBC driver string (ADDRESS) and the OLE DB provider string (NETWORK
		/// ADDRESS).
		/// </summary>
		public string OdbcNetworkAddress
		{
			get
			{
				return this.mstrOdbcNetworkAddress;
			}
			set
			{
				this.mstrOdbcNetworkAddress = value;
			}
		}

		/// <summary>
		/// Written as SERVER in most strings. For the Access OLE DB type it becomes the Jet Data
		/// Source instead.
		/// </summary>
		public string ServerName
		{
			get
			{
				return this.mstrServerName;
			}
			set
			{
				this.mstrServerName = value;
			}
		}

		public string UserName
		{
			get
			{
				return this.mstrUserName;
			}
			set
			{
				this.mstrUserName = value;
			}
		}

		public string PassWord
		{
			get
			{
				return this.mstrPassWord;
			}
			set
			{
				this.mstrPassWord = value;
			}
		}

        public bool CommandTypeIsStoredProcedure
        {
            get
            {
                return mblnCommandTypeIsStoredProcedure;
            }
            set
            {
                mblnCommandTypeIsStoredProcedure = value;
            }
        }

        /// <summary>
        /// Every query method runs this text. ExecuteNonQueryParams runs it as a stored procedure
        /// name because it sets CommandType.StoredProcedure.
        /// </summary>
        public string SqlString
        {
            get
            {
                return mstrSqlString;
            }
            set
            {
                mstrSqlString = value;
            }
        }

        public DataTable DataTable
        {
            get
            {
                return mdtDataTable;
            }
            set
            {
                mdtDataTable = value;
            }
        }

		/// <summary>
		/// Builds a string from the individual properties for the current DataBaseType, stores it
		/// in ConnectionString and returns it. Connect calls it only when neither the instance nor
		/// Variables holds a string. For example, SqlClient with ServerName srv, DataBaseName db,
		/// trusted mode and the default timeout and lifetime gives SERVER=srv;Integrated
		/// Security=True;Initial Catalog=db.
		/// </summary>
		public string GetConnectionString()
		{
			//This function will return an ADO.NET 1.0 connection string given the parameters
			//passed to it. I have not see support for all the connection string arguments offered
			//in ADO.NET 1.1, so I have not included those options here.

			//Start it out blank
			mstrConnectionString = "";


			// The four type checks are separate ifs, but any one DataBaseType value matches at
			// most one of them. Each branch starts its string afresh.
			if (this.dbtDataBaseType.Equals(AdoActions.DataBaseTypeEnum.OleDb))
			{
				//Get the data store providers
				if (this.odtOleDbType.Equals(AdoActions.OleDbTypeEnum.Oracle))
				{
					// This assignment changes the public OleDbProviderName too, so the name stays
					// after later calls even if OleDbType changes to NotApplicable.
					this.mstrOleDbProviderName = "MSDAORA";
				}

				if (this.odtOleDbType.Equals(AdoActions.OleDbTypeEnum.SqlServer))
				{
					this.mstrOleDbProviderName = "SQLOLEDB";
				}

				// Access uses only the Jet string built here. The UDL and PROVIDER forms below are
				// skipped for it, and ServerName is what Jet receives as Data Source.
				if (this.odtOleDbType.Equals(AdoActions.OleDbTypeEnum.Access))
				{
					this.mstrConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;User ID="+mstrUserName+";Password="+mstrPassWord+";Data Source="+mstrServerName;
					this.mstrConnectionString = this.mstrConnectionString + ";Mode=Share Deny None;Extended Properties=;Jet OLEDB:System database=;Jet OLEDB:Registry Path=;Jet OLEDB:Database Password=;Jet OLEDB:Engine Type=5;Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Global Bulk Transactions=1;Jet OLEDB:Create System Database=False;Jet OLEDB:Encrypt Database=False;Jet OLEDB:Don't Copy Locale on Compact=False;Jet OLEDB:Compact Without Replica Repair=False;Jet OLEDB:SFP=False";
				}
				//Get the connection method
				OleDbConnectionMethodEnum ocmOleDbConnectionMethod;
				// This first value is always replaced by the if/else that follows.
				ocmOleDbConnectionMethod = OleDbConnectionMethodEnum.UdlFile;

				if (!this.mstrOleDbUdlFileName.Equals(""))
				{
					ocmOleDbConnectionMethod = OleDbConnectionMethodEnum.UdlFile;
				}
				else
				{
					ocmOleDbConnectionMethod = OleDbConnectionMethodEnum.ConnectionString;
				}


				// For Access, the string built above is returned as it is.
				if (!this.odtOleDbType.Equals(AdoActions.OleDbTypeEnum.Access))
				{
					//Standard OLEDB connection strings are below...fixed formats...all isql equiv
					if (ocmOleDbConnectionMethod.Equals(OleDbConnectionMethodEnum.UdlFile))
					{
						// With a UDL file, provider and server come from that file, and only trust
						// and credentials are appended. For example, a.udl in trusted mode with no
						// user or password gives FILE NAME=a.udl;TRUSTED_CONNECTION=yes.
						this.mstrConnectionString = "FILE NAME=" + this.mstrOleDbUdlFileName;
						
						if (this.cmConnectionMode.Equals(ConnectionModeEnum.TrustedConnection))
						{
							this.mstrConnectionString = this.mstrConnectionString + ";TRUSTED_CONNECTION=yes";
						}

						if (!this.mstrUserName.Equals(""))
						{
							this.mstrConnectionString = this.mstrConnectionString + ";UID=" + this.mstrUserName;
						}

						if (!this.mstrPassWord.Equals(""))
						{
							this.mstrConnectionString = this.mstrConnectionString + ";PWD=" + this.mstrPassWord;
						}
					}

					if (ocmOleDbConnectionMethod.Equals(OleDbConnectionMethodEnum.ConnectionString))
					{
						// PROVIDER is written even when the name is blank. Every other key is
						// added only when its field is non-empty.
						this.mstrConnectionString = "PROVIDER=" + this.mstrOleDbProviderName;

						if (!this.mstrOdbcNetworkAddress.Equals(""))
						{
							this.mstrConnectionString = this.mstrConnectionString + ";NETWORK ADDRESS=" + this.mstrOdbcNetworkAddress;
						}

						if (!this.mstrServerName.Equals(""))
						{
							this.mstrConnectionString = this.mstrConnectionString + ";SERVER=" + this.mstrServerName;
						}

						// Trust and credentials do not exclude each other here: in trusted mode a
						// user name that is set is still appended as UID.
						if (this.cmConnectionMode.Equals(ConnectionModeEnum.TrustedConnection))
						{
							this.mstrConnectionString = this.mstrConnectionString + ";TRUSTED_CONNECTION=yes";
						}

						if (!this.mstrUserName.Equals(""))
						{
							this.mstrConnectionString = this.mstrConnectionString + ";UID=" + this.mstrUserName;
						}

						if (!this.mstrPassWord.Equals(""))
						{
							this.mstrConnectionString = this.mstrConnectionString + ";PWD=" + this.mstrPassWord;
						}

						if (!this.mstrDataBaseName.Equals(""))
						{
							this.mstrConnectionString = this.mstrConnectionString + ";INITIAL CATALOG=" + this.mstrDataBaseName;
						}
					}
				}

			}


			// Keys are appended in a fixed order: server, lifetime, timeout, encryption,
			// credentials, then catalog. With ServerName empty the string still begins with
			// SERVER=.
			if (this.dbtDataBaseType.Equals(AdoActions.DataBaseTypeEnum.SqlClient))
			{
				this.mstrConnectionString = "SERVER=" + this.mstrServerName;
                                       
                if (this.mintConnectionLifeTime != 0)
                {
                    this.mstrConnectionString = this.mstrConnectionString + ";Connection Lifetime=" + this.mintConnectionLifeTime.ToString();
                }

                // 15 seconds is the SqlClient default timeout, so only another value is written.
                // With 30 the string gains ;Connection Timeout=30.
                if (this.mintConnectTimeOut != 15)
                {
                    this.mstrConnectionString = this.mstrConnectionString + ";Connection Timeout=" + this.mintConnectTimeOut.ToString();
                }

                if (this.mblnDataEncrypted)
                {
                    this.mstrConnectionString = this.mstrConnectionString + ";Encrypt=True";
                }

				// Mixed mode writes UID and PWD even when they are empty. User u with password p
				// on srv gives SERVER=srv;Integrated Security=False;UID=u;PWD=p.
				if (this.cmConnectionMode.Equals(ConnectionModeEnum.MixedAuthentication))
				{
					this.mstrConnectionString = this.mstrConnectionString + ";Integrated Security=False;UID=" + mstrUserName + ";PWD=" + mstrPassWord;
				}
				else
				{
					//Trusted Connection
					this.mstrConnectionString = this.mstrConnectionString + ";Integrated Security=True";
				}

				if (!this.mstrDataBaseName.Equals(""))
				{
					this.mstrConnectionString = this.mstrConnectionString + ";Initial Catalog=" + this.mstrDataBaseName;
				}
			}

			// The Oracle string has no catalog, timeout or encryption keys; ServerName alone names
			// the target.
			if (this.dbtDataBaseType.Equals(AdoActions.DataBaseTypeEnum.OracleClient))
			{
				this.mstrConnectionString = "SERVER=" + this.mstrServerName;

                if (this.mintConnectionLifeTime != 0)
                {
                    this.mstrConnectionString = this.mstrConnectionString + ";Connection Lifetime=" + this.mintConnectionLifeTime.ToString();
                }

                if (this.cmConnectionMode.Equals(ConnectionModeEnum.MixedAuthentication))
				{
					this.mstrConnectionString = this.mstrConnectionString + ";INTEGRATED SECURITY=no;UID=" + mstrUserName + ";PWD=" + mstrPassWord;
				}
				else
				{
					//Trusted Connection
					this.mstrConnectionString = this.mstrConnectionString + ";INTEGRATED SECURITY=yes";
				}
			}

			if (this.dbtDataBaseType.Equals(AdoActions.DataBaseTypeEnum.Odbc))
			{
				//Get the ODBC Connection Method
				OdbcConnectionTypeEnum octOdbcConnectionType;
				// This first value is replaced by the nested if/else below.
				octOdbcConnectionType = OdbcConnectionTypeEnum.Dsn;

				// With both a DSN name and a file DSN name set, the file DSN name is ignored.
				if (!this.mstrOdbcDsnName.Equals(""))
				{
					octOdbcConnectionType = OdbcConnectionTypeEnum.Dsn;
				}
				else
				{
					if (!this.mstrOdbcFileDsnName.Equals(""))
					{
						octOdbcConnectionType = OdbcConnectionTypeEnum.FileDsn;
					}
					else
					{
						octOdbcConnectionType = OdbcConnectionTypeEnum.ConnectionString;
					}
				}
				
				if (octOdbcConnectionType.Equals(OdbcConnectionTypeEnum.Dsn))
				{
					this.mstrConnectionString = "DSN=" + this.mstrOdbcDsnName;
										
					if (this.cmConnectionMode.Equals(ConnectionModeEnum.TrustedConnection))
					{
						this.mstrConnectionString = this.mstrConnectionString + ";TRUSTED_CONNECTION=yes";
					}

					if (!this.mstrUserName.Equals(""))
					{
						this.mstrConnectionString = this.mstrConnectionString + ";UID=" + this.mstrUserName;
					}

					if (!this.mstrPassWord.Equals(""))
					{
						this.mstrConnectionString = this.mstrConnectionString + ";PWD=" + this.mstrPassWord;
					}

				}

				if (octOdbcConnectionType.Equals(OdbcConnectionTypeEnum.FileDsn))
				{
					// Unlike the DSN branch, mixed mode here always writes UID and PWD, even when
					// empty. A file a.dsn with no credentials gives FILEDSN=a.dsn;UID=;PWD=.
					this.mstrConnectionString = "FILEDSN=" + this.mstrOdbcFileDsnName;

					if (this.cmConnectionMode.Equals(ConnectionModeEnum.TrustedConnection))
					{
						this.mstrConnectionString = this.mstrConnectionString + ";TRUSTED_CONNECTION=yes";

						if (!this.mstrUserName.Equals(""))
						{
							this.mstrConnectionString = this.mstrConnectionString + ";UID=" + this.mstrUserName;
						}

						if (!this.mstrPassWord.Equals(""))
						{
							this.mstrConnectionString = this.mstrConnectionString + ";PWD=" + this.mstrPassWord;
						}
					}
					else
					{
						this.mstrConnectionString = this.mstrConnectionString + ";UID=" + this.mstrUserName;
						this.mstrConnectionString = this.mstrConnectionString + ";PWD=" + this.mstrPassWord;
					}
				}

				if (octOdbcConnectionType.Equals(OdbcConnectionTypeEnum.ConnectionString))
				{
					// The driver name sits inside braces so that a name with spaces stays one
					// value. OdbcDriverName SQL Server gives driver={SQL Server}.
					this.mstrConnectionString = "driver={" + this.mstrOdbcDriverName + "}";

					if (!this.mstrOdbcNetworkAddress.Equals(""))
					{
						this.mstrConnectionString = this.mstrConnectionString + ";ADDRESS=" + this.mstrOdbcNetworkAddress;
					}

					if (!this.mstrServerName.Equals(""))
					{
						this.mstrConnectionString = this.mstrConnectionString + ";SERVER=" + this.mstrServerName;
					}

					if (this.cmConnectionMode.Equals(ConnectionModeEnum.TrustedConnection))
					{
						this.mstrConnectionString = this.mstrConnectionString + ";TRUSTED_CONNECTION=yes";
					}

					if (!this.mstrUserName.Equals(""))
					{
						this.mstrConnectionString = this.mstrConnectionString + ";UID=" + this.mstrUserName;
					}

					if (!this.mstrPassWord.Equals(""))
					{
						this.mstrConnectionString = this.mstrConnectionString + ";PWD=" + this.mstrPassWord;
					}
				}
			}
            
            // Only a non-empty result is shared through Variables, so an empty build never
            // overwrites a string that was shared earlier. Its database type is shared with it.
            if (!mstrConnectionString.Equals(""))
            {
                Variables.ConnectionString = this.mstrConnectionString;
                Variables.DataBaseType = this.dbtDataBaseType;
            }
            
			//Return our ADO.NET connection string
			return this.mstrConnectionString;
		}
        
        public int Connect(DataBaseTypeEnum DataBaseType, string ConnectionString)
        {
            // Writing the instance and the shared Variables values before connecting lets later
            // instances whose own string is empty pick up this string and type in Connect.
            mstrConnectionString = ConnectionString;
            Variables.ConnectionString = mstrConnectionString;
            dbtDataBaseType = DataBaseType;
            Variables.DataBaseType = dbtDataBaseType;
            return (this.Connect());
        }

		/// <summary>
		/// Returns 0 when the connection for DataBaseType is already open or opens now. Returns -1
		/// when no string can be found or Open throws. A failed Open refills the error properties
		/// from ErrorTrapping.
		/// </summary>
		public int Connect()
		{
			//----------------------------------------------------
			//Was our connection OK?...any errors will be in the
			//class error fields
			//----------------------------------------------------
		    //return 0 if success
			//return -1 if error

			this.mstrErrorClassMethod = "";
			this.mstrErrorMessage = "";
			this.mintErrorLineNumber = 0;

            // An open connection returns at once, so it keeps the string it was opened with even
            // if ConnectionString has changed since.
            if (dbtDataBaseType.Equals(DataBaseTypeEnum.SqlClient) && mcnSqlClient.State == ConnectionState.Open)
            {
                //already connected to sql server - nothing to do return success
                return 0;
            }
            else if (dbtDataBaseType.Equals(DataBaseTypeEnum.OleDb) && mcnOleDb.State == ConnectionState.Open)
            {
                //already connected to ole db - nothing to do return success
                return 0;
            }
            else if (dbtDataBaseType.Equals(DataBaseTypeEnum.Odbc) && mcnOdbc.State == ConnectionState.Open)
            {
                //already connected to odbc - nothing to do return success
                return 0;
            }
            else if (dbtDataBaseType.Equals(DataBaseTypeEnum.OracleClient) && mcnOracleClient.State == ConnectionState.Open)
            {
                //already connected to oracle - nothing to do return success
                return 0;
            }


            // The connection string is resolved in this order: this instance's value, then the
            // shared Variables.ConnectionString with the shared Variables.DataBaseType, then one
            // built by GetConnectionString from the individual properties.
            if (mstrConnectionString.Equals(""))
            {
                string strVarTest = "";
                // Variables holds whatever was last shared by an overload, by Connect or by
                // GetConnectionString.
                strVarTest = Variables.ConnectionString;
                if (strVarTest.Equals(""))
                {
                    // The built string is written back to Variables so that other instances with
                    // an empty string reuse it.
                    mstrConnectionString = GetConnectionString();
                    Variables.ConnectionString = mstrConnectionString;
                }
                else
                {
                    mstrConnectionString = strVarTest;
                    // The shared type replaces this instance's DataBaseType, so the branches below
                    // and every later method follow the provider the shared string was written
                    // for.
                    dbtDataBaseType = Variables.DataBaseType;
                }
            }
			
            if (this.mstrConnectionString.Equals(""))
            {
                // This failure is written only through FWriteLog. None of the error properties are
                // set, so ErrorMessage stays empty for it.
                FWriteLog objWriteLog = new FWriteLog();
                long lngNumber = 0;
                lngNumber = objWriteLog.WriteLog("No connection string could be established therefore no connection could be made - sorry");
                return -1;
            }

			if (this.dbtDataBaseType.Equals(AdoActions.DataBaseTypeEnum.OleDb))
			{
				try
				{
                    // The string is assigned on each open. The early return above keeps this line
                    // from running on an open connection, which ADO.NET does not allow.
                    mcnOleDb.ConnectionString = this.mstrConnectionString;
                    mcnOleDb.Open();

					return 0;
				}
				catch(Exception exc)
				{
					//Log the error
					ErrorTrapping oErrorHandling = new ErrorTrapping();

					int intError = 0;
					// Connect always calls LogError with true. The query methods instead let
					// DontLogErrorToDataBase choose the overload.
					intError = oErrorHandling.LogError(exc,true);
                        				
					//Log back the class, method, message and line number
					this.mstrErrorClassMethod = oErrorHandling.ClassMethod;
					this.mstrErrorMessage = oErrorHandling.Message;
					this.mintErrorLineNumber = oErrorHandling.LineNumber;

					//Destroy
					oErrorHandling = null;
                    // Closing after a failed Open leaves the object closed, so the next Connect
                    // tries Open again rather than returning early.
                    mcnOleDb.Close();

					return -1;
				}
			}
            else if (this.dbtDataBaseType.Equals(AdoActions.DataBaseTypeEnum.SqlClient))
            {
                try
                {
                    mcnSqlClient.ConnectionString = this.mstrConnectionString;
                    mcnSqlClient.Open();

                    return 0;
                }
                catch (Exception exc)
                {
                    ErrorTrapping oErrorHandling = new ErrorTrapping();

                    int intError = 0;
                    intError = oErrorHandling.LogError(exc, true);

                    //Log back the class, method, message and line number
                    this.mstrErrorClassMethod = oErrorHandling.ClassMethod;
                    this.mstrErrorMessage = oErrorHandling.Message;
                    this.mintErrorLineNumber = oErrorHandling.LineNumber;

                    //Destroy
                    oErrorHandling = null;                    
                    mcnSqlClient.Close();

                    return -1;
                }
            }
            else if (this.dbtDataBaseType.Equals(AdoActions.DataBaseTypeEnum.OracleClient))
            {
                try
                {
                    // The Oracle connection opens with either the caller's string or the SERVER
                    // and INTEGRATED SECURITY form from GetConnectionString.
                    mcnOracleClient.ConnectionString = this.mstrConnectionString;
                    mcnOracleClient.Open();

                    return 0;
                }
                catch (Exception exc)
                {
                    ErrorTrapping oErrorHandling = new ErrorTrapping();

                    int intError = 0;
                    intError = oErrorHandling.LogError(exc, true);

                    //Log back the class, method, message and line number
                    this.mstrErrorClassMethod = oErrorHandling.ClassMethod;
                    this.mstrErrorMessage = oErrorHandling.Message;
                    this.mintErrorLineNumber = oErrorHandling.LineNumber;

                    //Destroy
                    oErrorHandling = null;
                    mcnOracleClient.Close();

                    return -1;
                }
            }
            else if (this.dbtDataBaseType.Equals(AdoActions.DataBaseTypeEnum.Odbc))
            {
                try
                {
                    mcnOdbc.ConnectionString = this.mstrConnectionString;
                    mcnOdbc.Open();

                    return 0;
                }
                catch (Exception exc)
                {
                    ErrorTrapping oErrorHandling = new ErrorTrapping();

                    int intError = 0;
                    intError = oErrorHandling.LogError(exc, true);

                    //Log back the class, method, message and line number
                    this.mstrErrorClassMethod = oErrorHandling.ClassMethod;
                    this.mstrErrorMessage = oErrorHandling.Message;
                    this.mintErrorLineNumber = oErrorHandling.LineNumber;

                    //Destroy
                    oErrorHandling = null;                    
                    mcnOdbc.Close();

                    return -1;
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Closes only the connection for the current DataBaseType and returns -1 if Close throws.
        /// Close on a connection that is already closed raises nothing in ADO.NET, so a repeated
        /// call still returns 0.
        /// </summary>
        public int CloseConnection()
        {
            switch (this.DataBaseType)
            {
                case DataBaseTypeEnum.OleDb:
                    try
                    {
                        mcnOleDb.Close();
                    }
                    catch
                    {
                        return -1;
                    }
                    break;
                case DataBaseTypeEnum.Odbc:
                    try
                    {
                        mcnOdbc.Close();
                    }
                    catch
                    {
                        return -1;
                    }
                    break;
                case DataBaseTypeEnum.OracleClient:
                    try
                    {
                        mcnOracleClient.Close();
                    }
                    catch
                    {
                        return -1;
                    }
                    break;
                case DataBaseTypeEnum.SqlClient:
                    try
                    {
                        mcnSqlClient.Close();
                    }
                    catch
                    {
                        return -1;
                    }
                    break;
                // Unlisted types fall back to the SqlClient connection, matching the constructor's
                // default.
                default:
                    //sql client 
                    try
                    {
                        mcnSqlClient.Close();
                    }
                    catch
                    {
                        return -1;
                    }
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Returns the first-column texts rebuilt by SelectDataViewBasic, or null when connecting
        /// or filling fails. For example, rows (1, a) and (2, b) give the strings 1 and 2.
        /// </summary>
        public string[] SelectArray()
        {
            int tmpInt = 0;

            tmpInt = SelectDataViewBasic();

            if (tmpInt == 0)
            { 
                return mstrArr;
            }
            else
            {
                return null;
            }
        }

        public string[] SelectArray(DataBaseTypeEnum DataBaseType, string ConnectionString, string SqlString)
        {
            // The connection string and type go to both the instance and Variables. SqlString
            // stays on this instance only.
            mstrConnectionString = ConnectionString;
            Variables.ConnectionString = mstrConnectionString;
            mstrSqlString = SqlString;
            dbtDataBaseType = DataBaseType;
            Variables.DataBaseType = dbtDataBaseType;
            return SelectArray();
        }

        public DataView SelectDataView(DataBaseTypeEnum DataBaseType, string ConnectionString, string SqlString)
        {
            mstrConnectionString = ConnectionString;
            Variables.ConnectionString = mstrConnectionString;
            mstrSqlString = SqlString;
            dbtDataBaseType = DataBaseType;
            Variables.DataBaseType = dbtDataBaseType;
            return SelectDataView();
        }

		/// <summary>
		/// Returns the rebuilt view on success. Null covers both a failed Connect and a failed
		/// Fill, and ErrorMessage tells which one happened.
		/// </summary>
		public DataView SelectDataView() 
		{
			//Selects a dataview using the parameters assigned to the class ok
			//If an error occurs - it's trapped and returned in the error fields of the
			//class ok
			
            int tmpInt = 0;

            tmpInt = SelectDataViewBasic();

            if (tmpInt == 0)
            {
                return mdvDataView; 
            }
            else
            {
                return null;
            }
		}

		/// <summary>
		/// Connects, fills one table named dtTable through the provider's adapter, then rebuilds
		/// DataView, Arr and ArrObj from it. Returns 0 on success, Connect's -1 when connecting
		/// fails, and -999999 when Fill throws. The arrays are rebuilt only after a good fill, so a
		/// failure leaves the previous ones.
		/// </summary>
		private int SelectDataViewBasic() 
		{
			//Selects a dataview using the parameters assigned to the class ok
			//If an error occurs - it's trapped and returned in the error fields of the
			//class ok
			//This function uses .NET adapter and command objects
			this.mstrErrorClassMethod = "";
			this.mstrErrorMessage = "";
			this.mintErrorLineNumber = 0;

			// -999999 keeps a fill failure apart from Connect's -1 for this private method. The
			// public wrappers turn both into null.
			int intFailure = -999999;
			int intError = 0;

            //open connection
            intError=Connect();
            if (intError != 0)
            {
                // This overwrites Connect's message, while the class, method and line number
                // Connect stored stay in place.
                mstrErrorMessage = "Could not connect!-therefore no selection performed!";
                return intError;
            }

            // This table name must match the literal "dtTable" that SelectHtmlTable reads the rows
            // from. Renaming one without the other makes that lookup return null.
            string strTableName = "dtTable";

			//Set up our dataset and table: the table of an earlier select goes with its columns
            mdsDataSet.Tables.Clear();

			if (this.DataBaseType.Equals(DataBaseTypeEnum.OleDb))
			{
				#region "OleDB Database Definitions"

				// The adapter and command are created for each call and use the shared OLE DB
				// connection that Connect just opened.
				OleDbDataAdapter oOleDbDataAdapter = new OleDbDataAdapter();
				OleDbCommand oOleDbCommand = new OleDbCommand(this.mstrSqlString, this.mcnOleDb);
				oOleDbDataAdapter.SelectCommand = oOleDbCommand;

				oOleDbDataAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;

				try
				{
					// Fill starts at record 0 and stops after MaxRows records unless MaxRows is 0.
					// The rows go into dtTable in the DataSet that was just cleared.
					oOleDbDataAdapter.Fill(mdsDataSet, 0, intMaxRows, strTableName);
					// Clearing the tables above makes index 0 the dtTable just filled. The count
					// goes only to the debug output.
					Debug.WriteLine(mdsDataSet.Tables[0].Rows.Count.ToString());

                    // On success the connection closes here unless DontCloseConnection is set. The
                    // view below is built from the DataSet, which needs no open connection.
                    if (!mblnDontCloseConnection)
                    {
                        mcnOleDb.Close();
                    }
                    
                    intError=0;
				}
				catch(Exception exc)
				{
					ErrorTrapping oErrorHandling = new ErrorTrapping();

					//Log this error offline ok
					if (!blnDontLogErrorToDataBase)
                    {
                        // The value LogError returns goes into intError, but intFailure is what
                        // this method returns.
                        intError = oErrorHandling.LogError(exc);
                    }
                    else
                    {
                        intError = oErrorHandling.LogError(exc, true); 
                    }
                    
					//Log back data out to class
					this.mstrErrorClassMethod = oErrorHandling.ClassMethod;
					this.mstrErrorMessage = oErrorHandling.Message;
					this.mintErrorLineNumber = oErrorHandling.LineNumber;

					//Destroy and exit
					oErrorHandling = null;

                    if (!mblnDontCloseConnection)
                    {
                        mcnOleDb.Close();
                    }
                    

					return intFailure;
				}
				catch
				{
					FWriteLog objWriteLog = new FWriteLog();
					long lngErrorNum = 0;
					lngErrorNum = objWriteLog.WriteLog("Problem in search operation: " + this.mstrSqlString);
					objWriteLog = null;
				}

				#endregion
			}

            if (this.DataBaseType.Equals(DataBaseTypeEnum.Odbc))
            {
				#region "ODBC Database Definitions"

                OdbcDataAdapter oOdbcDataAdapter = new OdbcDataAdapter();
                OdbcCommand oOdbcCommand = new OdbcCommand(this.mstrSqlString, this.mcnOdbc);
                oOdbcDataAdapter.SelectCommand = oOdbcCommand;

                // The ODBC select is sent as Text, like the other providers, so an ordinary SELECT
                // runs as written.
                oOdbcDataAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;

                try
                {
                    oOdbcDataAdapter.Fill(mdsDataSet, 0, intMaxRows, strTableName);
                    if (!mblnDontCloseConnection)
                    {
                        mcnOdbc.Close();
                    }
                    intError=0;
                }
                catch (Exception exc)
                {
                    ErrorTrapping oErrorHandling = new ErrorTrapping();

                    //Log this error offline ok
                    if (!blnDontLogErrorToDataBase)
                    {
                        // Only the ODBC select also hands the SQL text to LogError, passing false
                        // or true explicitly.
                        intError = oErrorHandling.LogError(exc, false, this.mstrSqlString);
                    }
                    else
                    {
                        intError = oErrorHandling.LogError(exc, true, this.mstrSqlString);
                    }
                    
                    //Log back data out to class
                    this.mstrErrorClassMethod = oErrorHandling.ClassMethod;
                    this.mstrErrorMessage = oErrorHandling.Message;
                    this.mintErrorLineNumber = oErrorHandling.LineNumber;

                    //Destroy and exit
                    oErrorHandling = null;
                    if (!mblnDontCloseConnection)
                    {
                        mcnOdbc.Close();
                    }
                    
                    return intFailure;
                }

				#endregion
            }

			if (this.DataBaseType.Equals(DataBaseTypeEnum.OracleClient))
			{
				#region "Oracle Database Definitions"

				OracleDataAdapter oOracleDataAdapter = new OracleDataAdapter();
				OracleCommand oOracleCommand = new OracleCommand(this.mstrSqlString, this.mcnOracleClient);
				oOracleDataAdapter.SelectCommand = oOracleCommand;

				oOracleDataAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;

				try
				{
					// Fill uses the open Oracle connection from Connect, and the same row limit
					// and table name as the other providers.
					oOracleDataAdapter.Fill(mdsDataSet, 0, intMaxRows, strTableName);
					if (!mblnDontCloseConnection)
                    {
                        mcnOracleClient.Close();
                    }
                    intError=0;
				}
				catch(Exception exc)
				{
					ErrorTrapping oErrorHandling = new ErrorTrapping();

					//Log this error offline ok
					if (!blnDontLogErrorToDataBase)
                    {
                        intError = oErrorHandling.LogError(exc);
                    }
                    else
                    {
                        intError = oErrorHandling.LogError(exc, true);
                    }
                    
					//Log back data out to class
					this.mstrErrorClassMethod = oErrorHandling.ClassMethod;
					this.mstrErrorMessage = oErrorHandling.Message;
					this.mintErrorLineNumber = oErrorHandling.LineNumber;

					//Destroy and exit
					oErrorHandling = null;
                    if (!mblnDontCloseConnection)
                    {
                        mcnOracleClient.Close();
                    }
                    
					return intFailure;
				}

				#endregion
			}

			if (this.DataBaseType.Equals(DataBaseTypeEnum.SqlClient))
			{
				#region "Sql Server Database Definitions"

				SqlDataAdapter oSqlDataAdapter = new SqlDataAdapter();
				SqlCommand oSqlCommand = new SqlCommand(this.mstrSqlString, this.mcnSqlClient);
				oSqlDataAdapter.SelectCommand = oSqlCommand;

				oSqlDataAdapter.SelectCommand.CommandType = System.Data.CommandType.Text;

				try
				{
					// Fill leaves an already open connection open, which is why the explicit Close
					// below is needed when DontCloseConnection is false.
					oSqlDataAdapter.Fill(mdsDataSet, 0, intMaxRows, strTableName);
					if (!mblnDontCloseConnection)
                    {
                        mcnSqlClient.Close();
                    }
                    intError=0;
				}
				catch(Exception exc)
				{
					ErrorTrapping oErrorHandling = new ErrorTrapping();

					//Log this error offline ok
					if (!blnDontLogErrorToDataBase)
                    {
                        intError = oErrorHandling.LogError(exc);
                    }
                    else
                    {
                        intError = oErrorHandling.LogError(exc, true);
                    }
                    
					//Log back data out to class
					this.mstrErrorClassMethod = oErrorHandling.ClassMethod;
					this.mstrErrorMessage = oErrorHandling.Message;
					this.mintErrorLineNumber = oErrorHandling.LineNumber;

					//Destroy and exit
					oErrorHandling = null;
                    if (!mblnDontCloseConnection)
                    {
                        mcnSqlClient.Close();
                    }
                    
					return intFailure;
				}

				#endregion
			}

            // Built on the named table with an empty filter and an empty sort, so the view lists
            // the current rows in the order Fill loaded them.
            mdvDataView = new DataView(mdsDataSet.Tables[strTableName], "", "", DataViewRowState.CurrentRows);
            int X = mdvDataView.Count;
            mstrArr = new string[X];
            int N = mdvDataView.Table.Columns.Count;
            myObjArray = null;
            // One extra row holds the captions. Two result rows with three columns give a 3 by 3
            // grid and a two-entry Arr.
            myObjArray = new object[X + 1, N];

            // A column built by Fill has no caption of its own, so Caption returns its column name
            // here.
            for (int i = 0; i <= N - 1; i++)
                myObjArray[0, i] = mdvDataView.Table.Columns[i].Caption;

            // J starts at 1 because row 0 holds the captions. Arr uses J - 1 so that it stays
            // zero-based.
            int J = 1;
            foreach (DataRowView R in mdvDataView)
            {
                for (int i = 0; i <= N - 1; i++)
                    myObjArray[J, i] = R[i];

                // Only the first column reaches Arr, and a DBNull value becomes an empty string.
                mstrArr[J - 1] = R[0].ToString();
                J = J + 1;
            }

			// intError is 0 at this point, set by the successful Connect and again after Fill.
			return intError;
		}

        /// <summary>
        /// Holds the last SelectMultLineString result, either newline-joined first-column values or
        /// the Command Error marker.
        /// </summary>
        public string MultiLineOutputString
        {
            get
            {
                return this.mstrMultiLineOutputString;
            }
            set
            {
                this.mstrMultiLineOutputString = value;
            }
        }

        public string ScalarOutputString
        {
            get
            {
                return this.mstrScalarOutputString;
            }
            set
            {
                this.mstrScalarOutputString = value;
            }
        }

        public long ScalarOutputLong
        {
            get
            {
                return this.mlngScalarOutputLong;
            }
            set
            {
                this.mlngScalarOutputLong = value;
            }
        }

        public double ScalarOutputDouble
        {
            get
            {
                return this.mdblScalarOutputDouble;
            }
            set
            {
                this.mdblScalarOutputDouble = value;
            }
        }

        public string SelectScalarString(DataBaseTypeEnum DataBaseType, string ConnectionString, string SqlString)
        {
            mstrConnectionString = ConnectionString;
            Variables.ConnectionString = mstrConnectionString;
            mstrSqlString = SqlString;
            dbtDataBaseType = DataBaseType;
            Variables.DataBaseType = dbtDataBaseType;
            return SelectScalarString();
        }

        /// <summary>
        /// Returns the first column of the first row as text, or the Command Error marker when
        /// connecting or the command fails. The status from SelectScalar is discarded here, so the
        /// marker is how a failure shows.
        /// </summary>
        public string SelectScalarString()
        {
            int tmpint = 0;
            
            this.ScalarOutputType = ScalarOutputEnum.String;                                                    

            tmpint = SelectScalar();
            return this.mstrScalarOutputString;
        }
        
        /// <summary>
        /// Returns -999999 when connecting fails or all three casts fail. A SQL Server COUNT(*)
        /// comes back as an int, so it is read on the second pass of the cast ladder.
        /// </summary>
        public long SelectScalarLong()
        {
            int tmpint = 0;

            this.ScalarOutputType = ScalarOutputEnum.Long;

            tmpint = SelectScalar();
            return this.mlngScalarOutputLong;
        }

        /// <summary>
        /// Returns -999999.99 on failure. A boxed float fails the first unboxing and is read on the
        /// second pass, and a decimal on the third.
        /// </summary>
        public double SelectScalarDouble()
        {
            int tmpint = 0;

            this.ScalarOutputType = ScalarOutputEnum.Double;

            tmpint = SelectScalar();
            return this.mdblScalarOutputDouble;
        }

        /// <summary>
        /// Runs SqlString with ExecuteScalar and stores the value in the field chosen by
        /// ScalarOutputType. Unboxing needs the exact boxed type, so Long tries long, int, then
        /// short, and Double tries double, float, then decimal, running the command again on each
        /// pass. String gets the first pass only. Returns 0 on success, Connect's code when
        /// connecting fails, and -1 when the last allowed pass fails.
        /// </summary>
        private int SelectScalar()
        {
            //Executes a SQL Scalar query.
            //If an error occurs - it's trapped and returned in the error fields of the
            //class ok

            //long or string based

            //This function uses .NET adapter and command objects
            int intError = 0;
            mstrErrorClassMethod = "";
            mstrErrorMessage = "";
            mintErrorLineNumber = 0;
            // The sentinels are set before connecting. A connect failure therefore returns them
            // with the Command Error text, while ErrorMessage gets the Connect Error text.
            mdblScalarOutputDouble = -999999.99;
            mlngScalarOutputLong = -999999;
            this.mstrScalarOutputString = "<Error>Command Error</Error>";

            //open connection
            intError = Connect();
            if (intError != 0)
            {
                mstrErrorMessage = "<Error>Connect Error</Error>";
                //not closing connection here as not opened here
                return intError;
            }

            if (this.DataBaseType.Equals(DataBaseTypeEnum.OleDb))
            {
				#region "OleDB Database Definitions"

                // Three passes. Each pass runs the command again, and only the statement matching
                // the current pass and output type fires.
                for (int int3TryCounter = 0; int3TryCounter < 3; int3TryCounter++)
                {
                    try
                    {
                        OleDbCommand oOleDbCommand = new OleDbCommand(this.mstrSqlString, this.mcnOleDb);

                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.String) && int3TryCounter == 0)
                        {
                            // When there is no row, ExecuteScalar returns null and ToString
                            // throws. String goes straight to the error path because only Long and
                            // Double retry. A DBNull value gives an empty string.
                            this.mstrScalarOutputString = oOleDbCommand.ExecuteScalar().ToString();
                        }

                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.Double) && int3TryCounter == 0)
                        {
                            this.mdblScalarOutputDouble = (double)oOleDbCommand.ExecuteScalar();
                        }

                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.Double) && int3TryCounter == 1)
                        {
                            this.mdblScalarOutputDouble = (float)oOleDbCommand.ExecuteScalar();
                        }

                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.Double) && int3TryCounter == 2)
                        {
                            this.mdblScalarOutputDouble = Convert.ToDouble((decimal)oOleDbCommand.ExecuteScalar());
                        }

                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.Long) && int3TryCounter == 0)
                        {
                            // A boxed Int32 fails this unboxing to long with InvalidCastException.
                            // The catch continues, and the next pass reads it through the int
                            // cast.
                            this.mlngScalarOutputLong = (long)oOleDbCommand.ExecuteScalar();
                        }

                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.Long) && int3TryCounter == 1)
                        {
                            this.mlngScalarOutputLong = (int)oOleDbCommand.ExecuteScalar();
                        }

                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.Long) && int3TryCounter == 2)
                        {
                            this.mlngScalarOutputLong = (short)oOleDbCommand.ExecuteScalar();
                        }

                        if (!mblnDontCloseConnection)
                        {
                            mcnOleDb.Close();
                        }

                    }
                    catch (Exception exc)
                    {
                        // Long and Double move on to the next pass after any exception on passes 0
                        // and 1, including errors raised by the SQL itself. Only the third failure
                        // is logged.
                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.Long) && int3TryCounter < 2)
                        {
                            continue;
                        }
                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.Double) && int3TryCounter < 2)
                        {
                            continue;
                        }
                        //Yep - we had an error
                        ErrorTrapping oErrorHandling = new ErrorTrapping();

                        if (!blnDontLogErrorToDataBase)
                        {
                            intError = oErrorHandling.LogError(exc);
                        }
                        else
                        {
                            intError = oErrorHandling.LogError(exc, true);
                        }

                        //Log back the class, method, message and line number
                        mstrErrorClassMethod = oErrorHandling.ClassMethod;
                        mstrErrorMessage = oErrorHandling.Message;
                        mintErrorLineNumber = oErrorHandling.LineNumber;

                        //Destroy and exit
                        oErrorHandling = null;

                        if (!mblnDontCloseConnection)
                        {
                            mcnOleDb.Close();
                        }

                        // The string output gets the marker whatever the output type, so every
                        // scalar getter shows the failure.
                        this.mstrScalarOutputString = "<Error>Command Error</Error>";
                        intError = -1;

                        return intError;
                    }
                    // Reached only after a pass succeeds. It stops the loop so that no later pass
                    // runs the command again.
                    break;
                }

				#endregion
            }

			if (this.DataBaseType.Equals(DataBaseTypeEnum.Odbc))
			{
				#region "Odbc Database Definitions"

                // Same three-pass ladder as the OLE DB branch, run against the ODBC connection.
                // The types the driver boxes its values in decide which pass succeeds.
                for (int int3TryCounter = 0; int3TryCounter < 3; int3TryCounter++)
                {
                    try
                    {
                        OdbcCommand oOdbcCommand = new OdbcCommand(this.mstrSqlString, this.mcnOdbc);

                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.String) && int3TryCounter == 0)
                        {
                            this.mstrScalarOutputString = oOdbcCommand.ExecuteScalar().ToString();
                        }

                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.Double) && int3TryCounter == 0)
                        {
                            this.mdblScalarOutputDouble = (double)oOdbcCommand.ExecuteScalar();
                        }

                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.Double) && int3TryCounter == 1)
                        {
                            this.mdblScalarOutputDouble = (float)oOdbcCommand.ExecuteScalar();
                        }

                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.Double) && int3TryCounter == 2)
                        {
                            this.mdblScalarOutputDouble = Convert.ToDouble((decimal)oOdbcCommand.ExecuteScalar());
                        }

                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.Long) && int3TryCounter == 0)
                        {
                            this.mlngScalarOutputLong = (long)oOdbcCommand.ExecuteScalar();
                        }

                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.Long) && int3TryCounter == 1)
                        {
                            this.mlngScalarOutputLong = (int)oOdbcCommand.ExecuteScalar();
                        }

                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.Long) && int3TryCounter == 2)
                        {
                            this.mlngScalarOutputLong = (short)oOdbcCommand.ExecuteScalar();
                        }

                        if (!mblnDontCloseConnection)
                        {
                            mcnOdbc.Close();
                        } 
                        
                    }
                    catch (Exception exc)
                    {
                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.Long) && int3TryCounter < 2)
                        {
                            continue;
                        }
                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.Double) && int3TryCounter < 2)
                        {
                            continue;
                        }
                        //Yep - we had an error
                        ErrorTrapping oErrorHandling = new ErrorTrapping();

                        if (!blnDontLogErrorToDataBase)
                        {
                            intError = oErrorHandling.LogError(exc);
                        }
                        else
                        {
                            intError = oErrorHandling.LogError(exc, true);
                        }

                        //Log back the class, method, message and line number
                        this.mstrErrorClassMethod = oErrorHandling.ClassMethod;
                        this.mstrErrorMessage = oErrorHandling.Message;
                        this.mintErrorLineNumber = oErrorHandling.LineNumber;

                        //Destroy and exit
                        oErrorHandling = null;

                        if (!mblnDontCloseConnection)
                        {
                            mcnOdbc.Close();
                        } 
                        this.mstrScalarOutputString = "<Error>Command Error</Error>";
                        intError = -1;

                        return intError;
                    }
                    break;
                }

				#endregion
            }

			if (this.DataBaseType.Equals(DataBaseTypeEnum.OracleClient))
			{
				#region "Oracle Database Definitions"

                for (int int3TryCounter = 0; int3TryCounter < 3; int3TryCounter++)
                {
                    try
                    {
                        // OracleClient returns NUMBER values as decimal, so a numeric Oracle
                        // column read as Double succeeds only on the third pass.
                        OracleCommand oOracleCommand = new OracleCommand(this.mstrSqlString, this.mcnOracleClient);

                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.String) && int3TryCounter == 0)
                        {
                            this.mstrScalarOutputString = oOracleCommand.ExecuteScalar().ToString();
                        }

                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.Double) && int3TryCounter == 0)
                        {
                            this.mdblScalarOutputDouble = (double)oOracleCommand.ExecuteScalar();
                        }

                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.Double) && int3TryCounter == 1)
                        {
                            this.mdblScalarOutputDouble = (float)oOracleCommand.ExecuteScalar();
                        }

                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.Double) && int3TryCounter == 2)
                        {
                            this.mdblScalarOutputDouble = Convert.ToDouble((decimal)oOracleCommand.ExecuteScalar());
                        }

                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.Long) && int3TryCounter == 0)
                        {
                            this.mlngScalarOutputLong = (long)oOracleCommand.ExecuteScalar();
                        }

                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.Long) && int3TryCounter == 1)
                        {
                            this.mlngScalarOutputLong = (int)oOracleCommand.ExecuteScalar();
                        }

                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.Long) && int3TryCounter == 2)
                        {
                            this.mlngScalarOutputLong = (short)oOracleCommand.ExecuteScalar();
                        }

                        if (!mblnDontCloseConnection)
                        {
                            mcnOracleClient.Close();
                        }

                    }
                    catch (Exception exc)
                    {
                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.Long) && int3TryCounter < 2)
                        {
                            continue;
                        }
                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.Double) && int3TryCounter < 2)
                        {
                            continue;
                        }
                        //Yep - we had an error
                        ErrorTrapping oErrorHandling = new ErrorTrapping();

                        if (!blnDontLogErrorToDataBase)
                        {
                            intError = oErrorHandling.LogError(exc);
                        }
                        else
                        {
                            intError = oErrorHandling.LogError(exc, true);
                        }

                        //Log back the class, method, message and line number
                        this.mstrErrorClassMethod = oErrorHandling.ClassMethod;
                        this.mstrErrorMessage = oErrorHandling.Message;
                        this.mintErrorLineNumber = oErrorHandling.LineNumber;

                        //Destroy and exit
                        oErrorHandling = null;

                        if (!mblnDontCloseConnection)
                        {
                            mcnOracleClient.Close();
                        } 
                        this.mstrScalarOutputString = "<Error>Command Error</Error>";
                        intError = -1;
                        return intError;
                    }
                    break;
                }

				#endregion
			}

			if (this.DataBaseType.Equals(DataBaseTypeEnum.SqlClient))
			{
				#region "SqlClient Database Definitions"

                for (int int3TryCounter = 0; int3TryCounter < 3; int3TryCounter++)
                {
                    try
                    {
                        // A SQL Server float comes back as double and succeeds on the first Double
                        // pass. A real succeeds on the second, and decimal or money on the third.
                        SqlCommand oSqlCommand = new SqlCommand(this.mstrSqlString, this.mcnSqlClient);

                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.String) && int3TryCounter == 0)
                        {
                            this.mstrScalarOutputString = oSqlCommand.ExecuteScalar().ToString();
                        }

                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.Double) && int3TryCounter == 0)
                        {
                            this.mdblScalarOutputDouble = (double)oSqlCommand.ExecuteScalar();
                        }

                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.Double) && int3TryCounter == 1)
                        {
                            this.mdblScalarOutputDouble = (float)oSqlCommand.ExecuteScalar();
                        }

                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.Double) && int3TryCounter == 2)
                        {
                            this.mdblScalarOutputDouble = Convert.ToDouble((decimal)oSqlCommand.ExecuteScalar());
                        }

                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.Long) && int3TryCounter == 0)
                        {
                            this.mlngScalarOutputLong = (long)oSqlCommand.ExecuteScalar();
                        }

                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.Long) && int3TryCounter == 1)
                        {
                            this.mlngScalarOutputLong = (int)oSqlCommand.ExecuteScalar();
                        }

                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.Long) && int3TryCounter == 2)
                        {
                            this.mlngScalarOutputLong = (short)oSqlCommand.ExecuteScalar();
                        }

                        if (!mblnDontCloseConnection)
                        {
                            mcnSqlClient.Close();
                        } 

                    }
                    catch (Exception exc)
                    {
                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.Long) && int3TryCounter < 2)
                        {
                            continue;
                        }
                        if (this.ScalarOutputType.Equals(ScalarOutputEnum.Double) && int3TryCounter < 2)
                        {
                            continue;
                        }
                        //Yep - we had an error
                        ErrorTrapping oErrorHandling = new ErrorTrapping();

                        if (!blnDontLogErrorToDataBase)
                        {
                            intError = oErrorHandling.LogError(exc);
                        }
                        else
                        {
                            intError = oErrorHandling.LogError(exc, true);
                        }

                        //Log back the class, method, message and line number
                        this.mstrErrorClassMethod = oErrorHandling.ClassMethod;
                        this.mstrErrorMessage = oErrorHandling.Message;
                        this.mintErrorLineNumber = oErrorHandling.LineNumber;

                        //Destroy and exit
                        oErrorHandling = null;

                        if (!mblnDontCloseConnection)
                        {
                            mcnSqlClient.Close();
                        } 
                        this.mstrScalarOutputString = "<Error>Command Error</Error>";
                        intError = -1;
                        return intError;
                    }
                    break;
                }

				#endregion
			}
            // 0 when some pass succeeded or the type matched no branch.
            return intError;
        }

        public bool SelectScalarBool(DataBaseTypeEnum DataBaseType, string ConnectionString, string SqlString)
        {
            // The instance and Variables are set exactly as by the other overloads before the
            // count or existence query runs.
            mstrConnectionString = ConnectionString;
            Variables.ConnectionString = mstrConnectionString;
            mstrSqlString = SqlString;
            dbtDataBaseType = DataBaseType;
            Variables.DataBaseType = dbtDataBaseType;
            return SelectScalarBool();
        }

        /// <summary>
        /// Runs the query through SelectScalarLong: 0 gives false and any count above 0 gives
        /// true, so a COUNT of 2 also gives true. The -999999 failure sentinel gives false.
        /// </summary>
        public bool SelectScalarBool()
        {
            //returns the first column first row as a bool - used with exists and count
            long lngResult = 0;
            lngResult = SelectScalarLong();
            if (lngResult == 0)
                return false;
            else if (lngResult > 0)
                return true;
            //case anything else - will perhaps not happen - but just in case
            return false;
        }

        public long SelectScalarLong(DataBaseTypeEnum DataBaseType, string ConnectionString, string SqlString)
        {
            mstrConnectionString = ConnectionString;
            Variables.ConnectionString = mstrConnectionString;
            mstrSqlString = SqlString;
            dbtDataBaseType = DataBaseType;
            Variables.DataBaseType = dbtDataBaseType;
            return SelectScalarLong();
        }

		public string ExecuteNonQuery(DataBaseTypeEnum DataBaseType, string ConnectionString, string SqlString)
		{
            mstrConnectionString = ConnectionString;
            Variables.ConnectionString = mstrConnectionString;
            mstrSqlString = SqlString;
            dbtDataBaseType = DataBaseType;
            Variables.DataBaseType = dbtDataBaseType;
            return ExecuteNonQuery();
        }

		/// <summary>
		/// Runs SqlString as text with ExecuteNonQuery. Returns AOK on success, the Command Error
		/// marker when the command throws, or the Connect Error marker when Connect fails. The
		/// affected-row count is not returned.
		/// </summary>
		public string ExecuteNonQuery()
		{
			//Executes a Non Query.
			//If an error occurs - it's trapped and returned in the error fields of the
			//class ok

			//This function uses .NET adapter and command objects
            string flagError = "<Error>Command Error</Error>";
            // Starts as the error marker; only a completed ExecuteNonQuery replaces it with AOK.
            string strOutput = flagError;
            int intError = 0;

            //open connection
            intError = Connect();
            if (intError != 0)
            {
                //not closing connection here as not opened here
                return "<Error>Connect Error</Error>";
            }

			// These are cleared after Connect, so on a connect failure the fields keep what
			// Connect wrote there.
			this.mstrErrorClassMethod = "";
			this.mstrErrorMessage = "";
			this.mintErrorLineNumber = 0;

			if (this.DataBaseType.Equals(DataBaseTypeEnum.OleDb))
			{
				#region "OleDB Database Definitions"

				OleDbCommand oOleDbCommand = new OleDbCommand(this.mstrSqlString, this.mcnOleDb);
				oOleDbCommand.CommandType = System.Data.CommandType.Text;

				try
				{
					oOleDbCommand.ExecuteNonQuery();

					strOutput = "AOK";
				}
				catch(Exception exc)
				{
					//Yep - we had an error
					ErrorTrapping oErrorHandling = new ErrorTrapping();

					if (!blnDontLogErrorToDataBase)
                    {
                        intError = oErrorHandling.LogError(exc);
                    }
                    else
                    {
                        intError = oErrorHandling.LogError(exc, true);
                    }
                    
					//Log back the class, method, message and line number
					this.mstrErrorClassMethod = oErrorHandling.ClassMethod;
					this.mstrErrorMessage = oErrorHandling.Message;
					this.mintErrorLineNumber = oErrorHandling.LineNumber;

					//Destroy and exit
					oErrorHandling = null;

					strOutput = flagError;
				}
                
                // The close sits after the try/catch, so it runs whether the command worked or
                // threw, unless DontCloseConnection is set.
                if (!mblnDontCloseConnection)
                {
                    mcnOleDb.Close();
                }

				#endregion
			}

            if (this.DataBaseType.Equals(DataBaseTypeEnum.Odbc))
            {
				#region "Odbc Database Definitions"

                OdbcCommand oOdbcCommand = new OdbcCommand(this.mstrSqlString, this.mcnOdbc);
                oOdbcCommand.CommandType = System.Data.CommandType.Text;

                try
                {
                    oOdbcCommand.ExecuteNonQuery();

                    strOutput = "AOK";
                }
                catch (Exception exc)
                {
                    //Yep - we had an error
                    ErrorTrapping oErrorHandling = new ErrorTrapping();

                    if (!blnDontLogErrorToDataBase)
                    {
                        intError = oErrorHandling.LogError(exc);
                    }
                    else
                    {
                        intError = oErrorHandling.LogError(exc, true);
                    }
                    
					//Log back the class, method, message and line number
					this.mstrErrorClassMethod = oErrorHandling.ClassMethod;
					this.mstrErrorMessage = oErrorHandling.Message;
					this.mintErrorLineNumber = oErrorHandling.LineNumber;

					//Destroy and exit
					oErrorHandling = null;

					strOutput = flagError;
                }
                
                // As in the OLE DB branch, the ODBC connection closes after both success and
                // failure.
                if (!mblnDontCloseConnection)
                {
                    mcnOdbc.Close();
                }

				#endregion
            }

			if (this.DataBaseType.Equals(DataBaseTypeEnum.OracleClient))
			{
				#region "Oracle Database Definitions"

                OracleCommand oOracleCommand = new OracleCommand(this.mstrSqlString, this.mcnOracleClient);
                oOracleCommand.CommandType = System.Data.CommandType.Text;

                try
                {
                    oOracleCommand.ExecuteNonQuery();

                    strOutput = "AOK";
                }
                catch (Exception exc)
                {
                    //Yep - we had an error
                    ErrorTrapping oErrorHandling = new ErrorTrapping();

                    if (!blnDontLogErrorToDataBase)
                    {
                        intError = oErrorHandling.LogError(exc);
                    }
                    else
                    {
                        intError = oErrorHandling.LogError(exc, true);
                    }
                    
					//Log back the class, method, message and line number
					this.mstrErrorClassMethod = oErrorHandling.ClassMethod;
					this.mstrErrorMessage = oErrorHandling.Message;
					this.mintErrorLineNumber = oErrorHandling.LineNumber;

					//Destroy and exit
					oErrorHandling = null;

					strOutput = flagError;
                }

                if (!mblnDontCloseConnection)
                {
                    mcnOracleClient.Close();
                }

				#endregion
			}

			if (this.DataBaseType.Equals(DataBaseTypeEnum.SqlClient))
			{
				#region "Sql Server Database Definitions"

                SqlCommand oSqlCommand = new SqlCommand(this.mstrSqlString, this.mcnSqlClient);
                oSqlCommand.CommandType = System.Data.CommandType.Text;

                try
                {
                    oSqlCommand.ExecuteNonQuery();
                    strOutput = "AOK";
                }
                catch (Exception exc)
                {
                    //Yep - we had an error
                    ErrorTrapping oErrorHandling = new ErrorTrapping();

                    if (!blnDontLogErrorToDataBase)
                    {
                        intError = oErrorHandling.LogError(exc);
                    }
                    else
                    {
                        intError = oErrorHandling.LogError(exc, true);
                    }
                    
					//Log back the class, method, message and line number
					this.mstrErrorClassMethod = oErrorHandling.ClassMethod;
					this.mstrErrorMessage = oErrorHandling.Message;
					this.mintErrorLineNumber = oErrorHandling.LineNumber;

					//Destroy and exit
					oErrorHandling = null;

					strOutput = flagError;
                }

                if (!mblnDontCloseConnection)
                {
                    mcnSqlClient.Close();
                }

				#endregion
			}
		
			return strOutput;
		}
        
        public double SelectScalarDouble(DataBaseTypeEnum DataBaseType, string ConnectionString, string SqlString)
        {
            mstrConnectionString = ConnectionString;
            Variables.ConnectionString = mstrConnectionString;
            mstrSqlString = SqlString;
            dbtDataBaseType = DataBaseType;
            Variables.DataBaseType = dbtDataBaseType;
            return SelectScalarDouble();
        }
        
        public string SelectMultLineString(DataBaseTypeEnum DataBaseType, string ConnectionString, string SqlString)
        {
            mstrConnectionString = ConnectionString;
            Variables.ConnectionString = mstrConnectionString;
            mstrSqlString = SqlString;
            dbtDataBaseType = DataBaseType;
            Variables.DataBaseType = dbtDataBaseType;

            return SelectMultLineString();
        }

        /// <summary>
        /// Joins the first column of each row, each followed by a newline. Rows a and b give a,
        /// newline, b, newline, and a result with no rows gives an empty string.
        /// </summary>
        public string SelectMultLineString()
        {
            string outString = "";

            // A failed select gives the error marker, not the rows of an earlier view.
            if (SelectDataView() == null)
            {
                this.mstrMultiLineOutputString = "<Error>Command Error</Error>";
                return this.mstrMultiLineOutputString;
            }
            foreach(DataRowView R in mdvDataView)
            {
                // Repeated string concatenation copies the text once per row.
                outString = outString + R[0].ToString() + "\n";
            }
            this.mstrMultiLineOutputString = outString;
            return this.mstrMultiLineOutputString;
        }

        public string SelectHtmlTable(DataBaseTypeEnum DataBaseType, string ConnectionString, string SqlString, string ParamStringInput)
        {
            mstrConnectionString = ConnectionString;
            Variables.ConnectionString = mstrConnectionString;
            mstrSqlString = SqlString;
            dbtDataBaseType = DataBaseType;
            Variables.DataBaseType = dbtDataBaseType;
            return SelectHtmlTable();
        }

        /// <summary>
        /// Writes one TR row per DataSet row, with one TD cell per column. One row holding 1 and
        /// x&lt;y gives two cells whose second text reads x&amp;lt;y.
        /// </summary>
        public string SelectHtmlTable()
        {
            string tmpString = "";

            // A failed select gives the error marker; only a filled "dtTable" is read by name.
            if (SelectDataView() == null)
            {
                this.mstrHtmlTableOutputString = "<Error>Command Error</Error>";
                return this.mstrHtmlTableOutputString;
            }
            // Rows come from the DataSet table rather than the DataView, in stored order, and
            // every column is included.
            foreach (DataRow R in mdsDataSet.Tables["dtTable"].Rows)
            {
                //row the users requests for
                tmpString = tmpString + "<TR>";
                foreach (DataColumn C in mdsDataSet.Tables["dtTable"].Columns)
                {
                    // Values are HTML encoded, so stored markup shows as text. The output is only
                    // row and cell markup, with no enclosing table element.
                    tmpString = tmpString + "<TD>" + System.Net.WebUtility.HtmlEncode(R[C].ToString()) + "</TD>";
                }
                tmpString = tmpString + "</TR>";
            }

            this.mstrHtmlTableOutputString = tmpString;
            return this.mstrHtmlTableOutputString;
        }

        //for this you will need a string based input stored procedure @StringParamIn and a string based output store procedure i.e @StringParamOut 
        public string ExecuteNonQueryParams(DataBaseTypeEnum DataBaseType, string ConnectionString, string SqlString, string ParamStringInput)
		{
            // Storing ParamStringInput on the instance is how the parameterless method gets the
            // value to send.
            mstrConnectionString = ConnectionString;
            Variables.ConnectionString = mstrConnectionString;
            mstrSqlString = SqlString;
            dbtDataBaseType = DataBaseType;
            Variables.DataBaseType = dbtDataBaseType;

            mstrParamStringInput = ParamStringInput;
            
            return ExecuteNonQueryParams();
        }

        //for this you will need a string based input stored procedure @StringParamIn and a string based output store procedure i.e @StringParamOut
        public string ExecuteNonQueryParams()
        {
            // Calls the stored procedure named by SqlString with one 4000-character VarChar input
            // and one matching output, and returns the output's text or the Command Error marker.
            // The output is preset to the marker, so a failed connect or command never returns an
            // older result.
            int intError = 0;
            mstrErrorClassMethod = "";
            mstrErrorMessage = "";
            mintErrorLineNumber = 0;

            this.mstrParamStringOutput = "<Error>Command Error</Error>";

            //open connection
            intError = Connect();
            if (intError != 0)
            {
                // ErrorMessage gets the Connect Error text here, while the returned value is the
                // Command Error marker.
                mstrErrorMessage = "<Error>Connect Error</Error>";
                mstrParamStringOutput = "<Error>Command Error</Error>";
                return mstrParamStringOutput;
            }
            
            if (this.DataBaseType.Equals(DataBaseTypeEnum.OleDb))
            {
                #region "OleDB Database Definitions"

                try
                {
                    // OLE DB binds stored procedure parameters by position, so the input must be
                    // added before the output; the names do not decide the match.
                    OleDbCommand oOleDbCommand = new OleDbCommand(this.mstrSqlString, this.mcnOleDb);

                    oOleDbCommand.CommandType = System.Data.CommandType.StoredProcedure;

                    oOleDbCommand.Parameters.Add("@StringParamIn", System.Data.OleDb.OleDbType.VarChar, 4000);

                    oOleDbCommand.Parameters["@StringParamIn"].Direction = System.Data.ParameterDirection.Input;

                    oOleDbCommand.Parameters["@StringParamIn"].Value = this.mstrParamStringInput;

                    oOleDbCommand.Parameters.Add("@StringParamOut", System.Data.OleDb.OleDbType.VarChar, 4000);

                    oOleDbCommand.Parameters["@StringParamOut"].Direction = System.Data.ParameterDirection.Output;

                    oOleDbCommand.Parameters["@StringParamOut"].Value = " ";

                    oOleDbCommand.ExecuteNonQuery();

                    // A NULL output comes back as DBNull, so this gives an empty string, not the
                    // marker.
                    this.mstrParamStringOutput = oOleDbCommand.Parameters["@StringParamOut"].Value.ToString();

                    if (!mblnDontCloseConnection)
                    {
                        mcnOleDb.Close();
                    }
                }
                catch (Exception exc)
                {
                    //Yep - we had an error
                    ErrorTrapping oErrorHandling = new ErrorTrapping();

                    if (!blnDontLogErrorToDataBase)
                    {
                        intError = oErrorHandling.LogError(exc);
                    }
                    else
                    {
                        intError = oErrorHandling.LogError(exc, true);
                    }
                    
                    //Log back the class, method, message and line number
                    this.mstrErrorClassMethod = oErrorHandling.ClassMethod;
                    this.mstrErrorMessage = oErrorHandling.Message;
                    this.mintErrorLineNumber = oErrorHandling.LineNumber;

                    //Destroy and exit
                    oErrorHandling = null;

                    if (!mblnDontCloseConnection)
                    {
                        mcnOleDb.Close();
                    }
                    
                    this.mstrParamStringOutput = "<Error>Command Error</Error>";
                    intError = -1;

                    return this.mstrParamStringOutput;
                }

                #endregion
            }

            if (this.DataBaseType.Equals(DataBaseTypeEnum.Odbc))
            {
                #region "Odbc Database Definitions"

                try
                {
                    // ODBC also binds these parameters by position, so keep the input added first,
                    // as in the OLE DB branch.
                    OdbcCommand oOdbcCommand = new OdbcCommand(this.mstrSqlString, this.mcnOdbc);

                    oOdbcCommand.CommandType = System.Data.CommandType.StoredProcedure;

                    oOdbcCommand.Parameters.Add("@StringParamIn", System.Data.Odbc.OdbcType.VarChar, 4000);

                    oOdbcCommand.Parameters["@StringParamIn"].Direction = System.Data.ParameterDirection.Input;

                    oOdbcCommand.Parameters["@StringParamIn"].Value = this.mstrParamStringInput;

                    oOdbcCommand.Parameters.Add("@StringParamOut", System.Data.Odbc.OdbcType.VarChar, 4000);

                    oOdbcCommand.Parameters["@StringParamOut"].Direction = System.Data.ParameterDirection.Output;

                    oOdbcCommand.Parameters["@StringParamOut"].Value = " ";

                    oOdbcCommand.ExecuteNonQuery();

                    this.mstrParamStringOutput = oOdbcCommand.Parameters["@StringParamOut"].Value.ToString();

                    if (!mblnDontCloseConnection)
                    {
                        mcnOdbc.Close();
                    }

                }
                catch (Exception exc)
                {
                    //Yep - we had an error
                    ErrorTrapping oErrorHandling = new ErrorTrapping();

                    if (!blnDontLogErrorToDataBase)
                    {
                        intError = oErrorHandling.LogError(exc);
                    }
                    else
                    {
                        intError = oErrorHandling.LogError(exc, true);
                    }

                    //Log back the class, method, message and line number
                    this.mstrErrorClassMethod = oErrorHandling.ClassMethod;
                    this.mstrErrorMessage = oErrorHandling.Message;
                    this.mintErrorLineNumber = oErrorHandling.LineNumber;

                    //Destroy and exit
                    oErrorHandling = null;

                    if (!mblnDontCloseConnection)
                    {
                        mcnOdbc.Close();
                    }

                    this.mstrParamStringOutput = "<Error>Command Error</Error>";
                    intError = -1;

                    return this.mstrParamStringOutput;
                }

                #endregion
            }

            if (this.DataBaseType.Equals(DataBaseTypeEnum.OracleClient))
            {
                #region "Oracle Database Definitions"

                try
                {
                    OracleCommand oOracleCommand = new OracleCommand(this.mstrSqlString, this.mcnOracleClient);

                    oOracleCommand.CommandType = System.Data.CommandType.StoredProcedure;

                    // The Oracle names carry no @ prefix and are upper case. OracleClient binds
                    // them by name, so they must match the procedure's parameter names.
                    oOracleCommand.Parameters.Add("STRINGPARAMIN", System.Data.OracleClient.OracleType.VarChar, 4000);

                    oOracleCommand.Parameters["STRINGPARAMIN"].Direction = System.Data.ParameterDirection.Input;

                    oOracleCommand.Parameters["STRINGPARAMIN"].Value = this.mstrParamStringInput;

                    oOracleCommand.Parameters.Add("STRINGPARAMOUT", System.Data.OracleClient.OracleType.VarChar, 4000);

                    oOracleCommand.Parameters["STRINGPARAMOUT"].Direction = System.Data.ParameterDirection.Output;

                    oOracleCommand.Parameters["STRINGPARAMOUT"].Value = " ";

                    oOracleCommand.ExecuteNonQuery();

                    this.mstrParamStringOutput = oOracleCommand.Parameters["STRINGPARAMOUT"].Value.ToString();

                    if (!mblnDontCloseConnection)
                    {
                        mcnOracleClient.Close();
                    }

                }
                catch (Exception exc)
                {
                    //Yep - we had an error
                    ErrorTrapping oErrorHandling = new ErrorTrapping();

                    if (!blnDontLogErrorToDataBase)
                    {
                        intError = oErrorHandling.LogError(exc);
                    }
                    else
                    {
                        intError = oErrorHandling.LogError(exc, true);
                    }

                    //Log back the class, method, message and line number
                    this.mstrErrorClassMethod = oErrorHandling.ClassMethod;
                    this.mstrErrorMessage = oErrorHandling.Message;
                    this.mintErrorLineNumber = oErrorHandling.LineNumber;

                    //Destroy and exit
                    oErrorHandling = null;

                    if (!mblnDontCloseConnection)
                    {
                        mcnOracleClient.Close();
                    }

                    this.mstrParamStringOutput = "<Error>Command Error</Error>";
                    intError = -1;

                    return this.mstrParamStringOutput;
                }

                #endregion
            }

            if (this.DataBaseType.Equals(DataBaseTypeEnum.SqlClient))
            {
                #region "Sql Server Database Definitions"

                try
                {
                    SqlCommand oSqlCommand = new SqlCommand(this.mstrSqlString, this.mcnSqlClient);

                    oSqlCommand.CommandType = System.Data.CommandType.StoredProcedure;

                    // SqlClient matches @StringParamIn and @StringParamOut by name against the
                    // procedure's own parameters, so renaming either side breaks the call.
                    oSqlCommand.Parameters.Add("@StringParamIn", System.Data.SqlDbType.VarChar, 4000);

                    oSqlCommand.Parameters["@StringParamIn"].Direction = System.Data.ParameterDirection.Input;

                    oSqlCommand.Parameters["@StringParamIn"].Value = this.mstrParamStringInput;

                    oSqlCommand.Parameters.Add("@StringParamOut", System.Data.SqlDbType.VarChar, 4000);

                    oSqlCommand.Parameters["@StringParamOut"].Direction = System.Data.ParameterDirection.Output;

                    oSqlCommand.Parameters["@StringParamOut"].Value = " ";

                    oSqlCommand.ExecuteNonQuery();

                    this.mstrParamStringOutput = oSqlCommand.Parameters["@StringParamOut"].Value.ToString();

                    if (!mblnDontCloseConnection)
                    {
                        mcnSqlClient.Close();
                    }
                }
                catch (Exception exc)
                {
                    //Yep - we had an error
                    ErrorTrapping oErrorHandling = new ErrorTrapping();

                    if (!blnDontLogErrorToDataBase)
                    {
                        intError = oErrorHandling.LogError(exc);
                    }
                    else
                    {
                        intError = oErrorHandling.LogError(exc, true);
                    }

                    //Log back the class, method, message and line number
                    mstrErrorClassMethod = oErrorHandling.ClassMethod;
                    mstrErrorMessage = oErrorHandling.Message;
                    mintErrorLineNumber = oErrorHandling.LineNumber;

                    //Destroy and exit
                    oErrorHandling = null;

                    if (!mblnDontCloseConnection)
                    {
                        mcnSqlClient.Close();
                    }

                    this.mstrParamStringOutput = "<Error>Command Error</Error>";
                    intError = -1;

                    return this.mstrParamStringOutput;
                }

                #endregion
            }

            if (!mblnDontCloseConnection)
            {
                mcnSqlClient.Close();
            }
            // Holds the procedure's output text after a successful call.
            return this.mstrParamStringOutput;
        }
		#endregion

	}
}
