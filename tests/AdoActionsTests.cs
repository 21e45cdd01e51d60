/*
 * Exercises AdoActions end to end against two back ends: OleDb on a file made in a WorkFolder, and
 * ODBC on a local PostgreSQL server reached through PgString. The helpers MakePeople, Jet and Pg
 * build a configured instance per query, so most asserts use a fresh object. The few that reuse
 * one instance check what carries over between calls. Others check the shared Variables that
 * GetConnectionString and Connect fill and that a later bare instance picks up. Failures are read
 * through the returned markers: null, -1, -999999 or the <Error> strings.
 */
using System;
using System.Data;
using System.IO;
using AdoAction;
using Xunit;

namespace AdoActionTests
{
    public class AdoActionsTests
    {
        /// <summary>
        /// Connection string for the ODBC tests; they need that driver and a server listening on
        /// this host's port 5432.
        /// </summary>
        private const string PgString = "Driver={PostgreSQL Unicode};Server=localhost;Port=5432;Database=postgres;Uid=postgres;Pwd=postgres";

        /// <summary>
        /// A small Access database with table people (name, age) and two rows, made through AdoActions.
        /// </summary>
        private static string MakePeople(WorkFolder wf)
        {
            // The file is made empty first because opening OleDb fails on a missing file. The
            // OleDb types in this build open the Data Source as SQLite, which treats a zero-length
            // file as an empty database.
            string strFile = Path.Combine(wf.Path, "people.mdb");
            File.WriteAllBytes(strFile, new byte[0]);
            AdoActions maa = new AdoActions();
            maa.DataBaseType = AdoActions.DataBaseTypeEnum.OleDb;
            maa.ConnectionString = WorkFolder.JetString(strFile);
            // Both statements go in one ExecuteNonQuery call, and "AOK" is its success marker, so
            // a failed setup stops the test here.
            maa.SqlString = "create table people (name text, age integer); insert into people values ('ann', 31), ('bob', 42)";
            Assert.Equal("AOK", maa.ExecuteNonQuery());
            return strFile;
        }

        /// <summary>
        /// Builds a fresh OleDb instance for one query on the given file; nothing runs until a
        /// Select or Execute method is called.
        /// </summary>
        private static AdoActions Jet(string strFile, string strSql)
        {
            AdoActions maa = new AdoActions();
            maa.DataBaseType = AdoActions.DataBaseTypeEnum.OleDb;
            maa.ConnectionString = WorkFolder.JetString(strFile);
            maa.SqlString = strSql;
            return maa;
        }

        [Fact]
        public void OleDbSelectFillsDataViewArrAndArrObj()
        {
            using (WorkFolder wf = new WorkFolder())
            {
                AdoActions maa = Jet(MakePeople(wf), "select name, age from people order by age");
                DataView dv = maa.SelectDataView();
                Assert.Equal(2, dv.Count);
                // After SelectDataView, Arr holds the first column as one string per row, in the
                // order given by the query's order by age.
                Assert.Equal(new[] { "ann", "bob" }, maa.Arr);
                // ArrObj keeps column names in row 0 and data from row 1. So [0,1] is the second
                // column's name, and [2,1] is bob's age, a long because SQLite gives integers as
                // Int64.
                Assert.Equal("age", maa.ArrObj[0, 1]);
                Assert.Equal(42L, maa.ArrObj[2, 1]);
            }
        }

        [Fact]
        public void OleDbScalarsGiveTheFirstColumnOfTheFirstRow()
        {
            using (WorkFolder wf = new WorkFolder())
            {
                string strFile = MakePeople(wf);
                // Each scalar reads the first column of the first row: age > 40 matches only bob,
                // and count(*) over the two rows is 2.
                Assert.Equal("bob", Jet(strFile, "select name from people where age > 40").SelectScalarString());
                Assert.Equal(2L, Jet(strFile, "select count(*) from people").SelectScalarLong());
                // No row matches, so the string scalar returns the command error marker and fills
                // ErrorMessage rather than returning an empty string.
                AdoActions maa = Jet(strFile, "select name from people where age > 99");
                Assert.Equal("<Error>Command Error</Error>", maa.SelectScalarString());
                Assert.NotEqual("", maa.ErrorMessage);
            }
        }

