using System;
using System.IO;
using Zenrolor.Basic;
using Zenrolor.Codd.Session;

namespace Zenrolor.Action.Compressor.Tests
{
    /// <summary>
    /// A fresh database file from the plug-in's schema, with all three connections pointed at it.
    /// </summary>
    public static class TestDatabase
    {
        public static void Create()
        {
            string path = Path.Combine(Path.GetTempPath(), "compressor-" + Guid.NewGuid().ToString("N") + ".db");
            foreach (DataSourceFactory.MCDbType type in Enum.GetValues(typeof(DataSourceFactory.MCDbType)))
                DataSourceFactory.Instance.ConnectionStrings[type] = "Data Source=" + path;
            Execute(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "schema.sql")));
        }

        public static void Execute(string sql)
        {
            DbHelper helper = DataSourceFactory.Instance.GetDbHelper(DataSourceFactory.MCDbType.MainDb);
            helper.CommandText = sql;
            helper.ExecuteNonQuery();
        }
    }
}
