// Stand-in for the framework that the Training component runs on: a unit of work on a SQLite
// database, and the administration user that components refer to.
using System;

using Microsoft.Data.Sqlite;

namespace BrariVan.Core.DataAccess
{
    /// <summary>
    /// One unit of work: one connection and one transaction that the DAOs' commands run in.
    /// </summary>
    public class DBSession : IDisposable
    {
        /// <summary>
        /// Opens a session on the database of a connection string and begins its transaction.
        /// </summary>
        public DBSession(String connectionString)
        {
            _connection = new SqliteConnection(connectionString);
            _connection.Open();
            _transaction = _connection.BeginTransaction();
        }

        /// <summary>
        /// Creates a command that runs inside the session's transaction, with its parameters bound as @p0, @p1 and so on.
        /// </summary>
        public SqliteCommand CreateCommand(String sql, params Object[] parameters)
        {
            SqliteCommand command = _connection.CreateCommand();
            command.Transaction = _transaction;
            command.CommandText = sql;
            for (int i = 0; i < parameters.Length; i++)
            {
                command.Parameters.AddWithValue("@p" + i, parameters[i]);
            }
            return command;
        }

        /// <summary>
        /// Commits the work done so far; later commands run in a new transaction.
        /// </summary>
        public void Commit()
        {
            _transaction.Commit();
            _transaction.Dispose();
            _transaction = _connection.BeginTransaction();
        }

        /// <summary>
        /// Rolls back what was not committed and closes the connection.
        /// </summary>
        public void Dispose()
        {
            _transaction.Dispose();
            _connection.Dispose();
        }

        private readonly SqliteConnection _connection;
        private SqliteTransaction _transaction;
    }
}

namespace BrariVan.Core.BOM.Administration
{
    /// <summary>
    /// A user of the system.
    /// </summary>
    public class User
    {
        /// <summary>
        /// The user's ID.
        /// </summary>
        public int Id { get; set; }
    }
}
