using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using SyncDesk.CustomObjects;
using SyncDesk.Entities;

namespace SyncDesk.Forms
{
    /// <summary>
    /// This form shows this computer's tasks at start. After a 5-second wait, in which tasks can be
    /// reordered or removed from this run, they are synchronized one after the other.
    /// </summary>
    public class FormSyncTasks : Form
    {
        private const int WAIT_SECONDS = 5;
        /// <summary>
        /// These indices must match the column order passed to Columns.AddRange.
        /// </summary>
        private const int NAME_COLUMN = 0;
        private const int STATUS_COLUMN = 1;

        #region Components

        private Label lblMessage;
        private DataGridView dataTasks;
        private DataGridViewTextBoxColumn columnName;
        private DataGridViewSyncStatusColumn columnStatus;
        private Button btnUp;
        private Button btnDown;
        private Button btnRemove;
        private System.Windows.Forms.Timer timerWait;

        private IContainer components = null;

        #endregion

        private ArrayList tasks;
        private int secondsLeft = WAIT_SECONDS;

        #region Initialization

        /// <summary>
        /// The tasks come in this computer's priority order, the first synchronizing first.
        /// </summary>
        public FormSyncTasks(ArrayList tasks)
        {
            this.tasks = tasks;
            InitializeComponent();
        }

        /// <summary>
        /// This method automatically disposes of the form used and virtually frees its memory.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method initializes the components (message, task grid and buttons) of the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.lblMessage = new Label();
            this.dataTasks = new DataGridView();
            this.columnName = new DataGridViewTextBoxColumn();
            this.columnStatus = new DataGridViewSyncStatusColumn();
            this.btnUp = new Button();
            this.btnDown = new Button();
            this.btnRemove = new Button();
            this.timerWait = new System.Windows.Forms.Timer(this.components);
            ((ISupportInitialize)(this.dataTasks)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
            this.lblMessage.Location = new Point(15, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(440, 35);
            // 
            // columnName
            // 
            this.columnName.HeaderText = "Task";
            this.columnName.Name = "columnName";
            this.columnName.FillWeight = 55;
            // 
            // columnStatus
            // 
            // The status cell writes its text in the selection colour, so that stays readable.
            this.columnStatus.DefaultCellStyle.SelectionBackColor = Color.White;
            this.columnStatus.DefaultCellStyle.SelectionForeColor = Color.Black;
            this.columnStatus.HeaderText = "Status";
            this.columnStatus.Name = "columnStatus";
            this.columnStatus.FillWeight = 45;
            // 
            // dataTasks
            // 
            this.dataTasks.AllowUserToAddRows = false;
            this.dataTasks.AllowUserToDeleteRows = false;
            this.dataTasks.AllowUserToResizeRows = false;
            this.dataTasks.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataTasks.BackgroundColor = Color.White;
            this.dataTasks.Columns.AddRange(new DataGridViewColumn[] {
            this.columnName,
            this.columnStatus});
            this.dataTasks.Location = new Point(15, 50);
            this.dataTasks.MultiSelect = false;
            this.dataTasks.Name = "dataTasks";
            this.dataTasks.ReadOnly = true;
            this.dataTasks.RowHeadersVisible = false;
            this.dataTasks.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataTasks.Size = new Size(355, 220);
            this.dataTasks.TabIndex = 0;
            // 
            // btnUp
            // 
            this.btnUp.Location = new Point(380, 50);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new Size(75, 28);
            this.btnUp.TabIndex = 1;
            this.btnUp.Text = "Up";
            this.btnUp.Click += new EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Location = new Point(380, 85);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new Size(75, 28);
            this.btnDown.TabIndex = 2;
            this.btnDown.Text = "Down";
            this.btnDown.Click += new EventHandler(this.btnDown_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new Point(380, 120);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new Size(75, 28);
            this.btnRemove.TabIndex = 3;
            this.btnRemove.Text = "Remove";
            this.btnRemove.Click += new EventHandler(this.btnRemove_Click);
            // 
            // timerWait
            // 
            this.timerWait.Interval = 1000;
            this.timerWait.Tick += new EventHandler(this.timerWait_Tick);
            // 
            // FormSyncTasks
            // 
            this.BackColor = Color.White;
            this.ClientSize = new Size(470, 285);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.dataTasks);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnRemove);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FormSyncTasks";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SyncDesk - Synchronizing Tasks";
            this.Load += new EventHandler(this.FormSyncTasks_Load);
            ((ISupportInitialize)(this.dataTasks)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Events

        private void FormSyncTasks_Load(object sender, EventArgs e)
        {
            foreach (TaskDetails task in tasks)
            {
                int rowIndex = dataTasks.Rows.Add();
                dataTasks.Rows[rowIndex].Tag = task;
                dataTasks.Rows[rowIndex].Cells[NAME_COLUMN].Value = task.TaskName;
                dataTasks.Rows[rowIndex].Cells[STATUS_COLUMN].Value = SyncStatus.SyncIdle;
            }

            ShowCountdown();
            timerWait.Start();
        }

        /// <summary>
        /// Counts the wait down. At zero the tasks left in the grid are synchronized, in the grid's
        /// order, off the UI thread; STA because the sync may show dialogs.
        /// </summary>
        private void timerWait_Tick(object sender, EventArgs e)
        {
            secondsLeft--;
            if (secondsLeft > 0)
            {
                ShowCountdown();
                return;
            }

            timerWait.Stop();
            btnUp.Enabled = false;
            btnDown.Enabled = false;
            btnRemove.Enabled = false;
            lblMessage.Text = "Synchronizing...";

            Thread thread = new Thread(new ParameterizedThreadStart(SyncTasks));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start(new ArrayList(dataTasks.Rows));
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            MoveSelectedRow(-1);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            MoveSelectedRow(1);
        }

        /// <summary>
        /// The task only leaves this run; it can still be synchronized from the Tasks screen.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (dataTasks.CurrentRow != null)
                dataTasks.Rows.Remove(dataTasks.CurrentRow);
        }

        #endregion

        #region Synchronization

        private void SyncTasks(object rows)
        {
            foreach (DataGridViewRow row in (ArrayList)rows)
                SyncTask(row);

            ShowMessage("All tasks have been synchronized. You can close this window.");
        }

        private void SyncTask(DataGridViewRow row)
        {
            TaskDetails task = (TaskDetails)row.Tag;

            // A task synchronizing from another screen is left to it.
            if (SyncTasksHandler.IsTaskInList(task.TaskID))
            {
                SetStatus(row, SyncStatus.SyncingElsewhere);
                return;
            }

            // This computer was added to the task from the Tasks screen and has no folder yet. The
            // folder is asked for on the UI thread: under Mono a dialog that scrolls hangs off it.
            if (string.IsNullOrEmpty(SyncDeskProgram.Facade.GetComputerTaskFolder(task.TaskID)) &&
                !(bool)Invoke(new Func<bool>(delegate { return ChooseFolder(task); })))
                return;

            try
            {
                SyncTasksHandler.AddTask(task.TaskID);
                SetStatus(row, SyncStatus.Syncing);
                ArrayList conflicts = SyncDeskProgram.Facade.SyncTask(task.TaskID);
                SetStatus(row, SyncStatus.SyncComplete);
                SyncTasksHandler.FinishedTask(task.TaskID, false, conflicts);
            }
            catch (Exception ex)
            {
                SetStatus(row, SyncStatus.SyncError);
                FormCustomMessageBox.ShowBox(ex.Message, " ERROR", FormCustomMessageBox.MsgImage.Error, FormCustomMessageBox.Msgbutton.OK);
                SyncTasksHandler.FinishedTask(task.TaskID, false);
            }
        }

        /// <summary>
        /// Asks for this computer's folder of the task until one is accepted. Cancel skips the
        /// task for this run.
        /// </summary>
        private bool ChooseFolder(TaskDetails task)
        {
            FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
            folderBrowser.Description = "Task '" + task.TaskName + "' has no folder on this computer yet. Choose an empty folder for it, or Cancel to skip it.";

            while (folderBrowser.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    if (SyncDeskProgram.Facade.ComputerFolderExists(folderBrowser.SelectedPath))
                    {
                        FormCustomMessageBox.ShowBox("This folder is already synchronized by another task. Please choose another one.",
                            " Folder in use", FormCustomMessageBox.MsgImage.Warning, FormCustomMessageBox.Msgbutton.OK);
                        continue;
                    }

                    SyncDeskProgram.Facade.UpdateComputerTaskFolder(task.TaskID, folderBrowser.SelectedPath);
                    return true;
                }
                catch (Exception ex)
                {
                    FormCustomMessageBox.ShowBox(ex.Message, " Invalid Folder", FormCustomMessageBox.MsgImage.Warning, FormCustomMessageBox.Msgbutton.OK);
                }
            }
            return false;
        }

