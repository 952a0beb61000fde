/*
 * Reads and writes the Computer table of a SQLite database through two private helpers:
 * GetDataTable for queries and ExecuteNonQuery for changes. Each helper takes a connection from
 * DBConnection and hands it back after the command. Caller values reach the SQL only as
 * parameters; the fixed RECOGNIZED and UNRECOGNIZED conditions are joined into the list queries as
 * text. Result rows become Computer objects in ConvertDataTableToComputerList, which reads columns
 * through the name constants. A row counts as recognized once its MacAddress is neither NULL nor
 * empty, which RegisterComputer or CompleteComputerRegistration can set.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SQLite;
using System.Net.NetworkInformation;
using SyncDesk.Entities;

namespace SyncDesk.DataAccess
{
    /// <summary>
    /// Data access for the Computer table. A computer with a MAC address is registered and
    /// recognized; one without is registered elsewhere and waits for its own computer to complete
    /// the registration. Every public method opens its own connection and closes it before
    /// returning.
    /// </summary>
    public class DAOComputer
    {
        /// <summary>
        /// These must match the Computer table's column names, because rows from SELECT * and
        /// SELECT ComputerId are indexed by them.
        /// </summary>
        public const string COMPUTER_ID = "ComputerId";
        public const string COMPUTER_NAME = "ComputerName";
        public const string PASSWORD = "Password";
        public const string MAC_ADDRESS = "MacAddress";

        /// <summary>
        /// IFNULL turns NULL into '', so NULL and empty MacAddress fall together; the two
        /// conditions are complements, so each row lands in exactly one of the two lists.
        /// </summary>
        private const string RECOGNIZED = "IFNULL(MacAddress, '') <> ''";
        private const string UNRECOGNIZED = "IFNULL(MacAddress, '') = ''";

        public bool ComputerNameExists(string name)
        {
            // An id of -1 makes the ComputerId <> test exclude no row, provided no computer has id
            // -1, so this is true when any computer already has the name, case aside.
            return IsValidRename(name, -1) == false;
        }

        /// <summary>
        /// True when no other computer has the name; case is ignored, as for task names.
        /// </summary>
        public bool IsValidRename(string name, int computerId)
        {
            // Leaving out the computer's own row lets it keep its name or change only its case:
            // renaming id 3 from "Office" to "office" finds only row 3, which is excluded, so the
            // rename is valid. SQLite's built-in lower folds ASCII letters only.
            DataTable table = GetDataTable("SELECT ComputerId FROM Computer WHERE lower(ComputerName) = lower(@name) AND ComputerId <> @computerId",
                new SQLiteParameter("@name", name), new SQLiteParameter("@computerId", computerId));
            return table.Rows.Count == 0;
        }

        public void RegisterComputer(string name, string password, string macAddress)
        {
            // The name is not checked here; IsValidRename and ComputerNameExists are the checks
            // this class offers. An empty or null macAddress stores a row that lists as
            // unrecognized.
            ExecuteNonQuery("INSERT INTO Computer(ComputerName, Password, MacAddress) VALUES(@name, @password, @macAddress)",
                new SQLiteParameter("@name", name), new SQLiteParameter("@password", password),
                new SQLiteParameter("@macAddress", macAddress));
        }

        public void RenameComputer(int computerId, string name)
        {
            // An unknown id changes no row and raises no error, since ExecuteNonQuery discards the
            // affected-row count.
            ExecuteNonQuery("UPDATE Computer SET ComputerName = @name WHERE ComputerId = @computerId",
                new SQLiteParameter("@name", name), new SQLiteParameter("@computerId", computerId));
        }

        public void RemoveComputer(int computerId)
        {
            // This statement touches only the Computer table, not the ComputerTask rows that refer
            // to the id.
            ExecuteNonQuery("DELETE FROM Computer WHERE ComputerId = @computerId",
                new SQLiteParameter("@computerId", computerId));
        }

        public bool CheckSetPassword(int computerId)
        {
            // NULL and empty passwords both count as not set.
            DataTable table = GetDataTable("SELECT ComputerId FROM Computer WHERE ComputerId = @computerId AND IFNULL(Password, '') <> ''",
                new SQLiteParameter("@computerId", computerId));
            return table.Rows.Count > 0;
        }

        /// <summary>
        /// The password is compared as given, so the caller passes the hash that was stored.
        /// </summary>
        public bool IsCorrectPassword(int computerId, string password)
        {
            // A NULL stored Password never matches, because = with NULL is not true in SQL; an
            // empty stored password matches only an empty argument.
            DataTable table = GetDataTable("SELECT ComputerId FROM Computer WHERE ComputerId = @computerId AND Password = @password",
                new SQLiteParameter("@computerId", computerId), new SQLiteParameter("@password", password));
            return table.Rows.Count > 0;
        }

        public void CompleteComputerRegistration(int computerId, string macAddress)
        {
            // Any MAC address already on the row is overwritten.
            ExecuteNonQuery("UPDATE Computer SET MacAddress = @macAddress WHERE ComputerId = @computerId",
                new SQLiteParameter("@macAddress", macAddress), new SQLiteParameter("@computerId", computerId));
        }

        public ArrayList GetUnrecognizedComputerList()
        {
            return ConvertDataTableToComputerList(GetDataTable("SELECT * FROM Computer WHERE " + UNRECOGNIZED + " ORDER BY ComputerName"));
        }

        public ArrayList GetRegisteredComputerList()
        {
            return ConvertDataTableToComputerList(GetDataTable("SELECT * FROM Computer WHERE " + RECOGNIZED + " ORDER BY ComputerName"));
        }

        public ArrayList GetAllComputers()
        {
            return ConvertDataTableToComputerList(GetDataTable("SELECT * FROM Computer ORDER BY ComputerName"));
        }

        public ArrayList GetComputersByTaskId(int taskId)
        {
            // The join returns one entry per matching ComputerTask row, ordered by id rather than
            // by name.
            return ConvertDataTableToComputerList(GetDataTable(
                "SELECT c.* FROM Computer c, ComputerTask ct WHERE c.ComputerId = ct.ComputerId AND ct.TaskId = @taskId ORDER BY c.ComputerId",
                new SQLiteParameter("@taskId", taskId)));
        }

        public bool IsComputerRegistered(string macAddress)
        {
            return GetComputerIdByMacAddress(macAddress) != -1;
        }

        /// <summary>
        /// Gives -1 when no computer has the MAC address.
        /// </summary>
        public int GetComputerIdByMacAddress(string macAddress)
        {
            DataTable table = GetDataTable("SELECT ComputerId FROM Computer WHERE MacAddress = @macAddress",
                new SQLiteParameter("@macAddress", macAddress));
            // With several rows sharing the address, the first row returned is used, and no ORDER
            // BY fixes which one that is; ToString before int.Parse accepts whatever integer type
            // the provider returns.
            return table.Rows.Count > 0 ? int.Parse(table.Rows[0][COMPUTER_ID].ToString()) : -1;
        }

        /// <summary>
        /// The MAC address of the first working network interface that is not the loopback, or an
        /// empty string when there is none.
        /// </summary>
        public static string RetrieveComputerMacAddress()
        {
            // Interfaces are visited in the order the system reports them, so the result can
            // change as adapters go up or down. Interfaces that are down are passed over.
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.OperationalStatus == OperationalStatus.Up &&
                    nic.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                {
                    // PhysicalAddress.ToString gives the hex digits without separators; interfaces
                    // with no hardware address give an empty string and are skipped.
                    string macAddress = nic.GetPhysicalAddress().ToString();
                    if (!string.IsNullOrEmpty(macAddress))
                        return macAddress;
                }
            }
            // Under the RECOGNIZED rule an empty string counts as no address.
            return "";
        }

        private DataTable GetDataTable(string sql, params SQLiteParameter[] parameters)
        {
            SQLiteConnection conn = DBConnection.GetOpenConnection();
            SQLiteDataAdapter adapt = new SQLiteDataAdapter(sql, conn);
            adapt.SelectCommand.Parameters.AddRange(parameters);
            DataTable table = new DataTable();
            // Fill runs the SelectCommand and creates one column per selected column, named as in
            // the SELECT.
            adapt.Fill(table);
            DBConnection.CloseConnection(conn);
            return table;
        }

        private void ExecuteNonQuery(string sql, params SQLiteParameter[] parameters)
        {
            SQLiteConnection conn = DBConnection.GetOpenConnection();
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.Parameters.AddRange(parameters);
            cmd.ExecuteNonQuery();
            DBConnection.CloseConnection(conn);
        }

        private ArrayList ConvertDataTableToComputerList(DataTable table)
        {
            ArrayList computers = new ArrayList();
            foreach (DataRow row in table.Rows)
            {
                // DBNull.ToString gives an empty string, so a NULL password or MAC reaches
                // Computer as "".
                computers.Add(new Computer(int.Parse(row[COMPUTER_ID].ToString()),
                    row[COMPUTER_NAME].ToString(), row[PASSWORD].ToString(), row[MAC_ADDRESS].ToString()));
            }
            return computers;
        }
    }
}
