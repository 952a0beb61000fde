/*
 * Wraps a SQLite database file in the "database" folder under Utilities.CurrentDirectory().
 * Callers open a connection, pass it with raw SQL to the query helpers, and close it with
 * CloseConnection. Each helper runs a new command on the given connection. On any exception it
 * closes that connection before rethrowing, so the caller cannot reuse it after a failure.
 */
using System;
using System.Data.SQLite;
using System.Data;
using System.IO;

namespace SyncDesk
{
    public class DBConnection
    {
        public static string CONNECTION_STRING = "Data Source = " + Path.Combine(Utilities.CurrentDirectory(), "database", "Syncdesk");

        /// <summary>
        /// The caller owns the returned, already opened connection and should release it through
        /// CloseConnection.
        /// </summary>
        public static SQLiteConnection GetOpenConnection() {
            SQLiteConnection conn = new SQLiteConnection(CONNECTION_STRING);
            conn.Open();
            return conn;
        }

        public static void CloseConnection(SQLiteConnection conn) {
            if (conn != null)
                conn.Close();
        }

        /// <summary>
        /// Reads every result row into a new DataTable, then closes the reader so the same
        /// connection can run later commands.
        /// </summary>
        public static DataTable GetDataTable(SQLiteConnection conn, string sql) {
            DataTable table = new DataTable();
            try {                
                SQLiteCommand cmd = new SQLiteCommand(conn);
                cmd.CommandText = sql;
                SQLiteDataReader dReader = cmd.ExecuteReader();
                table.Load(dReader);
                dReader.Close();            
            }
            catch (Exception e) {
                if (conn != null)
                    conn.Close();
                throw e;
            }
            return table;
        }

        public static int ExecuteNonQuery(SQLiteConnection conn, string sql) {
            int affRowsCount = 0;
            try {
                SQLiteCommand cmd = new SQLiteCommand(conn);
                cmd.CommandText = sql;
                affRowsCount = cmd.ExecuteNonQuery();              
            }
            catch (Exception e) {
                if (conn != null)
                    conn.Close();
                throw e;
            }
            return affRowsCount;
        }

        public static string ExecuteScalar(SQLiteConnection conn, string sql) {
            object obj = null;
            try {
                SQLiteCommand cmd = new SQLiteCommand(conn);
                cmd.CommandText = sql;
                obj = cmd.ExecuteScalar();
            } catch (Exception e) {
                if (conn != null)
                    conn.Close();
                throw e;
            }
            // A null result, as from a query returning no rows, becomes an empty string; any other
            // value is returned through ToString.
            return obj!=null?obj.ToString():"";
        }
    }
}