        #endregion

        /// <summary>
        /// Grid and label are changed on the UI thread; once the form is closed they are left
        /// alone.
        /// </summary>
        private void SetStatus(DataGridViewRow row, SyncStatus status)
        {
            if (!IsDisposed)
                Invoke(new MethodInvoker(delegate
                {
                    row.Cells[STATUS_COLUMN].Value = status;
                    // Mono does not repaint a cell whose value is set in code.
                    dataTasks.InvalidateCell(row.Cells[STATUS_COLUMN]);
                }));
        }

        private void ShowMessage(string message)
        {
            if (!IsDisposed)
                Invoke(new MethodInvoker(delegate { lblMessage.Text = message; }));
        }

        private void ShowCountdown()
        {
            lblMessage.Text = "Synchronization starts in " + secondsLeft + " seconds. You can reorder the tasks or remove them from this run now.";
        }

        /// <summary>
        /// Moves the chosen row by one place; nothing happens at the ends or with nothing chosen.
        /// </summary>
        private void MoveSelectedRow(int offset)
        {
            DataGridViewRow row = dataTasks.CurrentRow;
            if (row == null || row.Index + offset < 0 || row.Index + offset >= dataTasks.Rows.Count)
                return;

            int newIndex = row.Index + offset;
            dataTasks.Rows.Remove(row);
            dataTasks.Rows.Insert(newIndex, row);
            dataTasks.CurrentCell = dataTasks.Rows[newIndex].Cells[NAME_COLUMN];
        }
    }
}
