/*
 * Creates a sync task from a name, a folder on this computer and a set of other computers chosen
 * from a checked list. The create handler validates in order: the name must be present, the name
 * must pass Utilities.IsValidInput, the folder must exist, and the folder must not belong to
 * another task. Only then does it hand the facade a TaskDetails and a list of ComputerTask
 * entries, with this computer first and bound to the chosen folder. A duplicate task name comes
 * back as UniqueNameExistsException and is shown apart from other errors. The form closes only
 * after a successful create.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SyncDesk.Entities;

namespace SyncDesk.Forms
{
    /// <summary>
    /// This form creates a task: its name, the folder on this computer and the other computers
    /// taking part. The folder is then copied to the external drive in the background.
    /// </summary>
    public class FormCreateTask : Form
    {
        #region Components

        private Label lblTaskName;
        private TextBox txtTaskName;
        private Label lblFolder;
        private TextBox txtFolder;
        private Button btnBrowse;
        private Label lblComputers;
        private CheckedListBox lstComputers;
        private Button btnCreate;
        private Button btnCancel;
        private FolderBrowserDialog folderBrowser;

        #endregion

        #region Initialization

        /// <summary>
        /// This constructor initializes the default settings of this form.
        /// </summary>
        public FormCreateTask()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This method initializes the components (input boxes, computer list and buttons) of the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTaskName = new Label();
            this.txtTaskName = new TextBox();
            this.lblFolder = new Label();
            this.txtFolder = new TextBox();
            this.btnBrowse = new Button();
            this.lblComputers = new Label();
            this.lstComputers = new CheckedListBox();
            this.btnCreate = new Button();
            this.btnCancel = new Button();
            this.folderBrowser = new FolderBrowserDialog();
            this.SuspendLayout();
            // 
            // lblTaskName
            // 
            this.lblTaskName.AutoSize = true;
            this.lblTaskName.Location = new Point(20, 23);
            this.lblTaskName.Name = "lblTaskName";
            this.lblTaskName.Text = "Task Name:";
            // 
            // txtTaskName
            // 
            this.txtTaskName.Location = new Point(130, 20);
            this.txtTaskName.Name = "txtTaskName";
            this.txtTaskName.Size = new Size(290, 20);
            this.txtTaskName.TabIndex = 0;
            // 
            // lblFolder
            // 
            this.lblFolder.AutoSize = true;
            this.lblFolder.Location = new Point(20, 58);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Text = "Folder to sync:";
            // 
            // txtFolder
            // 
            this.txtFolder.Location = new Point(130, 55);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Size = new Size(205, 20);
            this.txtFolder.TabIndex = 1;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new Point(345, 53);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new Size(75, 24);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            // 
            // lblComputers
            // 
            this.lblComputers.AutoSize = true;
            this.lblComputers.Location = new Point(20, 90);
            this.lblComputers.Name = "lblComputers";
            this.lblComputers.Text = "Other computers:";
            // 
            // lstComputers
            // 
            this.lstComputers.CheckOnClick = true;
            this.lstComputers.DisplayMember = "ComputerName";
            this.lstComputers.Location = new Point(130, 90);
            this.lstComputers.Name = "lstComputers";
            this.lstComputers.Size = new Size(290, 120);
            this.lstComputers.TabIndex = 3;
            // 
            // btnCreate
            // 
            this.btnCreate.Location = new Point(210, 225);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new Size(100, 28);
            this.btnCreate.TabIndex = 4;
            this.btnCreate.Text = "Create";
            this.btnCreate.Click += new EventHandler(this.btnCreate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(320, 225);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(100, 28);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // folderBrowser
            // 
            this.folderBrowser.Description = "Choose the folder on this computer to synchronize";
            // 
            // FormCreateTask
            // 
            this.AcceptButton = this.btnCreate;
            this.BackColor = Color.White;
            this.ClientSize = new Size(445, 270);
            this.Controls.Add(this.lblTaskName);
            this.Controls.Add(this.txtTaskName);
            this.Controls.Add(this.lblFolder);
            this.Controls.Add(this.txtFolder);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.lblComputers);
            this.Controls.Add(this.lstComputers);
            this.Controls.Add(this.btnCreate);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FormCreateTask";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SyncDesk - Create Task";
            this.VisibleChanged += new EventHandler(this.FormCreateTask_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Events

        /// <summary>
        /// The program keeps one instance of this form for the first-run guide, so it is cleared
        /// and the computers are read again each time it is shown.
        /// </summary>
        private void FormCreateTask_VisibleChanged(object sender, EventArgs e)
        {
            if (!Visible)
                return;

            // The current id is read once and used to leave this computer out of the list, since
            // it is added to the task on its own.
            int currentComputerId = SyncDeskProgram.Facade.GetCurrentComputerId();

            txtTaskName.Text = "";
            txtFolder.Text = "";
            // Clearing first keeps entries from a previous showing from piling up.
            lstComputers.Items.Clear();
            foreach (Computer computer in SyncDeskProgram.Facade.GetAllComputers())
            {
                if (computer.ComputerID != currentComputerId)
                    lstComputers.Items.Add(computer);
            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The text box is changed only when the dialog is confirmed, so Cancel keeps what was
            // typed.
            if (folderBrowser.ShowDialog() == DialogResult.OK)
                txtFolder.Text = folderBrowser.SelectedPath;
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            string name = txtTaskName.Text.Trim();
            // A trailing separator would make the folder's parent be read as the drive root.
            string folder = txtFolder.Text.Trim().TrimEnd(Path.DirectorySeparatorChar);

            // Emptiness is checked before IsValidInput, so an empty name always gets the
            // empty-name message.
            if (string.IsNullOrEmpty(name))
            {
                FormCustomMessageBox.ShowBox("Please enter a name for the task.", " Task name is empty",
                    FormCustomMessageBox.MsgImage.Task, FormCustomMessageBox.Msgbutton.OK);
                return;
            }

            if (!Utilities.IsValidInput(name))
            {
                FormCustomMessageBox.ShowBox("Name cannot contain --, ' or \" characters.", " Invalid Input",
                    FormCustomMessageBox.MsgImage.Warning, FormCustomMessageBox.Msgbutton.OK);
                return;
            }

            // Directory.Exists is false for a path that names a file or cannot be reached, so both
            // get this message.
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                FormCustomMessageBox.ShowBox("Please choose a folder that exists on this computer.", " Folder not found",
                    FormCustomMessageBox.MsgImage.Warning, FormCustomMessageBox.Msgbutton.OK);
                return;
            }

            try
            {
                // This facade call sits inside the try, so a database error is shown as an error
                // box rather than escaping the click handler.
                if (SyncDeskProgram.Facade.ComputerFolderExists(folder))
                {
                    FormCustomMessageBox.ShowBox("This folder is already synchronized by another task. Please choose another one.",
                        " Folder in use", FormCustomMessageBox.MsgImage.Warning, FormCustomMessageBox.Msgbutton.OK);
                    return;
                }

                // Only this computer's folder is known now. Each other computer chooses its own
                // folder when it first synchronizes the task.
                ArrayList computerTasks = new ArrayList();
                // This computer goes first in the list and is the only entry with a folder.
                computerTasks.Add(new ComputerTask(0, SyncDeskProgram.Facade.GetCurrentComputerId(), folder));
                // CheckedItems holds only the ticked entries; with none ticked, the task has this
                // computer alone.
                foreach (Computer computer in lstComputers.CheckedItems)
                    computerTasks.Add(new ComputerTask(0, computer.ComputerID, null));

                SyncDeskProgram.Facade.CreateTask(new TaskDetails(0, name), computerTasks);
                // Close runs only if CreateTask returns; on an exception the form stays open with
                // its input intact.
                Close();
            }
            catch (UniqueNameExistsException exc)
            {
                FormCustomMessageBox.ShowBox(exc.Message, " Name exists",
                    FormCustomMessageBox.MsgImage.Warning, FormCustomMessageBox.Msgbutton.OK);
            }
            catch (Exception exc)
            {
                FormCustomMessageBox.ShowBox(exc.Message, " ERROR",
                    FormCustomMessageBox.MsgImage.Error, FormCustomMessageBox.Msgbutton.OK);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion
    }
}
