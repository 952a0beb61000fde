/*
 * Turns task and computer identifiers into DAOSync calls for the current computer. Each
 * sync-related method looks up the current computer's ID and its folder for the task through
 * BLComputer and BLTask. It then gathers the IDs of every computer in the task, builds a fresh
 * DAOSync and hands one operation to it. Deletions go straight to the static DAOXmlHandler
 * helpers.
 */
using System;
using System.Collections;
using SyncDesk.DataAccess;
using SyncDesk.Entities;

namespace SyncDesk.BusinessLogic
{
    public class BLSync
    {
        BLTask blTask = new BLTask();
        BLComputer blComputer = new BLComputer();
        
        public BLSync()
        {
        }

        /// <summary>
        /// Refuses to run when the folder name is empty or only whitespace, because Trim turns
        /// whitespace into an empty string. The returned list comes straight from ExecuteSync.
        /// </summary>
        public ArrayList SyncTask(int taskId)
        {
            int computerId = blComputer.GetCurrentComputerId();
            string computerFolderName = blTask.GetComputerTaskFolderName(taskId, computerId);
            if(String.IsNullOrEmpty(computerFolderName.Trim()))
                throw new Exception("Cannot Synchronize. Computer's folder path has not been defined yet");
            DAOSync daoSync = new DAOSync(taskId, computerId, computerFolderName, GetConvertedCurrentComputerIds(taskId));
            return daoSync.ExecuteSync();
        }

        public void NewTaskRegistered(int taskId)
        {
            int computerId = blComputer.GetCurrentComputerId();
            string computerFolderName = blTask.GetComputerTaskFolderName(taskId, computerId);
            if (String.IsNullOrEmpty(computerFolderName))
                throw new Exception("Cannot synchronize. Computer's folder path has not been defined yet");
            DAOSync daoSync = new DAOSync(taskId, computerId, computerFolderName, GetConvertedCurrentComputerIds(taskId));
            daoSync.NewTaskCopyFiles();
        }

        public void DeleteComputerfromTask(int computerId, int taskId) 
        {
            DAOXmlHandler.RemoveComputerXml(computerId, taskId);
        }
        public void NewComputerInTask(int taskId)
        {
            int computerId = blComputer.GetCurrentComputerId();
            DAOSync daoSync = new DAOSync(taskId, computerId, blTask.GetComputerTaskFolderName(taskId, computerId), GetConvertedCurrentComputerIds(taskId));
            daoSync.CopyFilesToED();
        }

        public void DeleteTask(int taskId) 
        {
            DAOXmlHandler.RemoveTaskXmls(taskId);
        }

        public void ResolveConflict(SyncConflict conflict, ConflictResolveType type)
        {
            int taskId = conflict.TaskID;
            int computerId = blComputer.GetCurrentComputerId();
            DAOSync daoSync = new DAOSync(taskId, computerId, blTask.GetComputerTaskFolderName(taskId, computerId), GetConvertedCurrentComputerIds(taskId));
            daoSync.ResolveConflicts(conflict, type);
        }

        /// <summary>
        /// Maps each Computer in the task to its ComputerID, keeping the order BLComputer returns,
        /// so a task with no computers yields an empty list. Every element must be a Computer,
        /// because the foreach casts each item.
        /// </summary>
        private ArrayList GetConvertedCurrentComputerIds(int taskId)
        {
            ArrayList convertedList = new ArrayList();
            ArrayList cmpListInTask = blComputer.GetComputersByTaskId(taskId);
            foreach (Computer comp in cmpListInTask)
            {
                convertedList.Add(comp.ComputerID);
            }

            return convertedList;
        }
        /// <summary>
        /// Calls a static check on DAOSync, so no lookup of the current computer or its folder is
        /// needed.
        /// </summary>
        public bool IsFirstSyncDone(int taskId)
        {
            return DAOSync.IsFirstSyncDone(taskId);
        }
    }
}