        [Fact]
        public void OleDbExecuteNonQueryChangesTheDatabase()
        {
            using (WorkFolder wf = new WorkFolder())
            {
                string strFile = MakePeople(wf);
                // The insert is read back through a second instance with its own connection, which
                // shows the row reached the file.
                Assert.Equal("AOK", Jet(strFile, "insert into people values ('cy', 7)").ExecuteNonQuery());
                Assert.Equal(7L, Jet(strFile, "select age from people where name = 'cy'").SelectScalarLong());
                // A missing table fails when the command runs, so this gives the Command Error
                // marker, not the Connect Error one.
                Assert.Equal("<Error>Command Error</Error>", Jet(strFile, "insert into nosuchtable values (1)").ExecuteNonQuery());
            }
        }

        [Fact]
        public void OleDbMissingDatabaseFileFailsToConnect()
        {
            using (WorkFolder wf = new WorkFolder())
            {
                // This file is never created, so opening it must fail.
                AdoActions maa = Jet(Path.Combine(wf.Path, "missing.mdb"), "select 1");
                Assert.Equal(-1, maa.Connect());
                // The file-not-found message names the file, and Connect copies it into
                // ErrorMessage.
                Assert.Contains("missing.mdb", maa.ErrorMessage);
                // A select on the same instance fails again and returns null rather than an empty
                // view.
                Assert.Null(maa.SelectDataView());
                Assert.NotEqual("", maa.ErrorMessage);
                // A failed open leaves no database file behind.
                Assert.False(File.Exists(Path.Combine(wf.Path, "missing.mdb")));
            }
        }

        [Fact]
        public void GetConnectionStringFollowsTheRulesOfEachTypeAndSharesTheString()
        {
            using (WorkFolder wf = new WorkFolder())
            {
                AdoActions maa = new AdoActions();
                maa.DataBaseType = AdoActions.DataBaseTypeEnum.OleDb;
                maa.OleDbType = AdoActions.OleDbTypeEnum.Access;
                maa.ServerName = @"c:\db.mdb";
                maa.UserName = "Admin";
                // In the Access form, ServerName serves as the file path, UserName gives User ID,
                // and an empty Password is still written; only the start of the string is checked.
                Assert.StartsWith(@"Provider=Microsoft.Jet.OLEDB.4.0;User ID=Admin;Password=;Data Source=c:\db.mdb;Mode=Share Deny None", maa.GetConnectionString());
                // Building a string also stores the type in the shared Variables.
                Assert.Equal(AdoActions.DataBaseTypeEnum.OleDb, Variables.DataBaseType);

                maa.OleDbType = AdoActions.OleDbTypeEnum.SqlServer;
                maa.ServerName = "srv";
                maa.DataBaseName = "db";
                maa.ConnectionMode = AdoActions.ConnectionModeEnum.TrustedConnection;
                // Under TrustedConnection, SQLOLEDB still writes UID, and the catalog comes last.
                Assert.Equal("PROVIDER=SQLOLEDB;SERVER=srv;TRUSTED_CONNECTION=yes;UID=Admin;INITIAL CATALOG=db", maa.GetConnectionString());
                maa.OleDbUdlFileName = "x.udl";
                // A .udl name takes the place of provider, server and catalog, while the login
                // parts stay.
                Assert.Equal("FILE NAME=x.udl;TRUSTED_CONNECTION=yes;UID=Admin", maa.GetConnectionString());

                maa.DataBaseType = AdoActions.DataBaseTypeEnum.SqlClient;
                // SqlClient under TrustedConnection gives Integrated Security=True and no UID.
                // Lifetime 0 and timeout 15 are the defaults, so neither is written.
                Assert.Equal("SERVER=srv;Integrated Security=True;Initial Catalog=db", maa.GetConnectionString());
                maa.ConnectionMode = AdoActions.ConnectionModeEnum.MixedAuthentication;
                maa.PassWord = "pw";
                maa.ConnectionLifeTime = 60;
                maa.ConnectTimeOut = 30;
                maa.DataEncrypted = true;
                // Lifetime 60, timeout 30 and encryption each add a part before the login, and
                // MixedAuthentication writes UID and PWD.
                Assert.Equal("SERVER=srv;Connection Lifetime=60;Connection Timeout=30;Encrypt=True;Integrated Security=False;UID=Admin;PWD=pw;Initial Catalog=db", maa.GetConnectionString());
                // The built string is stored both on the instance and in the shared Variables.
                Assert.Equal(maa.ConnectionString, Variables.ConnectionString);

                maa.DataBaseType = AdoActions.DataBaseTypeEnum.OracleClient;
                // Oracle keeps the lifetime but writes no timeout, encryption or catalog, and it
                // uses no where SqlClient wrote False.
                Assert.Equal("SERVER=srv;Connection Lifetime=60;INTEGRATED SECURITY=no;UID=Admin;PWD=pw", maa.GetConnectionString());

                maa.DataBaseType = AdoActions.DataBaseTypeEnum.Odbc;
                maa.OdbcDriverName = "PostgreSQL Unicode";
                // The driver name goes inside braces, and no catalog part is written for ODBC.
                Assert.Equal("driver={PostgreSQL Unicode};SERVER=srv;UID=Admin;PWD=pw", maa.GetConnectionString());
                maa.OdbcFileDsnName = "f.dsn";
                maa.UserName = "";
                // A file DSN takes the driver's place, and an empty UserName still writes UID=.
                Assert.Equal("FILEDSN=f.dsn;UID=;PWD=pw", maa.GetConnectionString());
                maa.OdbcDsnName = "dsn1";
                maa.ConnectionMode = AdoActions.ConnectionModeEnum.TrustedConnection;
                // A DSN wins over the file DSN. TrustedConnection adds TRUSTED_CONNECTION=yes, no
                // UID part appears, and PWD is kept.
                Assert.Equal("DSN=dsn1;TRUSTED_CONNECTION=yes;PWD=pw", maa.GetConnectionString());
                Assert.Equal(AdoActions.DataBaseTypeEnum.Odbc, Variables.DataBaseType);
            }
        }

