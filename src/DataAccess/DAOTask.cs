/*
 * Stores and reads sync tasks in SQLite: a Task table of ids and names, and a ComputerTask table
 * that links a task to a computer with a folder path and a per-computer priority. Each public
 * method opens its own connection through DBConnection, runs its statements and closes that
 * connection before returning. RemoveTask and GetTaskDetails touch both tables over one
 * connection, and AddComputerTask first asks FindMaxPriority, which opens a separate connection.
 * Rows come back as TaskDetails and ComputerTask objects built by the private converters and
 * gathered in ArrayLists. Ids and priorities are formatted into the SQL text, while names, folder
 * paths and MAC addresses are bound as parameters.
 */
using System;
using System.Data.SQLite;
using System.Data;
using SyncDesk.Entities;
using System.Collections;

namespace SyncDesk.DataAccess
{
    public class DAOTask
    {
        /// <summary>
        /// Table and column names that string.Format puts into the queries below, so they have to
        /// match the database schema exactly; renaming one here changes every query that uses it.
        /// </summary>
        public const string TASK = "Task";
        public const string COMPUTER_TASK = "ComputerTask";
        public const string TASK_ID = "TaskId";
        public const string TASK_NAME = "TaskName";
        public const string FOLDER_PATH = "FolderPath";
        public const string PRIORITY = "Priority";
        public const string COMPUTER_ID = "ComputerId";

        /// <summary>
        /// Inserts a Task row holding only the name, then returns MAX(TaskId) read after the
        /// insert. That value is the new row's id only when the new row has the highest id; with
        /// rows 1, 2 and 5 present, the result is whatever id the insert produced, provided it is
        /// above 5. A null name is stored as an empty string.
        /// </summary>
        public int CreateTask(TaskDetails taskDetails)
        {
            string sql = "INSERT INTO {0}({1}) VALUES(@taskName)";
            sql = string.Format(sql, TASK, TASK_NAME);
            SQLiteConnection conn = DBConnection.GetOpenConnection();
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.Parameters.Add("@taskName", DbType.String).Value = taskDetails.TaskName ?? string.Empty;
            cmd.ExecuteNonQuery();
            //max id
            sql = "SELECT MAX({1}) FROM {0}";
            sql = string.Format(sql, TASK, TASK_ID);
            int maxId = int.Parse(DBConnection.ExecuteScalar(conn, sql));
            DBConnection.CloseConnection(conn);
            return maxId;
        }

        /// <summary>
        /// Puts the new link at the end of this computer's priority order and writes that priority
        /// back into the passed object. If the computer's links have priorities 1, 2 and 3, the new
        /// link gets 4; if FindMaxPriority falls back to 0, the new link gets 1.
        /// </summary>
        public void  AddComputerTask(ComputerTask computerTask)
        {
            int maxP = FindMaxPriority(computerTask.ComputerID);
            computerTask.Priority = maxP + 1;
            string sql = "INSERT INTO ComputerTask([TaskId], [ComputerId], [FolderPath], [Priority]) VALUES({0},{1},@folderPath,{2})";

            sql = string.Format(sql, computerTask.TaskID, computerTask.ComputerID,
                computerTask.Priority);
            SQLiteConnection conn = DBConnection.GetOpenConnection();
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.Parameters.Add("@folderPath", DbType.String).Value = computerTask.FolderPath ?? string.Empty;
            cmd.ExecuteNonQuery();
            DBConnection.CloseConnection(conn);
        }

        /// <summary>
        /// Deletes only the link between this task and this computer. The computer's other
        /// priorities are not renumbered, so removing priority 2 of 1, 2 and 3 leaves 1 and 3.
        /// </summary>
        public void RemoveComputerTask(ComputerTask computerTask)
        {
            string sql = "DELETE FROM {0} WHERE {1}={2} AND {3}={4}";
            sql = string.Format(sql, COMPUTER_TASK, TASK_ID, computerTask.TaskID,
                COMPUTER_ID, computerTask.ComputerID);
            SQLiteConnection conn = DBConnection.GetOpenConnection();
            DBConnection.ExecuteNonQuery(conn, sql);
            DBConnection.CloseConnection(conn);
        }

