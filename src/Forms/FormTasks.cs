/*
 * Lists sync tasks in a grid, filtered by a combo box of computers, and lets the user edit one
 * task's name and computers, delete checked tasks, or start a manual sync of one task on a
 * separate thread. loadTaskList fetches tasks through SyncDeskProgram.Facade and
 * loadTasksDataGridView rebuilds the rows. Clicking a row's edit cell sets taskId, after which
 * loadTaskDetails and PopulateRightPanel fill the two list boxes. Moves between the list boxes are
 * tracked in computerTasks, addedComputers and deletedComputers, which btnSave_Click turns into
 * ComputerTask lists for ModifyTask. syncingTaskId marks the task this form is syncing,
 * SyncTasksHandler tracks tasks syncing anywhere, and timerSync hides the status strip indicator
 * once SyncTasksHandler reports no tasks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using SyncDesk.Entities;

namespace SyncDesk.Forms
{
    public partial class FormTasks : Form
    {
        /// <summary>
        /// These indices follow the order in which the designer adds the columns to
        /// dataGridViewTaskList: id, delete check box, name, edit image, sync image. The casts to
        /// DataGridViewCheckBoxCell and DataGridViewImageColumn below depend on that order, so
        /// change both places together.
        /// </summary>
        private const int ID_COLUMN = 0;
        private const int DELETE_COLUMN = 1;
        private const int NAME_COLUMN = 2;
        private const int EDIT_COLUMN = 3;
        private const int SYNC_COLUMN = 4;

        /// <summary>
        /// Details of the task open in the right panel, reloaded by loadTaskDetails.
        /// listBoxTaskComputers_SelectedIndexChanged reads its ComputerTasks to show folder paths.
        /// </summary>
        private TaskDetails taskInfo = new TaskDetails();
        /// <summary>
        /// Task open for editing. Zero means none, and loadTaskDetails does nothing for any value
        /// of zero or below.
        /// </summary>
        private int taskId = 0;
        /// <summary>
        /// Computers that belonged to the task when it was loaded. addCompToTask and
        /// deleteCompFromTask check it to decide whether a move is a real change.
        /// </summary>
        private ArrayList computerTasks = new ArrayList();
        /// <summary>
        /// Computers moved into the task that were not in it originally. They are saved as new
        /// ComputerTask entries.
        /// </summary>
        private ArrayList addedComputers = new ArrayList();
        /// <summary>
        /// Original computers moved out of the task. Example: for a task with A and B, removing B
        /// puts B here, and adding B back takes it out again without adding it to addedComputers,
        /// so nothing changes on save.
        /// </summary>
        private ArrayList deletedComputers = new ArrayList();
        private ArrayList tasks = new ArrayList();

        private Image EDIT_IMAGE = Properties.Resources.Edit;
        private Image SYNCING_IMAGE = Properties.Resources.Syncing;
        private Image SYNC_IMAGE = Properties.Resources.Sync;
        private Image BLANK_IMAGE = Properties.Resources.White;

        /// <summary>
        /// Id of the task this form is syncing, or -1 when none. ManualSync treats any value above
        /// zero as a sync in progress, and RemoveSyncingImage resets it to -1.
        /// </summary>
        private int syncingTaskId = -1;

        public FormTasks()
        {
            InitializeComponent();
        }

        private void btnHome_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void TasksWindow_Load(object sender, EventArgs e)
        {
            // The label starts hidden and is shown only when SyncTasksHandler has tasks. The timer
            // is started either way, so its first tick after 500 ms hides the indicator if nothing
            // is syncing.
            toolStripStatusLabelSync.Visible = false;

            if (SyncTasksHandler.HasTasks())
            {
                toolStripStatusLabelSync.Visible = true;
                toolStripProgressBarSync.Visible = true;
                toolStripProgressBarSync.Enabled = true;

            }
            timerSync.Start();

            // Index 0 is the designer's "All Tasks" string. Setting it raises
            // SelectedIndexChanged, which runs loadTaskList before the computers are added.
            comboBoxGetTasksByComputer.SelectedIndex = 0;
            dataGridViewTaskList.ColumnHeadersVisible = false;
            dataGridViewTaskList.RowHeadersVisible = false;

            ArrayList computers = SyncDeskProgram.Facade.GetAllComputers();
            comboBoxGetTasksByComputer.DisplayMember = "ComputerName";
            comboBoxGetTasksByComputer.ValueMember = "ComputerID";

            // Each entry after "All Tasks" is a Computer object whose ComputerName is prefixed
            // with "by ". loadTaskList relies on that mix of one string and Computer items.
            foreach (Computer aComputer in computers)
            {
                aComputer.ComputerName = "by " + aComputer.ComputerName;
                comboBoxGetTasksByComputer.Items.Add(aComputer);
            }

            loadTaskList();
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            loadTaskDetails();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            new FormHelp().ShowDialog();
        }

        /// <summary>
        /// Loads either every task or the tasks of the selected computer into the tasks field. An
        /// empty result clears and disables the edit panel, and the grid is rebuilt either way.
        /// </summary>
        private void loadTaskList()
        {
            // Only the "All Tasks" string item equals this text. Any other selection is cast to
            // Computer.
            if (comboBoxGetTasksByComputer.SelectedItem.Equals("All Tasks"))
                tasks = SyncDeskProgram.Facade.GetTaskList();
            else
            {
                Computer aComputer = (Computer)comboBoxGetTasksByComputer.SelectedItem;
                tasks = SyncDeskProgram.Facade.GetTaskListbyComputer(aComputer.ComputerID);
            }

            if (tasks.Count == 0)
                DisableTaskDetailsPanel();

            loadTasksDataGridView();
        }

        /// <summary>
        /// Rebuilds every row from the tasks field. The edit and sync columns get default images,
        /// and individual cells override them per task.
        /// </summary>
        private void loadTasksDataGridView()
        {
            dataGridViewTaskList.Rows.Clear();
            dataGridViewTaskList.Refresh();

            // Selection colours match the normal colours, so a selected row looks like any other
            // row.
            dataGridViewTaskList.DefaultCellStyle.BackColor = Color.White;
            dataGridViewTaskList.DefaultCellStyle.ForeColor = Color.Black;
            dataGridViewTaskList.DefaultCellStyle.SelectionBackColor = Color.White;
            dataGridViewTaskList.DefaultCellStyle.SelectionForeColor = Color.Black;

            dataGridViewTaskList.Columns[NAME_COLUMN].ReadOnly = true;

            DataGridViewImageColumn editImageCol = (DataGridViewImageColumn)dataGridViewTaskList.Columns[EDIT_COLUMN];
            DataGridViewImageColumn syncImageCol = (DataGridViewImageColumn)dataGridViewTaskList.Columns[SYNC_COLUMN];

            editImageCol.Width = 35;
            editImageCol.Resizable = DataGridViewTriState.False;
            editImageCol.Image = EDIT_IMAGE;
            editImageCol.ToolTipText = "Edit Task Details";
            
            syncImageCol.Width = 35;
            syncImageCol.Resizable = DataGridViewTriState.False;
            syncImageCol.Image = SYNC_IMAGE;
            syncImageCol.ToolTipText = "Sync Task";

            foreach (TaskDetails aTask in tasks)
            {
                int index = dataGridViewTaskList.Rows.Add();

                DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)dataGridViewTaskList.Rows[index].Cells[DELETE_COLUMN];
                // The task id is stored as the check box's TrueValue, and btnDeleteTask_Click
                // reads the id back from it.
                cell.TrueValue = aTask.TaskID;

                dataGridViewTaskList.Rows[index].Cells[NAME_COLUMN].Value = aTask.TaskName;
                dataGridViewTaskList.Rows[index].Cells[ID_COLUMN].Value = aTask.TaskID;

                // Tasks for which IsComputerInTask is false get blank edit and sync cells. The
                // click handlers check the same condition, so those rows do nothing when clicked.
                if (!SyncDeskProgram.Facade.IsComputerInTask(aTask.TaskID))
                {
                    dataGridViewTaskList[EDIT_COLUMN, index].Value = BLANK_IMAGE;
                    dataGridViewTaskList[SYNC_COLUMN, index].Value = BLANK_IMAGE;
                    dataGridViewTaskList[SYNC_COLUMN, index].ToolTipText = "Sync";
                }
                else if (aTask.TaskID == syncingTaskId)
                {
                    dataGridViewTaskList[SYNC_COLUMN, index].Value = SYNCING_IMAGE;
                    dataGridViewTaskList[SYNC_COLUMN, index].ToolTipText = "Synchronizing...";
                }
            }
            dataGridViewTaskList.Refresh();
        }

        /// <summary>
        /// Clears and disables the edit panel but leaves taskId as it is. Callers that close the
        /// task also set taskId to 0.
        /// </summary>
        private void DisableTaskDetailsPanel()
        {
            textBoxTaskName.Text = "";
            listBoxTaskComputers.Items.Clear();
            textBoxFolderPathInComputer.Text = "";
            listBoxAddComputer.Items.Clear();
            lblFolderPathMessage.Visible = false;

            tabControlTaskProperties.Enabled= false;
            btnSave.Enabled = false;
            btnReset.Enabled = false;
            labelTaskProperties.Enabled = false;
        }

        /// <summary>
        /// Only re-enables the controls. The contents come from loadTaskDetails, which the caller
        /// runs next.
        /// </summary>
        private void EnableTaskDetailsPanel()
        {
            lblFolderPathMessage.Visible = true;
            tabControlTaskProperties.Enabled = true;
            btnSave.Enabled = true;
            btnReset.Enabled = true;
            labelTaskProperties.Enabled = true;
        }

        private void dataGridViewTaskList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            int rowNumber = e.RowIndex;

            switch (e.ColumnIndex)
            {
                // Edit Specific Task
                case EDIT_COLUMN: int taskId = int.Parse(dataGridViewTaskList[ID_COLUMN, rowNumber].Value.ToString());
                    // The local taskId only becomes the open task when IsComputerInTask allows it.
                    // Otherwise the panel keeps its current task.
                    if (SyncDeskProgram.Facade.IsComputerInTask(taskId))
                    {
                        this.taskId = taskId;
                        EnableTaskDetailsPanel();
                        loadTaskDetails();
                    }
                    break;

                //Sync Specific Task
                case SYNC_COLUMN: ManualSync(rowNumber);
                    break;

                default: break;
            }

        }

        /// <summary>
        /// Starts a background sync of the task in the given row. Example: with syncingTaskId -1,
        /// clicking task 7 sets it to 7 and starts the thread. Clicking 7 again does nothing, and
        /// clicking task 9 shows the one-job-at-a-time message.
        /// </summary>
        private void ManualSync(int rowNumber)
        {
            try
            {
                int taskId = int.Parse(dataGridViewTaskList[ID_COLUMN, rowNumber].Value.ToString());
                if (SyncDeskProgram.Facade.IsComputerInTask(taskId) && taskId != syncingTaskId)
                {
                    // Another sync started by this form is still running. The next branch catches
                    // the task syncing from elsewhere through SyncTasksHandler.
                    if (syncingTaskId > 0)
                        FormCustomMessageBox.ShowBox("You can only sync one job at one time.", " Not allowed", FormCustomMessageBox.MsgImage.SyncLogo, FormCustomMessageBox.Msgbutton.OK);
                    else if (SyncTasksHandler.IsTaskInList(taskId))
                        FormCustomMessageBox.ShowBox("This task is already synchronizing elsewhere.", " Not allowed", FormCustomMessageBox.MsgImage.SyncLogo, FormCustomMessageBox.Msgbutton.OK);
                    else
                    {
                        // Set before the thread starts, because SyncTask reads the field rather
                        // than taking a parameter.
                        syncingTaskId = taskId;

                        DataGridViewImageCell cell = (DataGridViewImageCell)dataGridViewTaskList[SYNC_COLUMN, rowNumber];
                        cell.Value = SYNCING_IMAGE;

                        dataGridViewTaskList.Refresh();

                        Thread thread = new Thread(new ThreadStart(SyncTask));
                        // SyncTask can show a message box on this thread, and Windows Forms
                        // expects UI on single-threaded apartment threads.
                        thread.SetApartmentState(ApartmentState.STA);
                        thread.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                FormCustomMessageBox.ShowBox(ex.Message, " ERROR", FormCustomMessageBox.MsgImage.Error, FormCustomMessageBox.Msgbutton.OK);
            }
        }

        /// <summary>
        /// Deletes the checked tasks after confirmation. If any row's task is syncing, whether
        /// checked or not, the method shows a message and returns before anything is deleted.
        /// </summary>
        private void btnDeleteTask_Click(object sender, EventArgs e)
        {
            ArrayList idList = new ArrayList();

            // searches the table to find the task marked for deletion
            foreach (DataGridViewRow row in dataGridViewTaskList.Rows)
            {
                DataGridViewCheckBoxCell cell = (DataGridViewCheckBoxCell)row.Cells[DELETE_COLUMN];

                int taskId = int.Parse(cell.TrueValue.ToString());
                // EditedFormattedValue reflects a check box the user has just ticked even if the
                // edit is not yet committed to Value.
                if (bool.Parse(cell.EditedFormattedValue.ToString()))
                    idList.Add(taskId);

                if (SyncTasksHandler.IsTaskInList(taskId))
                {
                    string message = row.Cells[NAME_COLUMN].Value.ToString() + " is currently synchronizing. Deletion is not allowed.";
                    FormCustomMessageBox.ShowBox(message, " Task deletion not allowed", FormCustomMessageBox.MsgImage.SyncLogo, FormCustomMessageBox.Msgbutton.OK);
                    return;
                }
            }
            if (idList.Count == 0)
            {
                FormCustomMessageBox.ShowBox("None of the task(s) are selected. Please select any and try again!", " Task not selected", FormCustomMessageBox.MsgImage.Information, FormCustomMessageBox.Msgbutton.OK);
            }
            else
            {   
                    string result = FormCustomMessageBox.ShowBox("Are you sure you want to delete the selected task(s)?", " Task Deletetion Confirmation", FormCustomMessageBox.MsgImage.Warning, FormCustomMessageBox.Msgbutton.YesNo);
                    
                    // The panel is cleared before removal. The list is reloaded for either answer,
                    // so unticked boxes are reset too.
                    if (result.CompareTo("Yes") == 0)
                    {
                        DisableTaskDetailsPanel();
                        SyncDeskProgram.Facade.RemoveTasks(idList);
                    }
                    loadTaskList();
                    this.Show();
                    this.BringToFront();
                 
            }
        }

        /// <summary>
        /// ShowDialog blocks until the new-task form closes. The indicator is then checked again,
        /// since a task may now be syncing, and the list is reloaded.
        /// </summary>
        private void btnCreateTask_Click(object sender, EventArgs e)
        {
            FormCreateTask createTask = new FormCreateTask();
            createTask.ShowDialog();

            if (SyncTasksHandler.HasTasks())
            {
                toolStripStatusLabelSync.Visible = true;
                toolStripProgressBarSync.Visible = true;
                toolStripProgressBarSync.Enabled = true;
            }
            timerSync.Start();

            loadTaskList();
            this.Show();
        }

        private void comboBoxGetTasksByComputer_SelectedIndexChanged(object sender, EventArgs e)
        {
            loadTaskList();
        }

        /// <summary>
        /// Fills listBoxAddComputer with every computer, then PopulateRightPanel moves the task's
        /// own computers across. btnReset_Click uses this to discard unsaved moves.
        /// </summary>
        private void loadTaskDetails()
        {
            if (taskId <= 0) return;

            textBoxTaskName.Text = "";
            listBoxTaskComputers.Items.Clear();
            textBoxFolderPathInComputer.Text = "";
            listBoxAddComputer.Items.Clear();

            ArrayList computers = SyncDeskProgram.Facade.GetAllComputers();
            listBoxAddComputer.DisplayMember = "ComputerName";
            listBoxAddComputer.ValueMember = "ComputerID";

            listBoxTaskComputers.DisplayMember = "ComputerName";
            listBoxTaskComputers.ValueMember = "ComputerID";

            foreach (Computer aComputer in computers)
            {
                listBoxAddComputer.Items.Add(aComputer);
            }

            taskInfo = SyncDeskProgram.Facade.GetTaskDetails(taskId);
            PopulateRightPanel();
        }

        /// <summary>
        /// Resets the three tracking lists so a reload starts with no pending changes. It moves
        /// each computer in taskInfo.ComputerTasks from the available box to the task box by
        /// matching ComputerID. If taskInfo is null, nothing is reset or moved.
        /// </summary>
        private void PopulateRightPanel()
        {
            if (taskInfo != null)
            {
                textBoxTaskName.Text = taskInfo.TaskName;
                computerTasks = new ArrayList();
                addedComputers = new ArrayList();
                deletedComputers = new ArrayList();

                foreach (ComputerTask compTask in taskInfo.ComputerTasks)
                {
                    for (int i = 0; i < listBoxAddComputer.Items.Count; i++)
                    {
                        Computer aComputer = (Computer)listBoxAddComputer.Items[i];
                        if (aComputer.ComputerID == compTask.ComputerID)
                        {
                            listBoxAddComputer.Items.Remove(aComputer);
                            listBoxTaskComputers.Items.Add(aComputer);
                            computerTasks.Add(aComputer);
                        }
                    }
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            bool valid = true;
            // Every check below runs even after one fails, so several messages can appear before
            // the method returns.
            textBoxTaskName.Text = textBoxTaskName.Text.Trim();
            if (string.IsNullOrEmpty(textBoxTaskName.Text))
            {
                valid = false;
                FormCustomMessageBox.ShowBox("Please enter a name for the task.", " Task name is empty", FormCustomMessageBox.MsgImage.Task, FormCustomMessageBox.Msgbutton.OK);
            }

            if (!Utilities.IsValidInput(textBoxTaskName.Text))
            {
                FormCustomMessageBox.ShowBox("Name cannot contain --, ' or \" characters.", " Invalid Input", FormCustomMessageBox.MsgImage.Warning, FormCustomMessageBox.Msgbutton.OK);
                valid = false;
            }

            // While the task is syncing, adding any computer, or removing this computer, is
            // refused. Renaming or removing other computers still goes through.
            if (SyncTasksHandler.IsTaskInList(taskId))
            {
                bool addOrDeleteCurrentComputer = false;
                if (addedComputers.Count > 0)
                    addOrDeleteCurrentComputer = true;
                else
                {
                    foreach (Computer computer in deletedComputers)
                    {
                        if (computer.ComputerID == SyncDeskProgram.Facade.GetCurrentComputerId())
                        {
                            addOrDeleteCurrentComputer = true;
                            break;
                        }
                    }
                }

                if (addOrDeleteCurrentComputer)
                {
                    valid = false;
                    FormCustomMessageBox.ShowBox("Synchronization cannot occur when it is already synchronizing. Please try again when the original synchronization has completed.",
                        " Cannot Synchronize", FormCustomMessageBox.MsgImage.Warning, FormCustomMessageBox.Msgbutton.OK);
                }
            }

            if (!valid) return;

            // A task with at least one computer is modified. New and removed links are sent as
            // ComputerTask objects with a null third argument.
            if (listBoxTaskComputers.Items.Count > 0)
            {
                TaskDetails task = new TaskDetails(taskId, textBoxTaskName.Text);

                ArrayList addedComputerTasks = new ArrayList();
                ArrayList deletedComputerTasks = new ArrayList();

                foreach (Computer aComputer in addedComputers)
                {
                    ComputerTask compTask = new ComputerTask(taskId, aComputer.ComputerID, null);
                    addedComputerTasks.Add(compTask);
                }

                foreach (Computer aComputer in deletedComputers)
                {
                    ComputerTask compTask = new ComputerTask(taskId, aComputer.ComputerID, null);
                    deletedComputerTasks.Add(compTask);
                }

                SaveTask(addedComputerTasks, deletedComputerTasks, task);
            }
            else
            {
                string result = FormCustomMessageBox.ShowBox("This task will be deleted since there are no longer any computers associated with it. Do you want to continue?",
                    " Delete Task", FormCustomMessageBox.MsgImage.Question, FormCustomMessageBox.Msgbutton.YesNo);
                if (result.CompareTo("No") == 0)
                    return;

                try
                {
                    SyncDeskProgram.Facade.RemoveTask(taskId);
                    // After taskId is reset to 0, loadTaskDetails returns at once, so the panel
                    // stays cleared.
                    taskId = 0;
                    DisableTaskDetailsPanel();
                    loadTaskList();
                    loadTaskDetails();
                }
                catch (Exception ex)
                {
                    FormCustomMessageBox.ShowBox(ex.Message, " ERROR", FormCustomMessageBox.MsgImage.Error, FormCustomMessageBox.Msgbutton.OK);
                }

            }

        }

        /// <summary>
        /// Sends the change to the facade, then closes the edit panel and reloads the list. If any
        /// exception is caught, the reset steps are skipped, so the user's edits stay in the panel
        /// to be corrected.
        /// </summary>
        private void SaveTask(ArrayList addedComputerTasks, ArrayList deletedComputerTasks, TaskDetails task)
        {
            try
            {
                SyncDeskProgram.Facade.ModifyTask(task, addedComputerTasks, deletedComputerTasks);

                // Only added computers lead to a sync here. That is why the indicator and timer
                // are restarted in that case and the no-sync message is shown otherwise.
                if (addedComputerTasks.Count > 0)
                {
                    if (SyncTasksHandler.HasTasks())
                    {
                        toolStripStatusLabelSync.Visible = true;
                        toolStripProgressBarSync.Enabled = true;
                        toolStripProgressBarSync.Visible = true;
                    }
                    timerSync.Start();
                }
                else
                    FormCustomMessageBox.ShowBox(Environment.NewLine + "Details of task has been saved successfully. Synchronization was not needed.",
                        "Task Saved", FormCustomMessageBox.MsgImage.Task, FormCustomMessageBox.Msgbutton.OK);

                taskId = 0;
                DisableTaskDetailsPanel();
                loadTaskList();
                loadTaskDetails();

            }
            catch (UniqueNameExistsException ex)
            {
                FormCustomMessageBox.ShowBox(ex.Message, " Name exists", FormCustomMessageBox.MsgImage.Warning, FormCustomMessageBox.Msgbutton.OK);
            }
            catch (SyncInProgressException)
            {
                string message = "As a new computer has been added, synchronization has to occur. However, this task is currently being synchronized already." + Environment.NewLine +
                                    "Please try saving again when the prior synchronization has completed.";
                FormCustomMessageBox.ShowBox(message, " Unable to save", FormCustomMessageBox.MsgImage.Warning, FormCustomMessageBox.Msgbutton.OK);
            }
            catch (Exception ex)
            {
                FormCustomMessageBox.ShowBox(ex.Message, " ERROR", FormCustomMessageBox.MsgImage.Error, FormCustomMessageBox.Msgbutton.OK);
            }
        }

        /// <summary>
        /// Shows the folder path stored for the selected computer in taskInfo. A computer added
        /// since loading has no ComputerTask there, so the box stays empty.
        /// </summary>
        private void listBoxTaskComputers_SelectedIndexChanged(object sender, EventArgs e)
        {
            textBoxFolderPathInComputer.Text = "";

            if (listBoxTaskComputers.SelectedItem != null)
            {
                foreach (ComputerTask compTask in taskInfo.ComputerTasks)
                {
                    Computer aComputer = (Computer)listBoxTaskComputers.SelectedItem;
                    if (aComputer.ComputerID == compTask.ComputerID)
                        textBoxFolderPathInComputer.Text = compTask.FolderPath;
                }

            }
        }

        /// <summary>
        /// Runs on the thread started by ManualSync. The task is registered with SyncTasksHandler
        /// before syncing so other checks see it, and FinishedTask is called after both success and
        /// failure.
        /// </summary>
        private void SyncTask()
        {
            ArrayList conflicts = new ArrayList();
            string message = "Task '{0}' completed synchronization.";
            try
            {
               SyncTasksHandler.AddTask(syncingTaskId);
               conflicts = SyncDeskProgram.Facade.SyncTask(syncingTaskId);
            }
            catch (Exception ex)
            {
                // A null message tells FinishedTask that the sync failed. conflicts stays empty
                // in that case.
                message = null;
                FormCustomMessageBox.ShowBox(ex.Message, " ERROR", FormCustomMessageBox.MsgImage.Error, FormCustomMessageBox.Msgbutton.OK);

            }
            SyncTasksHandler.FinishedTask(syncingTaskId, message, conflicts);

           // If the form has been closed there is no handle, and the grid is left alone. The grid
           // belongs to the UI thread, so the change is made there.
           if(this.IsHandleCreated)
               Invoke(new MethodInvoker(RemoveSyncingImage));
            

        }
        /// <summary>
        /// Runs on the UI thread through Invoke. It restores the sync image on the matching row if
        /// that row is still in the grid, and always resets syncingTaskId to -1 so another sync can
        /// start.
        /// </summary>
        private void RemoveSyncingImage()
        {
            foreach (DataGridViewRow row in dataGridViewTaskList.Rows)
            {
                int taskId = int.Parse(row.Cells[ID_COLUMN].Value.ToString());
                if (taskId == syncingTaskId)
                {
                    row.Cells[SYNC_COLUMN].Value = SYNC_IMAGE;
                    row.Cells[SYNC_COLUMN].ToolTipText = "Sync";
                    break;
                }
            }
            syncingTaskId = -1;
        }

        private void listBoxAddComputer_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            addCompToTask();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            addCompToTask();
        }

        /// <summary>
        /// Moves the selected available computer into the task. It drops the computer from
        /// deletedComputers and records it as added only if it was not an original member.
        /// </summary>
        private void addCompToTask()
        {
            if (listBoxAddComputer.SelectedItem != null)
            {
                Computer selectedComputer = (Computer)listBoxAddComputer.SelectedItem;
                listBoxTaskComputers.Items.Add(selectedComputer);
                listBoxAddComputer.Items.Remove(selectedComputer);

                deletedComputers.Remove(selectedComputer);
                if(!computerTasks.Contains(selectedComputer)) 
                    addedComputers.Add(selectedComputer);
            }
        }

        private void listBoxTaskComputers_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            deleteCompFromTask();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            deleteCompFromTask();
        }

        /// <summary>
        /// Moves the selected computer back to the available list. It drops the computer from
        /// addedComputers and records it as deleted only if it was an original member.
        /// </summary>
        private void deleteCompFromTask()
        {
            if (listBoxTaskComputers.SelectedItem != null)
            {
                Computer selectedComputer = (Computer)listBoxTaskComputers.SelectedItem;
                listBoxAddComputer.Items.Add(selectedComputer);
                listBoxTaskComputers.Items.Remove(selectedComputer);

                addedComputers.Remove(selectedComputer);
                if (computerTasks.Contains(selectedComputer)) 
                    deletedComputers.Add(selectedComputer);

            }
        }

        private void dataGridViewTaskList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {           
            // This runs every time a cell is formatted, so these tooltips are set on every paint.
            if (e.ColumnIndex == EDIT_COLUMN)
            {
                // The text set here replaces the per-cell tooltips set in loadTasksDataGridView
                // and RemoveSyncingImage once the cell is formatted.
                DataGridViewCell cell = dataGridViewTaskList.Rows[e.RowIndex].Cells[e.ColumnIndex];
                cell.ToolTipText = "EDIT TASK";
            }
            else if (e.ColumnIndex == SYNC_COLUMN)
            {
                DataGridViewCell cell = dataGridViewTaskList.Rows[e.RowIndex].Cells[e.ColumnIndex];
                cell.ToolTipText = "SYNC TASK";
            }
        }

        /// <summary>
        /// Fires every 500 ms while started. Once SyncTasksHandler has no tasks it hides the
        /// indicator and stops itself. Load, task creation and saves with added computers start it
        /// again.
        /// </summary>
        private void timerSync_Tick(object sender, EventArgs e)
        {
            if (!SyncTasksHandler.HasTasks())
            {
                toolStripStatusLabelSync.Visible = false;
                toolStripProgressBarSync.Visible = false; 
                timerSync.Stop();
            } 
        }

    }
}
