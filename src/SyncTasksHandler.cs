using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using SyncDesk.Forms;
using SyncDesk.Entities;

namespace SyncDesk
{
    /// <summary>
    /// This class is used to keep track of the sync tasks
    /// </summary>
    public static class SyncTasksHandler
    {
        /// <summary>
        /// IDs of tasks that are syncing now. AddTask puts an ID in and every FinishedTask overload
        /// takes it out. There is no locking around it.
        /// </summary>
        static HashSet<int> syncTasks = new HashSet<int>();

        #region Public Methods
        /// <summary>
        /// This is the method called when a tasks has finished.  If the conflists are greater
        /// then 0 then the form is shown to the users.
        /// </summary>
        /// <param name="taskId">The task id</param>
        /// <param name="displayMessage">
        /// To display a window saying the taks has been completed.
        /// </param>
        /// <param name="conflicts">The list of conflicts</param>
        public static void FinishedTask(int taskId, bool displayMessage, ArrayList conflicts)
                                        
        {
            // Looked up once for the whole list, so every conflict gets the same task name.
            // conflicts must not be null, or Count throws.
            TaskDetails task = SyncDeskProgram.Facade.GetTaskDetails(taskId);

            // set the task info for all the conflicts
            if (conflicts.Count > 0)
            {
                // foreach casts each item to SyncConflict, so any other element type throws
                // InvalidCastException.
                foreach (SyncConflict c in conflicts)
                {
                    c.TaskID = taskId;
                    c.TaskName = task.TaskName;
                }
                // ShowDialog blocks. The task stays in the running set, and the finish message
                // only appears after the user closes the conflicts form.
                new FormSyncConflicts(conflicts).ShowDialog();
            }

            FinishedTask(taskId, displayMessage);
        }

        /// <summary>
        /// This is called when the sync is done not from task scheduler.
        /// </summary>
        /// <param name="taskId">The task id</param>
        /// <param name="displayMessage">to show the window or no</param>
        public static void FinishedTask(int taskId, bool displayMessage)
        {
            // Remove returns false for an ID that is not in the set, so finishing a task twice
            // does no harm.
            syncTasks.Remove(taskId);

            if (displayMessage)
            {
                String taskName = SyncDeskProgram.Facade.GetTaskDetails(taskId).TaskName;
                String message = "'"+taskName+"' has finished synchronization.";
                FormCustomMessageBox.ShowBox(message, " Synchronization Done",
                FormCustomMessageBox.MsgImage.Task, FormCustomMessageBox.Msgbutton.OK);
            }
        }

        /// <summary>
        /// This is the method called when a tasks has finished.  If the conflists are greater
        /// then 0 then the form is shown to the users.
        /// </summary>
        /// <param name="taskId">The task id</param>
        /// <param name="message">
        /// The message to display saying the taks has been completed.
        /// </param>
        /// <param name="conflicts">The conflits</param>
        public static void FinishedTask(int taskId, String message, ArrayList conflicts)
        {
            TaskDetails task = SyncDeskProgram.Facade.GetTaskDetails(taskId);

            // set the task info for all the conflicts
            if (conflicts.Count > 0)
            {
                foreach (SyncConflict c in conflicts)
                {
                    c.TaskID = taskId;
                    c.TaskName = task.TaskName;
                }
                new FormSyncConflicts(conflicts).ShowDialog();
            }

            FinishedTask(taskId, message);
        }

        /// <summary>
        /// This is used to tell the user the tasks has finished
        /// </summary>
        /// <param name="taskId">The task id</param>
        /// <param name="messageToDisplay">For a custom message</param>
        public static void FinishedTask(int taskId, String messageToDisplay)
        {
            syncTasks.Remove(taskId);

            // A null or empty message means the task finishes silently.
            if (!String.IsNullOrEmpty(messageToDisplay))
            {
                String taskName = SyncDeskProgram.Facade.GetTaskDetails(taskId).TaskName;
                // {0} in the message becomes the task name. For example, "'{0}' is done" becomes
                // "'Docs' is done". A single, undoubled brace throws FormatException.
                messageToDisplay = String.Format(messageToDisplay, taskName);
                FormCustomMessageBox.ShowBox(messageToDisplay, " Synchronization Done",
                FormCustomMessageBox.MsgImage.SyncLogo, FormCustomMessageBox.Msgbutton.OK);
            }
        }

        /// <summary>
        /// Used to add a task to the list so it cant be ran twice.
        /// </summary>
        /// <param name="taskId">The task id</param>
        public static void AddTask(int taskId)
        {
            // This check before adding is what stops a task from running twice. A second AddTask
            // for the same ID throws SyncInProgressException until FinishedTask removes it.
            if (IsTaskInList(taskId))
                throw new SyncInProgressException();

            syncTasks.Add(taskId);
        }

        /// <summary>
        /// Used to check if a task is in the list
        /// </summary>
        /// <param name="taskId">The task id</param>
        /// <returns>True if it is, or false</returns>
        public static bool IsTaskInList(int taskId)
        {
            return syncTasks.Contains(taskId);
        }

        /// <summary>
        /// Used to check if any tasks running
        /// </summary>
        /// <returns>True if yes false if no</returns>
        public static bool HasTasks()
        {
            return syncTasks.Count > 0;
        }

        #endregion
    }
}
