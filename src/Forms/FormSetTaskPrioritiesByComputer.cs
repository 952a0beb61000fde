/*
 * Lets the user reorder one computer's tasks and save that order as their priorities. The caller
 * sets ComputerName and ComputerId before the form loads. Load asks the facade for that computer's
 * tasks and fills the list box. MoveSelectedTask moves entries only inside the list box. Save
 * turns the list's current order into ComputerTask records numbered from 1 and sends them to the
 * facade in one call, so nothing is stored until Save is pressed.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using SyncDesk.Entities;

namespace SyncDesk.Forms
{
    /// <summary>
    /// This form sets the order in which a computer's tasks synchronize at start, top first.
    /// </summary>
    public class FormSetTaskPrioritiesByComputer : Form
    {
        #region Components

        private Label lblComputerName;
        private ListBox lstTasks;
        private Label lblNoTasks;
        private Button btnUp;
        private Button btnDown;
        private Button btnSave;
        private Button btnClose;

        #endregion

        /// <summary>
        /// Load and Save both read these fields, so they must be set through the properties before
        /// the form is shown.
        /// </summary>
        private string computerName;
        private int computerId;

        #region Properties

        public string ComputerName
        {
            get { return computerName; }
            set { computerName = value; }
        }

        public int ComputerId
        {
            get { return computerId; }
            set { computerId = value; }
        }

        #endregion

        #region Initialization

        /// <summary>
        /// This constructor initializes the default settings of this form.
        /// </summary>
        public FormSetTaskPrioritiesByComputer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This method initializes the components (task list and buttons) of the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblComputerName = new Label();
            this.lstTasks = new ListBox();
            this.lblNoTasks = new Label();
            this.btnUp = new Button();
            this.btnDown = new Button();
            this.btnSave = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            // 
            // lblComputerName
            // 
            this.lblComputerName.AutoSize = true;
            this.lblComputerName.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            this.lblComputerName.Location = new Point(20, 15);
            this.lblComputerName.Name = "lblComputerName";
            // 
            // lstTasks
            // 
            this.lstTasks.DisplayMember = "TaskName";
            this.lstTasks.Location = new Point(20, 45);
            this.lstTasks.Name = "lstTasks";
            this.lstTasks.Size = new Size(260, 160);
            this.lstTasks.TabIndex = 0;
            // 
            // lblNoTasks
            // 
            this.lblNoTasks.AutoSize = true;
            this.lblNoTasks.Location = new Point(25, 50);
            this.lblNoTasks.Name = "lblNoTasks";
            this.lblNoTasks.Text = "This computer has no tasks.";
            this.lblNoTasks.Visible = false;
            // 
            // btnUp
            // 
            this.btnUp.Location = new Point(290, 45);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new Size(75, 28);
            this.btnUp.TabIndex = 1;
            this.btnUp.Text = "Up";
            this.btnUp.Click += new EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Location = new Point(290, 80);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new Size(75, 28);
            this.btnDown.TabIndex = 2;
            this.btnDown.Text = "Down";
            this.btnDown.Click += new EventHandler(this.btnDown_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(180, 220);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(90, 28);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(275, 220);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(90, 28);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // FormSetTaskPrioritiesByComputer
            // 
            this.BackColor = Color.White;
            this.ClientSize = new Size(385, 265);
            this.Controls.Add(this.lblComputerName);
            this.Controls.Add(this.lblNoTasks);
            this.Controls.Add(this.lstTasks);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FormSetTaskPrioritiesByComputer";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SyncDesk - Task Priorities";
            this.Load += new EventHandler(this.FormSetTaskPrioritiesByComputer_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Events

        /// <summary>
        /// The tasks come in their present synchronization order.
        /// </summary>
        private void FormSetTaskPrioritiesByComputer_Load(object sender, EventArgs e)
        {
            lblComputerName.Text = "Synchronization order of '" + computerName + "'";

            // The list takes the facade's order as it comes. DisplayMember, set in
            // InitializeComponent, makes each TaskDetails item show its TaskName.
            foreach (TaskDetails task in SyncDeskProgram.Facade.GetTaskListbyComputer(computerId))
                lstTasks.Items.Add(task);

            // With no tasks, the empty list is hidden and the message shows in its place. Up, Down
            // and Save stay enabled, and Save then sends an empty list.
            lblNoTasks.Visible = lstTasks.Items.Count == 0;
            lstTasks.Visible = lstTasks.Items.Count > 0;
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            MoveSelectedTask(-1);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            MoveSelectedTask(1);
        }

        /// <summary>
        /// The top task gets priority 1, the next 2, and so on.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            ArrayList computerTasks = new ArrayList();
            for (int i = 0; i < lstTasks.Items.Count; i++)
            {
                TaskDetails task = (TaskDetails)lstTasks.Items[i];
                // The priority is the index plus one. For items A, B and C the records carry 1, 2
                // and 3, each with this form's computerId.
                computerTasks.Add(new ComputerTask(task.TaskID, computerId, null, i + 1));
            }

            try
            {
                // All priorities go in one call. If it throws, the message is shown and the list
                // stays as it is, so Save can be pressed again.
                SyncDeskProgram.Facade.SetTaskPrioritiesByComputer(computerTasks);
                FormCustomMessageBox.ShowBox("The task priorities have been saved.", " Priorities Saved",
                    FormCustomMessageBox.MsgImage.Task, FormCustomMessageBox.Msgbutton.OK);
            }
            catch (Exception exc)
            {
                FormCustomMessageBox.ShowBox(exc.Message, " ERROR",
                    FormCustomMessageBox.MsgImage.Error, FormCustomMessageBox.Msgbutton.OK);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

        /// <summary>
        /// Moves the chosen task by one place; nothing happens at the ends or with nothing chosen.
        /// </summary>
        private void MoveSelectedTask(int offset)
        {
            int index = lstTasks.SelectedIndex;
            int newIndex = index + offset;
            // For example, with 3 items and the last one selected (index 2), Down gives newIndex
            // 3, which is past the end, so the method returns. A SelectedIndex of -1 means nothing
            // is chosen.
            if (index < 0 || newIndex < 0 || newIndex >= lstTasks.Items.Count)
                return;

            object task = lstTasks.Items[index];
            // After RemoveAt the list is one shorter. Because newIndex differs from index by
            // exactly one, inserting there swaps the item with its neighbour in either direction.
            lstTasks.Items.RemoveAt(index);
            lstTasks.Items.Insert(newIndex, task);
            // Reselecting keeps the same task chosen, so repeated Up or Down presses keep moving
            // it.
            lstTasks.SelectedIndex = newIndex;
        }
    }
}
