// Stand-in for the host's data layer (Zenrolor.Codd.Session): runs the plug-in's T-SQL on a
// SQLite file. Only what SQLite lacks is rewritten: "top N" becomes a trailing "LIMIT N", and the
// "dbo." prefix is dropped.
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Zenrolor.Codd.Session
{
    public class DbHelper
    {
        private readonly string _connectionString;
        private readonly List<KeyValuePair<string, object>> _parameters = new List<KeyValuePair<string, object>>();

        public DbHelper(string connectionString)
        {
            _connectionString = connectionString;
            CommandType = CommandType.Text;
        }

        public CommandType CommandType { get; set; }

        public string CommandText { get; set; }

        public void ClearParameter()
        {
            _parameters.Clear();
        }

        /// <summary>
        /// A null value is sent as DBNull.
        /// </summary>
        public void AddParameter(string name, object value)
        {
            _parameters.Add(new KeyValuePair<string, object>(name, value ?? DBNull.Value));
        }

        public DataTable ToDataTable()
        {
            return Execute(command =>
            {
                DataTable table = new DataTable();
                new SqliteDataAdapter(command).Fill(table);
                return table;
            });
        }

        /// <summary>
        /// The first column of the first row; null when no row.
        /// </summary>
        public object ToScalar()
        {
            return Execute(command => command.ExecuteScalar());
        }

        public int ExecuteNonQuery()
        {
            return Execute(command => command.ExecuteNonQuery());
        }

        private T Execute<T>(Func<SqliteCommand, T> run)
        {
            using (SqliteConnection connection = new SqliteConnection(_connectionString))
            {
                connection.Open();
                using (SqliteCommand command = connection.CreateCommand())
                {
                    command.CommandText = ToSqlite(CommandText);
                    command.CommandType = CommandType;
                    foreach (KeyValuePair<string, object> parameter in _parameters)
                        command.Parameters.Add(new SqliteParameter(parameter.Key, parameter.Value));
                    return run(command);
                }
            }
        }

        private static string ToSqlite(string sql)
        {
            sql = Regex.Replace(sql ?? string.Empty, @"\bdbo\.", string.Empty, RegexOptions.IgnoreCase);
            Match top = Regex.Match(sql, @"\btop\s+(\d+)\s+", RegexOptions.IgnoreCase);
            if (top.Success)
                sql = sql.Remove(top.Index, top.Length) + " LIMIT " + top.Groups[1].Value;
            return sql;
        }
    }
}