        /// <summary>
        /// Deletes the Task row first and then every ComputerTask row for that id, as two separate
        /// statements on the same connection. If the second delete throws, the Task row is already
        /// gone and the connection is not closed here.
        /// </summary>
        public void RemoveTask(int taskId)
        {
            //1. Remove task from task list
            SQLiteConnection conn = DBConnection.GetOpenConnection();
            string sql = "DELETE FROM {0} WHERE {1} = {2}";
            sql = string.Format(sql, TASK, TASK_ID, taskId);
            DBConnection.ExecuteNonQuery(conn, sql);

            //2. Remove task from ComputerTask table
            RemoveEntryFromComputerTask(taskId, conn);
            DBConnection.CloseConnection(conn);
        }

        /// <summary>
        /// Drops every link of one computer across all tasks; the Task rows stay, even for tasks
        /// that now have no computers.
        /// </summary>
        public void RemoveComputerFromTasks(int computerId)
        {
            SQLiteConnection conn = DBConnection.GetOpenConnection();
            string sql = "DELETE FROM ComputerTask WHERE [ComputerId] = {0}";
            sql = string.Format(sql, computerId);
            DBConnection.ExecuteNonQuery(conn, sql);
            DBConnection.CloseConnection(conn);
        }

        /// <summary>
        /// Only the name changes; the task's ComputerTask links and their folder paths are left as
        /// they are.
        /// </summary>
        public void ModifyTask(TaskDetails td)
        {
            SQLiteConnection conn = DBConnection.GetOpenConnection();
            string sql = "UPDATE Task SET [TaskName]=@taskName WHERE [TaskId] = {0}";
            sql = string.Format(sql, td.TaskID);
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.Parameters.Add("@taskName", DbType.String).Value = td.TaskName ?? string.Empty;
            cmd.ExecuteNonQuery();
            DBConnection.CloseConnection(conn);
        }

        /// <summary>
        /// Runs one UPDATE per list element over a shared connection. Each element must be a
        /// ComputerTask, or the foreach cast throws. Priorities are written exactly as given, with
        /// no check for duplicates or gaps.
        /// </summary>
        public void SetTaskPrioritiesByComputer(ArrayList computerTask)
        {
            SQLiteConnection conn = DBConnection.GetOpenConnection();
            foreach (ComputerTask ct in computerTask)
            {
                string sql = "UPDATE ComputerTask SET [Priority]={0} WHERE [TaskId] = {1} AND [ComputerId] = {2}";
                sql = string.Format(sql, ct.Priority, ct.TaskID, ct.ComputerID);
                DBConnection.ExecuteNonQuery(conn, sql);
               
            }
            DBConnection.CloseConnection(conn);
        }

        /// <summary>
        /// Returns null when no Task row has this id. Otherwise the result's ComputerTasks holds
        /// every link for the task, or an empty list when it has none.
        /// </summary>
        public TaskDetails GetTaskDetails(int taskId)
        {
            TaskDetails taskDetails = null;
            ArrayList computerTask = null;
            string sql = "SELECT * FROM {0} WHERE {1}={2}";
            sql = string.Format(sql, TASK, TASK_ID, taskId);
            SQLiteConnection conn = DBConnection.GetOpenConnection();
            DataTable table = DBConnection.GetDataTable(conn, sql);
            if (table.Rows.Count > 0)
            {
                taskDetails = ConvertRowToTask(table.Rows[0]);
                sql = "SELECT * FROM {0} WHERE {1}={2}";
                sql = string.Format(sql,COMPUTER_TASK, TASK_ID, taskId);
                table = DBConnection.GetDataTable(conn, sql);
                computerTask = ConvertDataTableToComputerTaskList(table);
                taskDetails.ComputerTasks = computerTask;
            }
            DBConnection.CloseConnection(conn);
            return taskDetails;
        }


        /// <summary>
        /// Get all the tasks, without details regarding the computer
        /// </summary>
        public ArrayList GetTaskList()
        {
            // The objects built here carry only id and name, ordered by TaskId; their
            // ComputerTasks list is not filled.
            string sql = "SELECT {0}.{1},{2} FROM {0} ORDER BY {0}.{1}";
            sql = string.Format(sql, TASK, TASK_ID, TASK_NAME);
            SQLiteConnection conn = DBConnection.GetOpenConnection();
            DataTable tasks = DBConnection.GetDataTable(conn, sql);
            DBConnection.CloseConnection(conn);
            return ConvertDataTableToTaskList(tasks);
        }