        /// <summary>
        /// Builds a fresh ODBC instance for one query against PgString.
        /// </summary>
        private static AdoActions Pg(string strSql)
        {
            AdoActions maa = new AdoActions();
            maa.DataBaseType = AdoActions.DataBaseTypeEnum.Odbc;
            maa.ConnectionString = PgString;
            maa.SqlString = strSql;
            return maa;
        }

        [Fact]
        public void OdbcSelectsFillDataViewArrayLinesAndHtmlRows()
        {
            using (WorkFolder wf = new WorkFolder())
            {
                // Drops and recreates the table so each run starts with the same two rows; all
                // three statements go in one call.
                Assert.Equal("AOK", Pg("drop table if exists adoaction_people; create table adoaction_people (name varchar(20), age int); insert into adoaction_people values ('ann', 31), ('bob', 42)").ExecuteNonQuery());
                string strSql = "select name, age from adoaction_people order by age";
                Assert.Equal(2, Pg(strSql).SelectDataView().Count);
                Assert.Equal(new[] { "ann", "bob" }, Pg(strSql).SelectArray());
                // Only the first column is written, with each value followed by a newline.
                Assert.Equal("ann\nbob\n", Pg(strSql).SelectMultLineString());
                // Gives one TR per row and one TD per column, with no TABLE element around them.
                Assert.Equal("<TR><TD>ann</TD><TD>31</TD></TR><TR><TD>bob</TD><TD>42</TD></TR>", Pg(strSql).SelectHtmlTable());
                AdoActions maa = Pg("select * from adoaction_nosuchtable");
                // A missing table makes SelectDataView return null and leaves a message.
                Assert.Null(maa.SelectDataView());
                Assert.NotEqual("", maa.ErrorMessage);

                // Stored markup is encoded; a failed select gives the error marker, never the
                // rows or the columns of an earlier select on the same instance.
                Assert.Equal("<TR><TD>&lt;i&gt;ann</TD></TR>", Pg("select '<i>' || name from adoaction_people where age = 31").SelectHtmlTable());
                Assert.Equal("<Error>Command Error</Error>", Pg("select * from adoaction_nosuchtable").SelectHtmlTable());
                // This instance is reused with a changing SqlString, so each result must reflect
                // only its own query.
                maa = Pg(strSql);
                Assert.Equal("ann\nbob\n", maa.SelectMultLineString());
                maa.SqlString = "select age from adoaction_people order by age";
                // Ages come back as strings in SelectArray.
                Assert.Equal(new[] { "31", "42" }, maa.SelectArray());
                Assert.Equal("<TR><TD>31</TD></TR><TR><TD>42</TD></TR>", maa.SelectHtmlTable());
                maa.SqlString = "select * from adoaction_nosuchtable";
                // After successful selects, a failing one gives the marker, not the previous
                // lines.
                Assert.Equal("<Error>Command Error</Error>", maa.SelectMultLineString());
            }
        }

