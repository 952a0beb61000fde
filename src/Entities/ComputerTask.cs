/*
 * Holds a task id, a computer id, a folder path and a priority as a mutable record, with
 * properties that store values unchanged.
 */
using System;

namespace SyncDesk.Entities
{
    public class ComputerTask
    {
        private int taskId;
        private int computerId;
        private String folderPath;
        private int priority;

        public ComputerTask()
        { 
        }

        /// <summary>
        /// Assigns through the properties rather than the fields, but the setters do no checking,
        /// so a null or empty folder path is kept as passed.
        /// </summary>
        public ComputerTask(int taskId, int computerId, String folderPath, int priority)
        {
            this.TaskID = taskId;
            this.ComputerID = computerId;
            this.FolderPath = folderPath;
            this.Priority = priority;
        }

        /// <summary>
        /// Priority is not set here, so it stays at the int default of 0, the same as with the
        /// parameterless constructor.
        /// </summary>
        public ComputerTask(int taskId, int computerId, String folderPath)
        {
            this.TaskID = taskId;
            this.ComputerID = computerId;
            this.FolderPath = folderPath;
        }

        #region Properties

        public int TaskID
        {
            get { return taskId; }
            set { taskId = value; }
        }

        public int ComputerID
        {
            get { return computerId; }
            set { computerId = value; }
        }

        public String FolderPath
        {
            get { return folderPath; }
            set { folderPath = value; }
        }

        public int Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        #endregion
        
    }
}
