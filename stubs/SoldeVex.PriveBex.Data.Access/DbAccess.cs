// Stand-in for the maker's data-access library: runs TMToPY's procedure calls on PostgreSQL
// through Npgsql.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Npgsql;

namespace SoldeVex.PriveBex.Data.Access
{
    /// <summary>
    /// A parameter of a query. TMToPY passes only empty arrays of it.
    /// </summary>
    public class DbParameter
    {
    }

    /// <summary>
    /// Runs queries against one database. It keeps the settings and opens a connection per query.
    /// </summary>
    public class DbAccess
    {
        private readonly string server;
        private readonly string database;
        private readonly string user;
        private readonly string password;

        /// <summary>
        /// Keeps the settings and opens nothing. Only databaseType "PostgreSQL" is served.
        /// </summary>
        public DbAccess(string databaseType, string server, string database, string user, string password)
        {
            if (databaseType != "PostgreSQL")
            {
                throw new NotSupportedException("Database type '" + databaseType + "' is not supported; use PostgreSQL.");
            }

            this.server = server;
            this.database = database;
            this.user = user;
            this.password = password;
        }

        /// <summary>
        /// Runs query and returns one dictionary a row, column name to value, a NULL kept as
        /// DBNull.Value. A SQL Server call "EXECUTE NAME 'a' ,'b'" runs as the set-returning
        /// function "SELECT * FROM NAME('a' ,'b')", its values as they were quoted. Errors
        /// propagate.
        /// </summary>
        public List<Dictionary<string, object>> ExecuteToDictionary(DbParameter[] parameters, ref DbParameter[] outParameters, string query, ref string messageHeader)
        {
            string statement = Regex.Replace(query, @"^\s*EXECUTE\s+(\w+)\s*(.*?)\s*$", "SELECT * FROM $1($2)", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            NpgsqlConnectionStringBuilder connectionString = new NpgsqlConnectionStringBuilder();
            connectionString.Host = server;
            connectionString.Database = database;
            connectionString.Username = user;
            connectionString.Password = password;

            List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
            using (NpgsqlConnection connection = new NpgsqlConnection(connectionString.ConnectionString))
            {
                connection.Open();
                using (NpgsqlCommand command = new NpgsqlCommand(statement, connection))
                using (NpgsqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        Dictionary<string, object> row = new Dictionary<string, object>();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            row[reader.GetName(i)] = reader.GetValue(i);
                        }
                        rows.Add(row);
                    }
                }
            }

            return rows;
        }
    }
}