        [Fact]
        public void OdbcScalarsConvertToStringLongDoubleAndBool()
        {
            using (WorkFolder wf = new WorkFolder())
            {
                Assert.Equal("abc", Pg("select 'abc'").SelectScalarString());
                // count(*) over two rows is 2, plus 40 gives 42.
                Assert.Equal(42L, Pg("select count(*) + 40 from (values (1), (2)) v").SelectScalarLong());
                Assert.Equal(7L, Pg("select 7::int").SelectScalarLong());
                // int and smallint both convert to long.
                Assert.Equal(3L, Pg("select 3::smallint").SelectScalarLong());
                Assert.Equal(2.5, Pg("select 2.5::float8").SelectScalarDouble());
                // numeric converts to double just as float8 does.
                Assert.Equal(1.25, Pg("select 1.25::numeric").SelectScalarDouble());
                // Bool is true for any non-zero number (1 and 2) and false for 0 and for text.
                Assert.True(Pg("select 1").SelectScalarBool());
                Assert.False(Pg("select 0").SelectScalarBool());
                Assert.True(Pg("select 2").SelectScalarBool());
                Assert.False(Pg("select 'x'").SelectScalarBool());
                // Text that is not a number gives -999999 from the long scalar.
                Assert.Equal(-999999L, Pg("select 'x'").SelectScalarLong());
            }
        }

        [Fact]
        public void OdbcExecuteNonQueryParamsReturnsTheOutputParameter()
        {
            using (WorkFolder wf = new WorkFolder())
            {
                // Creates a SQL function with one input and one OUT parameter, which returns its
                // input prefixed with got.
                Assert.Equal("AOK", Pg("create or replace function adoaction_echo(p_in varchar, out p_out varchar) as $$ select 'got ' || p_in $$ language sql").ExecuteNonQuery());
                AdoActions maa = new AdoActions();
                // In the ODBC call escape, the first ? takes the input value and the second
                // receives the output. That output is returned and also kept in ParamStringOutput.
                Assert.Equal("got abc", maa.ExecuteNonQueryParams(AdoActions.DataBaseTypeEnum.Odbc, PgString, "{call adoaction_echo(?, ?)}", "abc"));
                Assert.Equal("got abc", maa.ParamStringOutput);
            }
        }

        [Fact]
        public void OdbcDontCloseConnectionKeepsOneConnection()
        {
            using (WorkFolder wf = new WorkFolder())
            {
                // pg_backend_pid identifies the server session, so equal values mean the same
                // connection was reused.
                AdoActions maa = Pg("select pg_backend_pid()");
                maa.DontCloseConnection = true;
                long lngFirst = maa.SelectScalarLong();
                Assert.Equal(lngFirst, maa.SelectScalarLong());
                // Even the overload that names the type and string reuses the connection that is
                // already open.
                Assert.Equal(lngFirst, maa.SelectScalarLong(AdoActions.DataBaseTypeEnum.Odbc, PgString, "select pg_backend_pid()"));
                // CloseConnection returns 0 once the kept connection is closed.
                Assert.Equal(0, maa.CloseConnection());
            }
        }

