/*
 * Runs one SQL command and answers it in one of three forms: ExecuteScalar gives the first column
 * of the first row, ExecuteNonQuery the count of rows changed, and ExecuteDataSet a DataSet with
 * one table per result set. Each form has two overloads. The one taking a connection string hands
 * a lambda to OnConnection, which opens a new connection, calls the connection overload on it and
 * disposes it. The connection overload builds the command through CreateCommand and disposes only
 * the command, so for ExecuteScalar and ExecuteNonQuery the connection passed in must already be
 * open.
 */
using System;
using System.Data;
using System.Data.SQLite;

namespace JSON.GTA.Ali.SQLiteDAL
{
    /// <summary>
    /// Runs SQL on SQLite, either on a connection string, with a connection of its own that it
    /// closes, or on an open connection, which it leaves open and so inside its transaction.
    /// </summary>
    public static class SqliteHelper
    {
        public static object ExecuteScalar(string connectionString, CommandType commandType, string commandText, params SQLiteParameter[] commandParameters)
        {
            return OnConnection(connectionString, connection => ExecuteScalar(connection, commandType, commandText, commandParameters));
        }

        public static object ExecuteScalar(SQLiteConnection connection, CommandType commandType, string commandText, params SQLiteParameter[] commandParameters)
        {
            using (SQLiteCommand command = CreateCommand(connection, commandType, commandText, commandParameters))
            {
                return command.ExecuteScalar();
            }
        }

        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, params SQLiteParameter[] commandParameters)
        {
            return OnConnection(connectionString, connection => ExecuteNonQuery(connection, commandType, commandText, commandParameters));
        }

        public static int ExecuteNonQuery(SQLiteConnection connection, CommandType commandType, string commandText, params SQLiteParameter[] commandParameters)
        {
            using (SQLiteCommand command = CreateCommand(connection, commandType, commandText, commandParameters))
            {
                return command.ExecuteNonQuery();
            }
        }

        public static DataSet ExecuteDataSet(string connectionString, CommandType commandType, string commandText, params SQLiteParameter[] commandParameters)
        {
            return OnConnection(connectionString, connection => ExecuteDataSet(connection, commandType, commandText, commandParameters));
        }

        public static DataSet ExecuteDataSet(SQLiteConnection connection, CommandType commandType, string commandText, params SQLiteParameter[] commandParameters)
        {
            using (SQLiteCommand command = CreateCommand(connection, commandType, commandText, commandParameters))
            using (var adapter = new SQLiteDataAdapter(command))
            {
                var dataSet = new DataSet();
                // Fill opens and closes the connection itself when it finds it closed, and leaves
                // an open one open.
                adapter.Fill(dataSet);
                return dataSet;
            }
        }

        private static T OnConnection<T>(string connectionString, Func<SQLiteConnection, T> run)
        {
            using (var connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                // The connection is disposed when run returns or throws; the results have been
                // read by then, so a DataSet stays usable after the connection is gone.
                return run(connection);
            }
        }

        private static SQLiteCommand CreateCommand(SQLiteConnection connection, CommandType commandType, string commandText, SQLiteParameter[] commandParameters)
        {
            var command = new SQLiteCommand(commandText, connection) { CommandType = commandType };
            // Passing null for the params array adds no parameters, and so does passing none,
            // which gives an empty array.
            if (commandParameters != null)
            {
                command.Parameters.AddRange(commandParameters);
            }
            return command;
        }
    }
}
