/*
 * Holds a task's numeric ID and name plus an ArrayList of computer tasks, all exposed through
 * read-write properties with no validation.
 */
using System.Collections;

namespace SyncDesk.Entities
{
    public class TaskDetails
    {
        private int taskId;
        private string taskName;
        private ArrayList computerTasks;

        public TaskDetails(int taskId, string taskName)
        {
            this.taskId = taskId;
            this.taskName = taskName;
        }
        /// <summary>
        /// Leaves the ID at 0 and the name and list null until they are set through the properties.
        /// </summary>
        public TaskDetails()
        {
        }

        public int TaskID
        {
            get { return taskId; }
            set { taskId = value; }
        }

        public string TaskName
        {
            get { return taskName; }
            set { taskName = value; }
        }

        public ArrayList ComputerTasks
        {
            get { return computerTasks; }
            set { computerTasks = value; }
        }
    }
}
