// Replaces the maker's framework library (Solrenix.HarpClasses): only the members this program calls.
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using MySqlConnector;

namespace Solrenix.HarpClasses
{
    public enum SystemTypes
    {
        AccountingDefault,
        AccountingSpecial
    }

    /// <summary>
    /// The open school: its status row and what the start-up checks set on it.
    /// </summary>
    public class SchoolContext
    {
        public int SchoolCode;
        public int TimeYear;
        public int TimeDore;
        public string VersionNumber;
        public int SendToServerDate;
        public int RemindedDayForSendToServer;
        public int RemindedDayForNewVersion;
        public SystemTypes SystemType;
    }

    public static class HarpMethods
    {
        /// <summary>The open school's context, or null.</summary>
        public static SchoolContext ApplicationContext;

        /// <summary>The running program's version in dotted digits.</summary>
        public static string Version = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version.ToString();

        private static MySqlConnection Open()
        {
            var connection = new MySqlConnection(ConfigurationManager.ConnectionStrings["Tosifi"].ConnectionString);
            connection.Open();
            return connection;
        }

        /// <summary>The column names of a table, read from the database.</summary>
        public static List<string> GetDataTableFields(string table)
        {
            var fields = new List<string>();
            using (var connection = Open())
            using (var command = new MySqlCommand("select column_name from information_schema.columns where table_schema = database() and table_name = @table", connection))
            {
                command.Parameters.AddWithValue("@table", table);
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                        fields.Add(reader.GetString(0));
            }
            return fields;
        }

        /// <summary>Runs a statement on the database.</summary>
        public static void ExecuteScript(string sql)
        {
            using (var connection = Open())
            using (var command = new MySqlCommand(sql, connection))
                command.ExecuteNonQuery();
        }
    }
}
