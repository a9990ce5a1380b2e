/*
 * Parses and formats dates with the invariant culture and runs parameterized SQL. GetDataTable
 * opens a new connection for each call, fills a DataTable and disposes the connection before it
 * returns, so callers get rows that stay readable with no connection open.
 */
using System;
using System.Configuration;
using System.Data;
using System.Globalization;
using Npgsql;

namespace Cylaza.Sysatro.CAS.Core
{
    public class ClassDbFunctions
    {
        public bool ConvertToDate(string text, ref DateTime date, string format)
        {
            // On text that does not match the format exactly, this returns false and sets date to
            // DateTime.MinValue; for example, "2026-12-14" fails with "dd/MM/yyyy".
            return DateTime.TryParseExact(text, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
        }

        public string GetDateString(DateTime date, string format)
        {
            return date.ToString(format, CultureInfo.InvariantCulture);
        }

        // Runs a query on the hospital database (connection string "EMR" in Web.config) and returns its rows.
        internal static DataTable GetDataTable(string sql, params NpgsqlParameter[] parameters)
        {
            var table = new DataTable();
            using (var connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["EMR"].ConnectionString))
            using (var adapter = new NpgsqlDataAdapter(sql, connection))
            {
                // Each parameter binds by its name to the matching @ placeholder in sql, and Fill
                // opens and closes the connection itself.
                adapter.SelectCommand.Parameters.AddRange(parameters);
                adapter.Fill(table);
            }
            return table;
        }
    }
}