        /// <summary>
        /// Get the tasks assigned to a computer, ordered by priority
        /// </summary>
        public ArrayList GetTaskListbyComputer(int computerId)
        {
            // Joins Task with ComputerTask on TaskId and keeps this computer's links, in ascending
            // priority order. Selecting Task.* gives ConvertRowToTask the TaskId and TaskName
            // columns it reads.
            string sql = "SELECT {0}.* FROM {0} ,{1} WHERE {0}.{2}={1}.{2} and {1}.{3}={4} ORDER BY {5}";
            sql = string.Format(sql, TASK, COMPUTER_TASK, TASK_ID, COMPUTER_ID, computerId, PRIORITY);
            SQLiteConnection conn = DBConnection.GetOpenConnection();
            DataTable tasks = DBConnection.GetDataTable(conn, sql);
            DBConnection.CloseConnection(conn);
            return ConvertDataTableToTaskList(tasks);
        }


        public string GetComputerTask( int taskId, int computerId)
        { 
            // Create a new dataset to hold the data and to work off on.
            DataSet data = new DataSet();
            string path = null;
            // SQL statement to retrieve the folder path from the ComputerTask table.
            String strSelect = "SELECT [FolderPath] FROM ComputerTask WHERE TaskId=@taskId AND ComputerId=@computerId";
            // Open our connection.
            SQLiteConnection conn = DBConnection.GetOpenConnection();
            // Instantiate a new data adapter to bring in the complete table.
            SQLiteDataAdapter adapt = new SQLiteDataAdapter(strSelect, conn);
            // Add our parameter and set its value.
            adapt.SelectCommand.Parameters.Add("@computerId", DbType.Int32).Value = computerId;
            // The two parameters are bound by name, so the order in which they are added does not
            // need to follow their order in the query.
            adapt.SelectCommand.Parameters.Add("@taskId", DbType.Int32).Value = taskId;
            // Fill the dataset with the records that match the task and computer
            adapt.Fill(data);
            // Take the folder path from the result
            foreach (DataRow pRow in data.Tables[0].Rows)
            {
                // If more than one row matches, each row overwrites path, so the last row read is
                // returned. With no match, null is returned.
                path = pRow[0].ToString();
            }

            // Close our connection.
            DBConnection.CloseConnection(conn);
            return path;
        }


        /// <summary>
        /// A null folder path is stored as an empty string. If no link matches the task and
        /// computer, nothing is updated and no error is raised.
        /// </summary>
        public void UpdateComputerTaskFolder(int taskId, int computerId, string folderPath)
        {
            SQLiteConnection conn = DBConnection.GetOpenConnection();
            string sql = "UPDATE ComputerTask SET [FolderPath]=@folderPath WHERE TaskId={0} AND ComputerId={1}";
            sql = string.Format(sql, taskId, computerId);
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.Parameters.Add("@folderPath", DbType.String).Value = folderPath ?? string.Empty;
            cmd.ExecuteNonQuery();
            DBConnection.CloseConnection(conn);

        }

        /// <summary>
        /// True when this computer already has a link whose stored folder path equals the given
        /// string as a whole. A null path is compared as an empty string.
        /// </summary>
        public bool ComputerFolderExists(int computerId, string folderPath)
        {
            string sql = "SELECT * FROM {0} WHERE {1} = {2} AND {3} = @folderPath";
            sql = string.Format(sql, COMPUTER_TASK, COMPUTER_ID, computerId,
                FOLDER_PATH);
            SQLiteConnection conn = DBConnection.GetOpenConnection();
            SQLiteDataAdapter adapt = new SQLiteDataAdapter(sql, conn);
            adapt.SelectCommand.Parameters.Add("@folderPath", DbType.String).Value = folderPath ?? string.Empty;
            DataTable table = new DataTable();
            adapt.Fill(table);
            DBConnection.CloseConnection(conn);
            return table.Rows.Count > 0;
        }


        /// <summary>
        /// Finds the computer by its MAC address through the Computer table, then checks whether it
        /// has a link for this task; any matching row makes the result true.
        /// </summary>
        public bool IsComputerInTask(int taskId, string MacAddress)
        {
            // Create a new dataset to hold the data and to work off on.
            DataSet data = new DataSet();
            // SQL statement to find the computer with this mac address in the task.
            String strSelect = "SELECT c.ComputerId FROM Computer c,ComputerTask ct WHERE ct.ComputerId=c.ComputerId AND c.MacAddress = @macAddress AND ct.TaskId = @taskId";
            // Open our connection.
            SQLiteConnection conn = DBConnection.GetOpenConnection();
            // Instantiate a new data adapter to bring in the complete table.
            SQLiteDataAdapter adapt = new SQLiteDataAdapter(strSelect, conn);
            // Add our parameter and set its value.
            adapt.SelectCommand.Parameters.Add("@macAddress", DbType.String).Value = MacAddress;
            adapt.SelectCommand.Parameters.Add("@taskId", DbType.Int32).Value = taskId;
            // Fill the dataset with the records that match the required mac address
            adapt.Fill(data);
            // Close our connection.
            DBConnection.CloseConnection(conn);
            if (data.Tables[0].Rows.Count > 0) return true;
            else return false;
        }

