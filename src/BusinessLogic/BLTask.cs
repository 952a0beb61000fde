using System;
using System.Collections;
using SyncDesk.Entities;
using SyncDesk.DataAccess;
using SyncDesk.Forms;

namespace SyncDesk.BusinessLogic
{
	public class BLTask
	{
		DAOTask daoTask = new DAOTask();

		public BLTask(){
		}

		public void CreateTask(TaskDetails taskDetails, ArrayList computers){
			// See if task name is unique
			if(daoTask.TaskNameExists(taskDetails.TaskName))
				throw new UniqueNameExistsException("task");

			// Create task, get newly assigned taskID
			int newTaskID = daoTask.CreateTask(taskDetails);
			
			// Create computer task
			foreach(ComputerTask computer in computers){
				// Every link is given the ID the new task was just assigned, replacing any TaskID
				// it already had.
				computer.TaskID = newTaskID;
				daoTask.AddComputerTask(computer);
			}
			
			// Start sync process
			try{
                System.Threading.Thread thread = new System.Threading.Thread(SyncCreateTask);
            	thread.Start(newTaskID);
            }catch(Exception e){
            	// Marks the task finished, with false, if the thread cannot be started, then
            	// rethrows to the caller.
            	SyncTasksHandler.FinishedTask(newTaskID, false);
            	throw e;
            }

		}

		private void SyncCreateTask(object obj){
			// Get arguments
			int newTaskID = (int)obj;
			
			// Save sync task
			bool copied = false;
			try{
				// Runs on a background thread and expects a boxed int task ID. The finally block
				// always clears the entry from SyncTasksHandler, even if registering the task
				// throws, so it is never left listed as running. Nothing above this thread catches,
				// so an error is shown here and the finish message only follows a copy that ended.
				SyncTasksHandler.AddTask(newTaskID);
				BLSync blSync = new BLSync();
				blSync.NewTaskRegistered(newTaskID);
				copied = true;
			}catch(Exception e){
				FormCustomMessageBox.ShowBox(e.Message, " ERROR", FormCustomMessageBox.MsgImage.Error, FormCustomMessageBox.Msgbutton.OK);
			}finally{
				// Clear the sync task list
				SyncTasksHandler.FinishedTask(newTaskID, copied);
			}
		}

		public void RemoveTasks(ArrayList taskIds){
			foreach(int taskId in taskIds)
				RemoveTask(taskId);
		}

		public void RemoveTask(int taskId){
			// From webservice
			daoTask.RemoveTask(taskId);
			
			// From Sync; on the client machine
			BLSync blSync = new BLSync();
			blSync.DeleteTask(taskId);
		}

		public void RemoveComputerFromTasks(int computerId){
			// From Webservice, save to destroy the current Task
			ArrayList tasks = GetTaskListbyComputer(computerId);
			
			// From Web Service
			daoTask.RemoveComputerFromTasks(computerId);

			// From Sync, on the client machine
			BLSync blSync = new BLSync();
			BLComputer blComputer = new BLComputer();

			// The task list was read before the links were removed. Afterwards this computer would
			// no longer be linked to these tasks.
			foreach(TaskDetails task in tasks){
				// A task left with no computers after this removal is deleted entirely.
				blSync.DeleteComputerfromTask(computerId, task.TaskID);

				// Remove also if all the Computers where deleted and the task remains empty
				if(blComputer.GetComputersByTaskId(task.TaskID).Count == 0)
					RemoveTask(task.TaskID);
			}
		}

		/// <summary>
		/// The access check runs before the name check and before anything is changed. Null lists
		/// throw when their Count is read.
		/// </summary>
		public void ModifyTask(TaskDetails taskDetails, ArrayList addedComputerTasks, ArrayList deletedComputerTasks){
			BLSync blSync = new BLSync();

			// Web Service: Check the current computer has access to change the task
			if(!IsComputerInTask(taskDetails.TaskID))
				throw new UnauthorizedUserException();

			// Web Service: See if task name is unique
			if(daoTask.TaskNameExists(taskDetails.TaskName, taskDetails.TaskID))
				throw new UniqueNameExistsException("task");

			// Web Service: Modify task
			daoTask.ModifyTask(taskDetails);

			// Web Service: Add computers
			if(addedComputerTasks.Count > 0){
				// The task is registered as running before the thread starts. NewComputerInTask
				// clears it in its finally block.
				SyncTasksHandler.AddTask(taskDetails.TaskID);
				foreach(ComputerTask computerTask in addedComputerTasks)
					daoTask.AddComputerTask(computerTask);

				// Client: Update new computer with new files
				System.Threading.Thread thread = new System.Threading.Thread(NewComputerInTask);
                thread.Start(taskDetails.TaskID);
			}
			
			// Web Service: Remove computers
			if(deletedComputerTasks.Count > 0){
				// From Web Service
				foreach(ComputerTask computerTask in deletedComputerTasks){
					daoTask.RemoveComputerTask(computerTask);
					
					// From Sync; on the client machine
					blSync.DeleteComputerfromTask(computerTask.ComputerID, computerTask.TaskID);

					// Be carefull if the computer has never synced because it will not see the SyncDeskDaemon_Tasks on the external device
				}
			}
		}

		private void NewComputerInTask(object obj){
			// Get arguments
			int newTaskID = (int)obj;

			string message = "Files have been copied to external drive for task '{0}'";
			try{
				BLSync blSync = new BLSync();
				blSync.NewComputerInTask(newTaskID);
			}catch(Exception e){
				// A null message finishes the task silently, after the error is shown.
				message = null;
				FormCustomMessageBox.ShowBox(e.Message, " ERROR", FormCustomMessageBox.MsgImage.Error, FormCustomMessageBox.Msgbutton.OK);
			}finally{
				// Clear the sync task list
				SyncTasksHandler.FinishedTask(newTaskID, message);
			}
		}

		public void SetTaskPrioritiesByComputer(ArrayList computerTask){
			daoTask.SetTaskPrioritiesByComputer(computerTask);
		}
		
		public TaskDetails GetTaskDetails(int taskId){
			return daoTask.GetTaskDetails(taskId);
		}
		
		public ArrayList GetTaskList(){
			return daoTask.GetTaskList();
		}

		public ArrayList GetTaskListbyComputer(int computerId){
			return daoTask.GetTaskListbyComputer(computerId);
		}

		public string GetComputerTaskFolderName(int taskId, int computerId){
			return daoTask.GetComputerTask(taskId, computerId);
		}

		public void UpdateComputerTaskFolder(int taskId, int computerId, string folderPath){
			// Only files directly in the folder are counted, so subfolders do not make it
			// non-empty.
			if(!System.IO.Directory.Exists(folderPath))
				throw new Exception("Directory has to exist");
			if(System.IO.Directory.GetFiles(folderPath).Length > 0)
				throw new Exception("Folder has to be empty");
			daoTask.UpdateComputerTaskFolder(taskId, computerId, folderPath);
		}

		public bool ComputerFolderExists(string folderPath){
			BLComputer blComputer = new BLComputer();
			return daoTask.ComputerFolderExists(blComputer.GetCurrentComputerId(), folderPath);
		}

		public bool IsComputerInTask(int taskId){
			// Access is decided by the MAC address of this machine.
			string macAddress = BLComputer.GetCurrentMacAddress();
			return daoTask.IsComputerInTask(taskId, macAddress);
		}
	}
}
