/*
 * Exposes the program's operations on computers, tasks and syncing through one class by passing
 * each call to one of three business-logic objects. Most methods forward their arguments unchanged
 * and return whatever the target returns. A few combine steps: they first ask the computer logic
 * for the current computer's id, then pass that id to the task logic. The class keeps no state of
 * its own beyond the three objects.
 */
using System;
using SyncDesk.BusinessLogic;
using System.Collections;
using SyncDesk.Entities;

namespace SyncDesk
{
    class Facade
    {
        /// <summary>
        /// The three objects are created along with the Facade and kept for its lifetime, so every
        /// call on one Facade reaches the same instances.
        /// </summary>
        BLComputer blComputer = new BLComputer();
        BLTask blTask = new BLTask();
        BLSync blSync = new BLSync();

        public void RegisterComputer(string name, string password ,bool isCurrent)
        {
            blComputer.RegisterComputer(name, password, isCurrent);
        }
        public void RenameComputer( int computerId, string name)
        {
            blComputer.RenameComputer( computerId, name);
        }
        public void RemoveComputers(ArrayList computerIds)
        {
            blComputer.RemoveComputers(computerIds);
        }

        public bool CheckSetPassword(int computerId)
        {
           return blComputer.CheckSetPassword(computerId);
        }
        public bool CompleteComputerRegistration(int computerId ,string password)
        {
            return blComputer.CompleteComputerRegistration(computerId, password);
        }
        public ArrayList GetUnrecognizedComputerList()
        {
            return blComputer.GetUnrecognizedComputerList();
        }
        public ArrayList GetRegisteredComputerList()
        {
            return blComputer.GetRegisteredComputerList();
        }
        public ArrayList GetAllComputers()
        {
            return blComputer.GetAllComputers();
        }

        public void CreateTask(TaskDetails taskDetails, ArrayList computers)
        {
            blTask.CreateTask(taskDetails, computers);
        }
        public void RemoveTasks(ArrayList taskIds)
        {
            blTask.RemoveTasks(taskIds);
        }
        public void RemoveTask(int taskId)
        {
            blTask.RemoveTask(taskId);
        }
        public TaskDetails GetTaskDetails(int taskId)
        {
            return blTask.GetTaskDetails(taskId);
        }
        public void ModifyTask(TaskDetails task, ArrayList addedComputerTasks, ArrayList deletedComputerTasks)
        {
            blTask.ModifyTask(task,addedComputerTasks,deletedComputerTasks);
        }
        public void SetTaskPrioritiesByComputer(ArrayList computerTask)
        {
            blTask.SetTaskPrioritiesByComputer(computerTask);
        }
        public ArrayList GetTaskList()
        {
            return blTask.GetTaskList();
        }
        public ArrayList GetTaskListbyComputer(int computerId)
        {
            return blTask.GetTaskListbyComputer(computerId);
        }
        public bool IsComputerInTask(int taskId)
        {
            return blTask.IsComputerInTask(taskId);
        }
        /// <summary>
        /// True only when GetAllComputers returns a list with zero entries; a single computer of
        /// any kind in that list makes it false.
        /// </summary>
        public bool IsFirstRun()
        {
            return GetAllComputers().Count == 0;
        }
        public ArrayList SyncTask(int taskId)
        {
           return blSync.SyncTask(taskId);
        }
        /// <summary>
        /// Resolves this machine's id through blComputer first, then asks blTask for that
        /// computer's tasks, so the result depends on which id blComputer reports.
        /// </summary>
        public ArrayList GetCurrentComputerTasks()
        {
            return GetTaskListbyComputer(this.blComputer.GetCurrentComputerId());
        }
        /// <summary>
        /// The folder name is looked up for the pair of taskId and the current computer's id, not
        /// for the task alone.
        /// </summary>
        public string GetComputerTaskFolder(int taskId)
        {
            return this.blTask.GetComputerTaskFolderName(taskId , blComputer.GetCurrentComputerId());
        }
        public bool IsFirstSyncDone(int taskId)
        {
            return blSync.IsFirstSyncDone(taskId);
        }
        public bool ComputerFolderExists(String folderPath)
        {
            return blTask.ComputerFolderExists(folderPath);
        }
        /// <summary>
        /// Callers pass only the task and path; the current computer's id is inserted between them
        /// before the call reaches blTask.
        /// </summary>
        public void UpdateComputerTaskFolder(int taskId, string folderPath)
        {
            blTask.UpdateComputerTaskFolder(taskId, this.blComputer.GetCurrentComputerId(), folderPath);
        }
        public void ResolveConflict(SyncConflict conflict, ConflictResolveType resolveType)
        {
            blSync.ResolveConflict(conflict, resolveType);
        }
        public bool IsCurrentComputerRegistered()
        {
            return blComputer.IsCurrentComputerRegistered();
        }
        /// <summary>
        /// Calls a static method on BLComputer, so the result does not depend on the blComputer
        /// instance held here.
        /// </summary>
        public string GetCurrentMacAddress()
        {
            return BLComputer.GetCurrentMacAddress();
        }
        public int GetCurrentComputerId()
        {
            return this.blComputer.GetCurrentComputerId();
        }
        
    }
}