        /// <summary>
        /// Comparing lower() of both sides makes the check case-insensitive, so "Photos" clashes
        /// with an existing "PHOTOS". SQLite's built-in lower() folds ASCII letters only.
        /// </summary>
        public bool TaskNameExists(string name)
        {
            string sql = "SELECT {1} FROM {0} WHERE lower({1}) = lower(@name)";
            sql = string.Format(sql, TASK, TASK_NAME);
            SQLiteConnection conn = DBConnection.GetOpenConnection();
            SQLiteDataAdapter adapt = new SQLiteDataAdapter(sql, conn);
            adapt.SelectCommand.Parameters.Add("@name", DbType.String).Value = name ?? string.Empty;
            DataTable table = new DataTable();
            adapt.Fill(table);
            DBConnection.CloseConnection(conn);
            return table.Rows.Count > 0;
        }

        public bool TaskNameExists(string name, int taskId)
        {
            // The task's own row is excluded, so keeping its current name is not a clash. Case is
            // ignored as in the overload above.
            string sql = "SELECT {1} FROM {0} WHERE lower({1}) = lower(@name) AND {2} != {3}";
            sql = string.Format(sql, TASK, TASK_NAME, TASK_ID, taskId);
            SQLiteConnection conn = DBConnection.GetOpenConnection();
            SQLiteDataAdapter adapt = new SQLiteDataAdapter(sql, conn);
            adapt.SelectCommand.Parameters.Add("@name", DbType.String).Value = name ?? string.Empty;
            DataTable table = new DataTable();
            adapt.Fill(table);
            DBConnection.CloseConnection(conn);
            return table.Rows.Count > 0;
        }

        private ArrayList ConvertDataTableToTaskList(DataTable table)
        {
            ArrayList taskList = new ArrayList();
            foreach (DataRow row in table.Rows)
            {
                taskList.Add(ConvertRowToTask(row));
            }
            return taskList;
        }

        /// <summary>
        /// Highest priority among this computer's links. If the query or the parse throws for any
        /// reason, the result is 0, which makes AddComputerTask start the computer's order at 1.
        /// </summary>
        private int FindMaxPriority(int computerId)
        {
            int max;
            string sql = "SELECT MAX({1}) FROM {0} Where {0}.{2}={3}";
            sql = string.Format(sql, COMPUTER_TASK, PRIORITY, COMPUTER_ID, computerId);
            SQLiteConnection conn = DBConnection.GetOpenConnection();
            try
            {
                max = int.Parse(DBConnection.ExecuteScalar(conn, sql));
            }
            catch (Exception)
            {
                max = 0;
            }
            DBConnection.CloseConnection(conn);
            return max;
        }

        /// <summary>
        /// Reads the TaskId and TaskName columns by name, so any query whose rows come here has to
        /// select both.
        /// </summary>
        private TaskDetails ConvertRowToTask(DataRow row)
        {
            return new TaskDetails(int.Parse(row[TASK_ID].ToString()),
                row[TASK_NAME].ToString());
        }

        /// <summary>
        /// Builds each link from its TaskId, ComputerId and FolderPath columns. Priority is not
        /// read, so these objects do not carry the stored priority.
        /// </summary>
        private ArrayList ConvertDataTableToComputerTaskList(DataTable table)
        {
            ArrayList computerTask = new ArrayList();
            foreach (DataRow row in table.Rows)
            {
                ComputerTask obj = new ComputerTask(
                    int.Parse(row[TASK_ID].ToString()),
                    int.Parse(row[COMPUTER_ID].ToString()),
                    row[FOLDER_PATH].ToString());
                computerTask.Add(obj);
            }
            return computerTask;
        }

        /// <summary>
        /// Runs on the caller's open connection and leaves it open; RemoveTask closes it after this
        /// call returns.
        /// </summary>
        private void RemoveEntryFromComputerTask(int taskid, SQLiteConnection conn)
        {
            string sql = "DELETE FROM ComputerTask WHERE {0} = {1}";
            sql = string.Format(sql, TASK_ID, taskid);
            DBConnection.ExecuteNonQuery(conn, sql);
        }
        }
    }
