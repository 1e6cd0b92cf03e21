// Stand-in for the host's basic library (Zenrolor.Basic): the data source factory on the host's
// connection settings, the message texts, and the typed reading of a data row.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using Zenrolor.Codd.Session;

namespace Zenrolor.Basic
{
    public class DataSourceFactory
    {
        public enum MCDbType
        {
            MainDb,
            TocContextFactory,
            Compressor
        }

        private static readonly DataSourceFactory _instance = new DataSourceFactory();

        public static DataSourceFactory Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// The connection string of each database type, read from the connection strings of the
        /// host's settings under the type's name.
        /// </summary>
        public Dictionary<MCDbType, string> ConnectionStrings { get; private set; }

        private DataSourceFactory()
        {
            ConnectionStrings = new Dictionary<MCDbType, string>();
            foreach (MCDbType type in Enum.GetValues(typeof(MCDbType)))
            {
                ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings[type.ToString()];
                if (setting != null)
                    ConnectionStrings[type] = setting.ConnectionString;
            }
        }

        /// <summary>
        /// A helper on that type's connection, or null when the settings name none.
        /// </summary>
        public DbHelper GetDbHelper(MCDbType type)
        {
            string connectionString;
            if (!ConnectionStrings.TryGetValue(type, out connectionString) || string.IsNullOrEmpty(connectionString))
                return null;
            return new DbHelper(connectionString);
        }
    }

    public static class LanguageHelper
    {
        public static string Caption = "提示";

        public static string WarnCaption = "警告";

        public static string ErrorCaption = "错误";

        public static string DataBaseConnectError = "数据库连接失败，请检查数据库配置!";
    }

    public static class DataProcessor
    {
        /// <summary>
        /// The column's value converted to T; the default where the column is missing or DBNull.
        /// </summary>
        public static T RowValue<T>(DataRow row, string column, T defaultValue)
        {
            if (row == null || !row.Table.Columns.Contains(column) || row.IsNull(column))
                return defaultValue;
            return (T)Convert.ChangeType(row[column], typeof(T));
        }
    }
}
