// Stand-in for System.Data.SqlServerCe (SQL Server Compact), which no package registry serves.
// It holds only the members that the program calls and hands the work to Mono's
// Mono.Data.Sqlite over SQLite (Debian's libsqlite3): the database named by "Data Source" is an
// SQLite file, made by the installer from the shipped schema; this file makes no tables.
// It keeps what the program relies on from SQL Server Compact:
// - "@name" parameters;
// - a reader holds no statement and no lock: its rows are read when the command runs, so the
//   command may run again or change its text, and another connection may write, while it is open;
// - INFORMATION_SCHEMA.COLUMNS lists the columns of the database's tables;
// - numbers given as quoted strings are stored as numbers in numeric columns (SQLite's column
//   affinity);
// - backslashes in the Data Source are directory separators, and a missing file is an error.
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection : IDisposable
    {
        internal readonly SqliteConnection mConnection;

        public SqlCeConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            string file = ((string)builder["Data Source"]).Replace('\\', Path.DirectorySeparatorChar);
            // Enlist=False: after a failed call Mono's WCF client leaves an ambient
            // System.Transactions transaction behind; a connection enlisted in it never commits.
            mConnection = new SqliteConnection("Data Source=" + file + ";FailIfMissing=True;Enlist=False");
        }

        public ConnectionState State
        {
            get { return mConnection.State; }
        }

        public void Open()
        {
            mConnection.Open();
            using (SqliteCommand command = mConnection.CreateCommand())
            {
                command.CommandText = "ATTACH DATABASE ':memory:' AS INFORMATION_SCHEMA; "
                    + "CREATE TABLE INFORMATION_SCHEMA.COLUMNS AS SELECT t.name AS TABLE_NAME, c.name AS COLUMN_NAME, "
                    + "c.cid + 1 AS ORDINAL_POSITION, c.type AS DATA_TYPE "
                    + "FROM main.sqlite_master t, pragma_table_info(t.name) c WHERE t.type = 'table'";
                command.ExecuteNonQuery();
            }
        }

        public void Close()
        {
            mConnection.Close();
        }

        public SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand { Connection = this };
        }

        public void Dispose()
        {
            mConnection.Dispose();
        }
    }

    public class SqlCeCommand : IDisposable
    {
        public SqlCeConnection Connection { get; set; }

        public string CommandText { get; set; }

        public SqlCeParameterCollection Parameters { get; } = new SqlCeParameterCollection();

        public SqlCeDataReader ExecuteReader()
        {
            using (SqliteCommand command = CreateSqliteCommand())
            using (SqliteDataReader reader = command.ExecuteReader())
            {
                return new SqlCeDataReader(reader);
            }
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = CreateSqliteCommand())
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The first column of the first row, or null when there is no row.
        /// </summary>
        public object ExecuteScalar()
        {
            using (SqliteCommand command = CreateSqliteCommand())
            {
                return command.ExecuteScalar();
            }
        }

        public void Dispose()
        {
        }

        private SqliteCommand CreateSqliteCommand()
        {
            SqliteCommand command = Connection.mConnection.CreateCommand();
            command.CommandText = CommandText;
            foreach (SqlCeParameter parameter in Parameters.mParameters)
            {
                command.Parameters.AddWithValue(parameter.ParameterName, parameter.Value ?? DBNull.Value);
            }
            return command;
        }
    }

    public class SqlCeParameterCollection
    {
        internal readonly List<SqlCeParameter> mParameters = new List<SqlCeParameter>();

        public SqlCeParameter Add(SqlCeParameter parameter)
        {
            mParameters.Add(parameter);
            return parameter;
        }

        public SqlCeParameter AddWithValue(string parameterName, object value)
        {
            return Add(new SqlCeParameter(parameterName, SqlDbType.Variant, 0) { Value = value });
        }

        public void Clear()
        {
            mParameters.Clear();
        }
    }

    public class SqlCeParameter
    {
        /// <summary>
        /// SQLite types each value by itself, so the type and size are not used.
        /// </summary>
        public SqlCeParameter(string parameterName, SqlDbType dbType, int size)
        {
            ParameterName = parameterName;
        }

        public string ParameterName { get; }

        public object Value { get; set; }
    }

    /// <summary>
    /// The rows of one run of a command, read in full when the command runs.
    /// </summary>
    public class SqlCeDataReader : IDisposable
    {
        private readonly string[] mNames;
        private readonly List<object[]> mRows = new List<object[]>();
        private int mRow = -1;

        internal SqlCeDataReader(SqliteDataReader reader)
        {
            mNames = new string[reader.FieldCount];
            for (int i = 0; i < mNames.Length; i++)
            {
                mNames[i] = reader.GetName(i);
            }
            while (reader.Read())
            {
                object[] row = new object[mNames.Length];
                reader.GetValues(row);
                mRows.Add(row);
            }
        }

        public int FieldCount
        {
            get { return mNames.Length; }
        }

        public bool IsClosed { get; private set; }

        public bool Read()
        {
            if (mRow < mRows.Count)
            {
                mRow++;
            }
            return mRow < mRows.Count;
        }

        public string GetName(int i)
        {
            return mNames[i];
        }

        public int GetOrdinal(string name)
        {
            int i = Array.FindIndex(mNames, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
            if (i < 0)
            {
                throw new IndexOutOfRangeException(name);
            }
            return i;
        }

        public object GetValue(int i)
        {
            return mRows[mRow][i];
        }

        public string GetString(int i)
        {
            return (string)GetValue(i);
        }

        public double GetDouble(int i)
        {
            return Convert.ToDouble(GetValue(i), CultureInfo.InvariantCulture);
        }

        public int GetInt32(int i)
        {
            return Convert.ToInt32(GetValue(i), CultureInfo.InvariantCulture);
        }

        public void Close()
        {
            IsClosed = true;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
