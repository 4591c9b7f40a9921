// Stand-in for the Finisar.SQLite data provider, which no package registry serves: its
// SQLiteConnection and SQLiteCommand hand on to Mono's Mono.Data.Sqlite (over libsqlite3).
using System.Data;
using Mono.Data.Sqlite;

namespace Finisar.SQLite
{
    public class SQLiteConnection : IDbConnection
    {
        internal SqliteConnection inner;

        public SQLiteConnection(string _connectionString)
        {
            inner = new SqliteConnection(_connectionString);
        }

        public string ConnectionString { get => inner.ConnectionString; set => inner.ConnectionString = value; }
        public int ConnectionTimeout => inner.ConnectionTimeout;
        public string Database => inner.Database;
        public ConnectionState State => inner.State;
        public IDbTransaction BeginTransaction() => inner.BeginTransaction();
        public IDbTransaction BeginTransaction(IsolationLevel _il) => inner.BeginTransaction(_il);
        public void ChangeDatabase(string _databaseName) => inner.ChangeDatabase(_databaseName);
        public void Close() => inner.Close();
        public IDbCommand CreateCommand() => new SQLiteCommand("", this);
        public void Open() => inner.Open();
        public void Dispose() => inner.Dispose();
    }

    public class SQLiteCommand : IDbCommand
    {
        private SqliteCommand inner;

        public SQLiteCommand(string _commandText, SQLiteConnection _connection)
        {
            inner = new SqliteCommand(_commandText, _connection.inner);
        }

        public string CommandText { get => inner.CommandText; set => inner.CommandText = value; }
        public int CommandTimeout { get => inner.CommandTimeout; set => inner.CommandTimeout = value; }
        public CommandType CommandType { get => inner.CommandType; set => inner.CommandType = value; }
        /// <summary>
        /// The getter returns the Mono connection underneath, not the SQLiteConnection the command
        /// was built with as the Finisar class does, and the setter accepts only an
        /// SQLiteConnection.
        /// </summary>
        public IDbConnection Connection { get => inner.Connection; set => inner.Connection = ((SQLiteConnection)value).inner; }
        public IDataParameterCollection Parameters => inner.Parameters;
        public IDbTransaction Transaction { get => inner.Transaction; set => inner.Transaction = (SqliteTransaction)value; }
        public UpdateRowSource UpdatedRowSource { get => inner.UpdatedRowSource; set => inner.UpdatedRowSource = value; }
        public void Cancel() => inner.Cancel();
        public IDbDataParameter CreateParameter() => inner.CreateParameter();
        public int ExecuteNonQuery() => inner.ExecuteNonQuery();
        public IDataReader ExecuteReader() => inner.ExecuteReader();
        public IDataReader ExecuteReader(CommandBehavior _behavior) => inner.ExecuteReader(_behavior);
        public object ExecuteScalar() => inner.ExecuteScalar();
        public void Prepare() => inner.Prepare();
        public void Dispose() => inner.Dispose();
    }
}