        [Fact]
        public void TypeConnectionStringSqlOverloadsRunOnTheGivenDatabase()
        {
            using (WorkFolder wf = new WorkFolder())
            {
                AdoActions maa = new AdoActions();
                // Each overload takes type, connection string and SQL, so one bare instance can
                // run every call.
                Assert.Equal("AOK", maa.ExecuteNonQuery(AdoActions.DataBaseTypeEnum.Odbc, PgString, "drop table if exists adoaction_n; create table adoaction_n (n int); insert into adoaction_n values (1), (2)"));
                Assert.Equal(2, maa.SelectDataView(AdoActions.DataBaseTypeEnum.Odbc, PgString, "select n from adoaction_n").Count);
                Assert.Equal(new[] { "1", "2" }, maa.SelectArray(AdoActions.DataBaseTypeEnum.Odbc, PgString, "select n from adoaction_n order by n"));
                Assert.Equal("2", maa.SelectScalarString(AdoActions.DataBaseTypeEnum.Odbc, PgString, "select max(n) from adoaction_n"));
                Assert.Equal(2L, maa.SelectScalarLong(AdoActions.DataBaseTypeEnum.Odbc, PgString, "select count(*) from adoaction_n"));
                // The average of 1 and 2 is 1.5.
                Assert.Equal(1.5, maa.SelectScalarDouble(AdoActions.DataBaseTypeEnum.Odbc, PgString, "select avg(n)::float8 from adoaction_n"));
                // min(n) is 1, which is non-zero, so the result is true.
                Assert.True(maa.SelectScalarBool(AdoActions.DataBaseTypeEnum.Odbc, PgString, "select min(n) from adoaction_n"));
                Assert.Equal("1\n2\n", maa.SelectMultLineString(AdoActions.DataBaseTypeEnum.Odbc, PgString, "select n from adoaction_n order by n"));
                Assert.Equal("<TR><TD>1</TD></TR>", new AdoActions().SelectHtmlTable(AdoActions.DataBaseTypeEnum.Odbc, PgString, "select min(n) from adoaction_n", ""));
            }
        }

        [Fact]
        public void ANewInstanceUsesTheSharedConnectionStringWithItsDatabaseType()
        {
            using (WorkFolder wf = new WorkFolder())
            {
                // Connect with a type and string stores both in the shared Variables, and the next
                // bare instance uses them without settings of its own.
                Assert.Equal(0, new AdoActions().Connect(AdoActions.DataBaseTypeEnum.Odbc, PgString));
                AdoActions maa = new AdoActions();
                maa.SqlString = "select 'from postgres'";
                Assert.Equal("from postgres", maa.SelectScalarString());

                string strFile = MakePeople(wf);
                // Connecting with OleDb replaces both the shared type and the shared string, so
                // the same kind of bare query now runs on the file.
                Assert.Equal(0, new AdoActions().Connect(AdoActions.DataBaseTypeEnum.OleDb, WorkFolder.JetString(strFile)));
                maa = new AdoActions();
                maa.SqlString = "select count(*) from people";
                Assert.Equal(2L, maa.SelectScalarLong());
            }
        }

        [Fact]
        public void FailingOleDbExecuteNonQueryParamsSetsOnlyParamStringOutput()
        {
            using (WorkFolder wf = new WorkFolder())
            {
                AdoActions maa = Jet(MakePeople(wf), "select name from people where age = 31");
                // This select sets ScalarOutputString to ann.
                Assert.Equal("ann", maa.SelectScalarString());
                maa.SqlString = "No_Such_Procedure";
                maa.DontLogErrorToDataBase = true;
                Assert.Equal("<Error>Command Error</Error>", maa.ExecuteNonQueryParams());
                Assert.Equal("<Error>Command Error</Error>", maa.ParamStringOutput);
                // Only ParamStringOutput takes the error; the earlier scalar output is untouched.
                Assert.Equal("ann", maa.ScalarOutputString);
            }
        }

        [Fact]
        public void SqlClientWithoutServerFailsOnEveryCallAndLogsLocally()
        {
            using (WorkFolder wf = new WorkFolder())
            {
                // The defaults from Constants give SqlClient to localhost, where no server
                // answers.
                AdoActions maa = new AdoActions();
                // Two seconds keeps each failing connect short.
                maa.ConnectTimeOut = 2;
                maa.SqlString = "select 1";
                Assert.Equal(AdoActions.DataBaseTypeEnum.SqlClient, maa.DataBaseType);
                Assert.Equal(-1, maa.Connect());
                Assert.NotEqual("", maa.ErrorMessage);
                Assert.Null(maa.SelectDataView());
                // Each call fails with its own marker: null, -999999, and then the Connect Error
                // string.
                Assert.Equal(-999999L, maa.SelectScalarLong());
                Assert.Equal("<Error>Connect Error</Error>", maa.ExecuteNonQuery());
                // The errors were written to the log file that wf.Log reads, whose entries contain
                // Message-.
                Assert.Contains("Message-", wf.Log());
                // After all these failures, the error-trap stack count is back to 0.
                Assert.Equal(0, Variables.ErrTrapStackCount);
            }
        }
    }
}
