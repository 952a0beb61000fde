/*
 * Shows two grids of computers, registered and unrecognized, loaded through
 * SyncDeskProgram.Facade, and lets the user rename, delete or set task priorities for them. On
 * load both grids are filled and the current computer's id is cached for the delete check. Both
 * grids share one cell-click handler and the same column index constants, so they must keep the
 * same column order. Each row's button cells carry the computer id in their Tag, and its checkbox
 * carries it in TrueValue. Every rename, delete or registration goes to the facade first, and the
 * grid is then updated or reloaded from it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using SyncDesk.Entities;

namespace SyncDesk.Forms
{
    /// <summary>
    /// This form lets the user view the registered and unrecognized computers in SyncDesk.
    /// </summary>
    public class FormComputers : Form
    {
        // Label text
        private const string RENAME = "Rename";
        /// <summary>
        /// The rename button cell's Value switches between RENAME and SAVE. The click handler
        /// compares against RENAME to choose between entering edit mode and saving, so these labels
        /// also hold the row's state.
        /// </summary>
        private const string SAVE = "Save";
        private const string PRIORITY = "Task Priorities";
        /// <summary>
        /// These indexes match the order of the Columns.AddRange calls in InitializeComponent, and
        /// both grids use that same order.
        /// </summary>
        private const int DELETE_COLUMN = 0;
        private const int NAME_COLUMN = 1;
        private const int RENAME_COLUMN = 2;
        private const int PRIORITY_COLUMN = 3;
        /// <summary>
        /// The designer puts this text on lblWaitMessage. Load clears it, and btnDelete_Click shows
        /// it only while RemoveComputers runs.
        /// </summary>
        private const string WAIT_MESSAGE = "Please be patient while we remove the dependencies related to the computer(s)...";

        #region Components

        private Button btnDelete;
        private Label label3;
        private Label label4;
        private DataGridView dataUnconfirmed;
        private DataGridView dataRegistered;
        private Button btnHome;
        private Button RegCompButton;
        private DataGridViewCheckBoxColumn chkDelete;
        private DataGridViewTextBoxColumn CompName;
        private DataGridViewButtonColumn btnRename;
        private DataGridViewButtonColumn btnPriority;
        private DataGridViewCheckBoxColumn chkDeleteRegistered;
        private DataGridViewTextBoxColumn CompNameRegistered;
        private DataGridViewButtonColumn btnRenameRegistered;
        private DataGridViewButtonColumn btnPriorityRegistered;
        private Button btnHelp;
        private Label lblWaitMessage;

        private IContainer components = null;

        #endregion

        #region Initialization

        /// <summary>
        /// This constructor initializes the default settings of this form.
        /// </summary>
        public FormComputers()
        {
            InitializeComponent();

            // The form keeps a fixed size because InitializeComponent sets its minimum and maximum
            // sizes to the same value.
            Dock = DockStyle.None;
        }

        /// <summary>
        /// This method automatically disposes of the form used and virtually frees its memory.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This method initializes the components (forms, buttons, input box) of the form.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof (FormComputers));
            this.btnDelete = new Button();
            this.label3 = new Label();
            this.label4 = new Label();
            this.dataUnconfirmed = new DataGridView();
            this.chkDelete = new DataGridViewCheckBoxColumn();
            this.CompName = new DataGridViewTextBoxColumn();
            this.btnRename = new DataGridViewButtonColumn();
            this.btnPriority = new DataGridViewButtonColumn();
            this.dataRegistered = new DataGridView();
            this.chkDeleteRegistered = new DataGridViewCheckBoxColumn();
            this.CompNameRegistered = new DataGridViewTextBoxColumn();
            this.btnRenameRegistered = new DataGridViewButtonColumn();
            this.btnPriorityRegistered = new DataGridViewButtonColumn();
            this.btnHome = new Button();
            this.RegCompButton = new Button();
            this.btnHelp = new Button();
            this.lblWaitMessage = new Label();
            ((ISupportInitialize) (this.dataUnconfirmed)).BeginInit();
            ((ISupportInitialize) (this.dataRegistered)).BeginInit();
            this.SuspendLayout();
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = Color.Transparent;
            this.btnDelete.BackgroundImage = ((Image) (resources.GetObject("btnDelete.BackgroundImage")));
            this.btnDelete.BackgroundImageLayout = ImageLayout.Zoom;
            this.btnDelete.FlatAppearance.BorderSize = 0;
            this.btnDelete.FlatStyle = FlatStyle.Flat;
            this.btnDelete.Location = new Point(208, 9);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(78, 78);
            this.btnDelete.TabIndex = 1;
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // label3
            // 
            this.label3.Anchor = AnchorStyles.None;
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point,
                ((byte) (0)));
            this.label3.ForeColor = SystemColors.ActiveCaptionText;
            this.label3.Location = new Point(113, 151);
            this.label3.Name = "label3";
            this.label3.Size = new Size(182, 16);
            this.label3.TabIndex = 8;
            this.label3.Text = "Unrecognized Computers";
            // 
            // label4
            // 
            this.label4.Anchor = AnchorStyles.None;
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point,
                ((Byte) (0)));
            this.label4.ForeColor = SystemColors.ActiveCaptionText;
            this.label4.Location = new Point(435, 151);
            this.label4.Name = "label4";
            this.label4.Size = new Size(169, 16);
            this.label4.TabIndex = 9;
            this.label4.Text = "Recognized Computers";
            // 
            // dataUnconfirmed
            // 
            this.dataUnconfirmed.AllowUserToAddRows = false;
            this.dataUnconfirmed.AllowUserToDeleteRows = false;
            this.dataUnconfirmed.AllowUserToResizeRows = false;
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            dataGridViewCellStyle2.SelectionBackColor = Color.White;
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            this.dataUnconfirmed.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dataUnconfirmed.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataUnconfirmed.BackgroundColor = Color.Gainsboro;
            this.dataUnconfirmed.BorderStyle = BorderStyle.Fixed3D;
            this.dataUnconfirmed.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataUnconfirmed.Columns.AddRange(new DataGridViewColumn[]
            {
                this.chkDelete,
                this.CompName,
                this.btnRename,
                this.btnPriority
            });
            this.dataUnconfirmed.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dataUnconfirmed.Location = new Point(41, 174);
            this.dataUnconfirmed.MultiSelect = false;
            this.dataUnconfirmed.Name = "dataUnconfirmed";
            this.dataUnconfirmed.RowHeadersVisible = false;
            this.dataUnconfirmed.ShowEditingIcon = false;
            this.dataUnconfirmed.Size = new Size(310, 303);
            this.dataUnconfirmed.TabIndex = 15;
            this.dataUnconfirmed.CellContentClick +=
                new DataGridViewCellEventHandler(this.dataGridView_CellContentClick);
            // 
            // chkDelete
            // 
            this.chkDelete.FalseValue = "false";
            this.chkDelete.FillWeight = 51.20432F;
            this.chkDelete.HeaderText = "";
            this.chkDelete.IndeterminateValue = "false";
            this.chkDelete.Name = "chkDelete";
            this.chkDelete.Resizable = DataGridViewTriState.False;
            this.chkDelete.TrueValue = "true";
            // 
            // CompName
            // 
            this.CompName.FillWeight = 101.5228F;
            this.CompName.HeaderText = "Name";
            this.CompName.MaxInputLength = 20;
            this.CompName.Name = "CompName";
            // 
            // btnRename
            // 
            this.btnRename.FillWeight = 99.02122F;
            this.btnRename.HeaderText = "";
            this.btnRename.Name = "btnRename";
            this.btnRename.Resizable = DataGridViewTriState.True;
            this.btnRename.SortMode = DataGridViewColumnSortMode.Automatic;
            this.btnRename.Text = "RENAME";
            // 
            // btnPriority
            // 
            this.btnPriority.HeaderText = "";
            this.btnPriority.Name = "btnPriority";
            this.btnPriority.SortMode = DataGridViewColumnSortMode.Automatic;
            this.btnPriority.Text = "PRIORITY";
            // 
            // dataRegistered
            // 
            this.dataRegistered.AllowUserToAddRows = false;
            this.dataRegistered.AllowUserToDeleteRows = false;
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            dataGridViewCellStyle1.SelectionBackColor = Color.White;
            dataGridViewCellStyle1.SelectionForeColor = Color.Black;
            this.dataRegistered.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataRegistered.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataRegistered.BackgroundColor = Color.Gainsboro;
            this.dataRegistered.BorderStyle = BorderStyle.Fixed3D;
            this.dataRegistered.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Sunken;
            this.dataRegistered.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataRegistered.Columns.AddRange(new DataGridViewColumn[]
            {
                this.chkDeleteRegistered,
                this.CompNameRegistered,
                this.btnRenameRegistered,
                this.btnPriorityRegistered
            });
            this.dataRegistered.Location = new Point(359, 174);
            this.dataRegistered.MultiSelect = false;
            this.dataRegistered.Name = "dataRegistered";
            this.dataRegistered.RowHeadersVisible = false;
            this.dataRegistered.Size = new Size(310, 303);
            this.dataRegistered.TabIndex = 43;
            this.dataRegistered.CellContentClick +=
                new DataGridViewCellEventHandler(this.dataGridView_CellContentClick);
            // 
            // chkDeleteRegistered
            // 
            this.chkDeleteRegistered.FalseValue = "false";
            this.chkDeleteRegistered.FillWeight = 42.41354F;
            this.chkDeleteRegistered.HeaderText = "";
            this.chkDeleteRegistered.IndeterminateValue = "false";
            this.chkDeleteRegistered.Name = "chkDeleteRegistered";
            this.chkDeleteRegistered.TrueValue = "true";
            // 
            // CompNameRegistered
            // 
            this.CompNameRegistered.FillWeight = 86.07603F;
            this.CompNameRegistered.HeaderText = "Name";
            this.CompNameRegistered.MaxInputLength = 20;
            this.CompNameRegistered.Name = "CompNameRegistered";
            // 
            // btnRenameRegistered
            // 
            this.btnRenameRegistered.HeaderText = "";
            this.btnRenameRegistered.Name = "btnRenameRegistered";
            this.btnRenameRegistered.Resizable = DataGridViewTriState.True;
            this.btnRenameRegistered.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // btnPriorityRegistered
            // 
            this.btnPriorityRegistered.HeaderText = "";
            this.btnPriorityRegistered.Name = "btnPriorityRegistered";
            this.btnPriorityRegistered.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // btnHome
            // 
            this.btnHome.BackColor = Color.Transparent;
            this.btnHome.BackgroundImage = ((Image) (resources.GetObject("btnHome.BackgroundImage")));
            this.btnHome.BackgroundImageLayout = ImageLayout.Zoom;
            this.btnHome.FlatAppearance.BorderSize = 0;
            this.btnHome.FlatStyle = FlatStyle.Flat;
            this.btnHome.Location = new Point(22, 9);
            this.btnHome.Name = "btnHome";
            this.btnHome.Size = new Size(78, 78);
            this.btnHome.TabIndex = 13;
            this.btnHome.UseVisualStyleBackColor = false;
            this.btnHome.Click += new EventHandler(this.btnHome_Click);
            // 
            // RegCompButton
            // 
            this.RegCompButton.BackColor = Color.Transparent;
            this.RegCompButton.BackgroundImage =
                ((Image) (resources.GetObject("RegCompButton.BackgroundImage")));
            this.RegCompButton.BackgroundImageLayout = ImageLayout.Zoom;
            this.RegCompButton.FlatAppearance.BorderSize = 0;
            this.RegCompButton.FlatStyle = FlatStyle.Flat;
            this.RegCompButton.Location = new Point(115, 9);
            this.RegCompButton.Name = "RegCompButton";
            this.RegCompButton.Size = new Size(78, 78);
            this.RegCompButton.TabIndex = 44;
            this.RegCompButton.UseVisualStyleBackColor = false;
            this.RegCompButton.Click += new EventHandler(this.RegCompButton_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = Color.Transparent;
            this.btnHelp.BackgroundImage = ((Image) (resources.GetObject("btnHelp.BackgroundImage")));
            this.btnHelp.BackgroundImageLayout = ImageLayout.Zoom;
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatStyle = FlatStyle.Flat;
            this.btnHelp.Location = new Point(301, 9);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new Size(78, 78);
            this.btnHelp.TabIndex = 45;
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
            // 
            // lblWaitMessage
            // 
            this.lblWaitMessage.AutoSize = true;
            this.lblWaitMessage.BackColor = Color.Transparent;
            this.lblWaitMessage.ForeColor = SystemColors.ButtonFace;
            this.lblWaitMessage.Location = new Point(161, 488);
            this.lblWaitMessage.Name = "lblWaitMessage";
            this.lblWaitMessage.Size = new Size(391, 13);
            this.lblWaitMessage.TabIndex = 46;
            this.lblWaitMessage.Text = WAIT_MESSAGE;
            // 
            // FormComputers
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = ((Image) (resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(709, 550);
            this.Controls.Add(this.lblWaitMessage);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.RegCompButton);
            this.Controls.Add(this.btnHome);
            this.Controls.Add(this.dataRegistered);
            this.Controls.Add(this.dataUnconfirmed);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnDelete);
            this.DoubleBuffered = true;
            this.Icon = ((Icon) (resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new Size(725, 586);
            this.MinimumSize = new Size(725, 586);
            this.Name = "FormComputers";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SyncDesk - Manage Computers";
            this.Load += new EventHandler(this.FormComputers_Load);
            ((ISupportInitialize) (this.dataUnconfirmed)).EndInit();
            ((ISupportInitialize) (this.dataRegistered)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// The designer leaves WAIT_MESSAGE on the label, so it is blanked here. It is shown again
        /// only during a delete.
        /// </summary>
        private void FormComputers_Load(object sender, EventArgs e)
        {
            loadComputerLists();
            GetCurrentComputerId();

            // Reset wait message.
            lblWaitMessage.Text = "";
        }

        #region Button Events

        /// <summary>
        /// This method handles clicks on the rename/save and task priority buttons in the datagridview.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Either grid can be the sender because both register this handler, so every lookup
            // goes through gridview and not a named field.
            DataGridView gridview = (DataGridView) sender;
            DataGridViewCell cell = gridview[e.ColumnIndex, e.RowIndex];

            // The name cell is fetched before the column check because both the rename branch and
            // the priority branch read it.
            DataGridViewTextBoxCell nameCell = (DataGridViewTextBoxCell) gridview[NAME_COLUMN, e.RowIndex];

            if (e.ColumnIndex == RENAME_COLUMN)
            {
                if (cell.Value.Equals(RENAME) == true)
                {
                    // The name cell is unlocked only for this row. Its limit is raised to 30
                    // characters, over the column's designer limit of 20, and BeginEdit(true)
                    // opens it with its text selected.
                    nameCell.ReadOnly = false;
                    nameCell.MaxInputLength = 30;
                    nameCell.Selected = true;
                    gridview.BeginEdit(true);

                    // The label changes to SAVE, so the next click on this cell goes to the save
                    // branch below.
                    cell.Value = SAVE;
                }
                else
                {
                    try
                    {
                        bool hasError = false;

                        // check to see if the computer name does not exist
                        string name = null;
                        // A cleared cell can hold null. In that case name stays null and the
                        // IsNullOrEmpty check below rejects it.
                        if (nameCell.Value != null)
                            name = nameCell.Value.ToString().Trim();

                        // check if not empty string
                        if (string.IsNullOrEmpty(name))
                        {
                            // display the custom message box
                            FormCustomMessageBox.ShowBox(
                                "Computer name cannot be empty.", " Invalid Input",
                                FormCustomMessageBox.MsgImage.Computer,
                                FormCustomMessageBox.Msgbutton.OK);

                            hasError = true;
                        }
                        // check if there are not illegal characters
                        else if (Utilities.IsValidInput(name) == false)
                        {
                            // display the custom message box
                            FormCustomMessageBox.ShowBox(
                                "Computer name cannot contain --, ' or \" characters.", " Invalid Input",
                                FormCustomMessageBox.MsgImage.Warning,
                                FormCustomMessageBox.Msgbutton.OK);

                            hasError = true;
                        }

                        // if there is an error, select and go into edit mode
                        if (hasError == true)
                        {
                            nameCell.Selected = true;
                            gridview.BeginEdit(true);
                            return;
                        }

                        // The Tag holds the ComputerID as a string, set in loadDataGridView. For
                        // example, Tag "7" renames computer 7. The facade is called before the
                        // grid is touched, so a throw leaves the cell editable and the button
                        // showing SAVE.
                        SyncDeskProgram.Facade.RenameComputer(Int32.Parse(cell.Tag.ToString()), name);

                        // The trimmed name is written back, so "  Lab PC " is shown as "Lab PC".
                        // The cell is then locked again and the button reverts to RENAME.
                        nameCell.Value = name;
                        nameCell.ReadOnly = true;
                        cell.Value = RENAME;
                    }
                    catch (UniqueNameExistsException exc)
                    {
                        // display the custom message box
                        FormCustomMessageBox.ShowBox(
                            exc.Message, " Computer Name Exists",
                            FormCustomMessageBox.MsgImage.Warning,
                            FormCustomMessageBox.Msgbutton.OK);

                        // When the name is already taken, the edit stays open so the user can
                        // choose another name without clicking RENAME again.
                        nameCell.Selected = true;
                        gridview.BeginEdit(true);
                        
                    }
                    catch (Exception exc)
                    {
                        // display the custom message box
                        FormCustomMessageBox.ShowBox(
                            exc.Message, " ERROR",
                            FormCustomMessageBox.MsgImage.Error,
                            FormCustomMessageBox.Msgbutton.OK);

                        nameCell.Selected = true;
                        gridview.BeginEdit(true);
                    }
                }
            }

            // This opens a modal priorities dialog for the clicked row. It passes the trimmed name
            // and the id parsed from the priority button's Tag.
            if (e.ColumnIndex == PRIORITY_COLUMN)
            {
                FormSetTaskPrioritiesByComputer priorities = new FormSetTaskPrioritiesByComputer();
                priorities.ComputerName = nameCell.Value.ToString().Trim();
                priorities.ComputerId = Int32.Parse(cell.Tag.ToString());

                priorities.ShowDialog();
                Show();
            }
        }

        /// <summary>
        /// This method loads the registered and unconfirmed computer lists from the db.
        /// </summary>
        private void loadComputerLists()
        {
            // Each list goes into its own grid. loadDataGridView clears rows first, so this method
            // also serves as the refresh after a delete or a registration.
            loadDataGridView(dataRegistered, SyncDeskProgram.Facade.GetRegisteredComputerList());
            loadDataGridView(dataUnconfirmed, SyncDeskProgram.Facade.GetUnrecognizedComputerList());
        }

        /// <summary>
        /// This method loads the computers into specific datagridviews.
        /// </summary>
        /// <param name="datagrid"> </param>
        /// <param name="computers"> </param>
        private void loadDataGridView(DataGridView datagrid, ArrayList computers)
        {
            // Without this clear, each reload would append duplicate rows.
            datagrid.Rows.Clear(); // For refresh purposes

            datagrid.RowHeadersVisible = false;
            // The labels above the grids act as titles, so column headers are hidden.
            datagrid.ColumnHeadersVisible = false;

            datagrid.DefaultCellStyle.SelectionBackColor = Color.White;
            datagrid.DefaultCellStyle.SelectionForeColor = Color.Black;

            // set column widths and resizing 
            datagrid.Columns[DELETE_COLUMN].MinimumWidth = 20;
            // In Fill mode the weights split the width in proportion. For 20, 150, 60 and 85 (sum
            // 315), the name column gets 150/315, about 48% of the width. The minimum widths keep
            // the checkbox and button text from being squeezed.
            datagrid.Columns[DELETE_COLUMN].FillWeight = 20;
            datagrid.Columns[DELETE_COLUMN].Resizable = DataGridViewTriState.False;

            // set column widths and resizing 
            datagrid.Columns[NAME_COLUMN].FillWeight = 150;
            datagrid.Columns[NAME_COLUMN].Resizable = DataGridViewTriState.False;

            // set column widths and resizing 
            datagrid.Columns[RENAME_COLUMN].MinimumWidth = 60;
            datagrid.Columns[RENAME_COLUMN].FillWeight = 60;
            datagrid.Columns[RENAME_COLUMN].Resizable = DataGridViewTriState.False;
            datagrid.Columns[RENAME_COLUMN].SortMode = DataGridViewColumnSortMode.NotSortable;

            // set column widths and resizing 
            datagrid.Columns[PRIORITY_COLUMN].MinimumWidth = 85;
            datagrid.Columns[PRIORITY_COLUMN].FillWeight = 85;
            datagrid.Columns[PRIORITY_COLUMN].Resizable = DataGridViewTriState.False;
            datagrid.Columns[PRIORITY_COLUMN].SortMode = DataGridViewColumnSortMode.NotSortable;

            foreach (Computer computer in computers)
            {
                int rowIndex = datagrid.Rows.Add();

                // The row's own cells are set up in place: Mono's cell indexer inserts a cell
                // rather than replacing it.
                DataGridViewCheckBoxCell chkBox = (DataGridViewCheckBoxCell) datagrid.Rows[rowIndex].Cells[DELETE_COLUMN];
                // The checkbox's TrueValue is set to the ComputerID. btnDelete_Click reads the id
                // back from TrueValue, and it reads the checked state from EditedFormattedValue,
                // not from Value.
                chkBox.TrueValue = computer.ComputerID;

                // The name is shown as stored. Trimming only happens on save and when opening the
                // priorities dialog.
                datagrid.Rows[rowIndex].Cells[NAME_COLUMN].Value = computer.ComputerName;
                // Read-only per cell, not per column, so that Rename can open this one cell:
                // under Mono a read-only column keeps all its cells read-only.
                datagrid.Rows[rowIndex].Cells[NAME_COLUMN].ReadOnly = true;

                DataGridViewButtonCell renameBtn = (DataGridViewButtonCell) datagrid.Rows[rowIndex].Cells[RENAME_COLUMN];
                // Both button cells carry the id as a string, so the click handler can find the
                // computer whichever button was pressed.
                renameBtn.Tag = computer.ComputerID.ToString();
                renameBtn.Value = RENAME;

                DataGridViewButtonCell setPriorityBtn = (DataGridViewButtonCell) datagrid.Rows[rowIndex].Cells[PRIORITY_COLUMN];
                setPriorityBtn.Tag = computer.ComputerID.ToString();
                setPriorityBtn.Value = PRIORITY;

                // set row heights and resizing 
                datagrid.Rows[rowIndex].Resizable = DataGridViewTriState.False;
            }

            datagrid.Refresh();
        }

        /// <summary>
        /// This method handles the event when computers have been selected by the user for deletion.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Ids from both grids go into one list, so a single RemoveComputers call handles the
            // whole selection.
            ArrayList computerIds = new ArrayList();
            bool isSelfDelete = false;

            string msg = "These computer(s) will be deleted from any existing tasks. If the tasks affected have no more computers associated with it, it will be deleted as well."
                            + Environment.NewLine + "Are you sure you would like to continue?";

            // this is for the unconfirmed computers
            foreach (DataGridViewRow row in dataUnconfirmed.Rows)
            {
                DataGridViewCheckBoxCell chkBox = (DataGridViewCheckBoxCell) row.Cells[DELETE_COLUMN];

                // EditedFormattedValue is read so that a box ticked a moment ago counts even while
                // its cell is still in edit mode. Its string form, "True" or "False", is what
                // bool.Parse accepts.
                if (bool.Parse(chkBox.EditedFormattedValue.ToString()) == true)
                    computerIds.Add(Int32.Parse(chkBox.TrueValue.ToString()));
            }

            // this is for the registered computers
            foreach (DataGridViewRow row in dataRegistered.Rows)
            {
                DataGridViewCheckBoxCell chkBox = (DataGridViewCheckBoxCell) row.Cells[DELETE_COLUMN];

                if (bool.Parse(chkBox.EditedFormattedValue.ToString()) == true)
                {
                    int compId = Int32.Parse(chkBox.TrueValue.ToString());
                    computerIds.Add(compId);

                    // Only the registered grid is checked against currentComputerId. When this
                    // computer is not registered the field is -1, and isSelfDelete is set only if
                    // a ticked registered row's id equals it.
                    if (compId == currentComputerId)
                        isSelfDelete = true;
                }
            }

            // With nothing ticked, only a notice is shown and no facade call is made.
            if (computerIds.Count == 0)
            {
                // display the custom message box
                FormCustomMessageBox.ShowBox(
                    "None of the computer(s) are selected. Please select any and try again!",
                    " Computer not selected", FormCustomMessageBox.MsgImage.Computer,
                    FormCustomMessageBox.Msgbutton.OK);
            }
            else
            {
                // Deleting the current computer is refused while SyncTasksHandler.HasTasks() is
                // true. Deleting other computers is not blocked by this check.
                if (isSelfDelete && SyncTasksHandler.HasTasks())
                {
                    FormCustomMessageBox.ShowBox(
                        "The current computer cannot be deleted while syncing is still in progress.",
                        " Cannot Delete",
                        FormCustomMessageBox.MsgImage.SyncLogo,
                        FormCustomMessageBox.Msgbutton.OK);
                }

                else
                {
                    // A self-delete gets an extra warning placed before the usual confirmation
                    // text.
                    if (isSelfDelete)
                        msg = "You have selected the current computer to be deleted." + Environment.NewLine + Environment.NewLine + msg;

                    // display the custom message box
                    string result = FormCustomMessageBox.ShowBox(msg, " Delete Confirmation",
                                                                 FormCustomMessageBox.MsgImage.Question,
                                                                 FormCustomMessageBox.Msgbutton.YesNo);
                    // ShowBox returns the pressed button's text. Only an exact "Yes" continues,
                    // and any other result leaves everything unchanged.
                    if (result.CompareTo("Yes") == 0)
                    {
                      
                        try
                        {
							lblWaitMessage.Text = WAIT_MESSAGE;
							// Refresh paints the wait text at once, because RemoveComputers runs
							// on the UI thread and would otherwise block the repaint until it
							// finishes.
							lblWaitMessage.Refresh();
							SyncDeskProgram.Facade.RemoveComputers(computerIds);
                        }
                        catch (Exception exc)
                        {
                            // A temporary TopMost owner keeps the error box above other windows.
                            // The owner is disposed once the box closes.
                            Form lForm = new Form();
                            lForm.TopMost = true;
                            MessageBox.Show(lForm, exc.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            lForm.Dispose();

                        }
						finally
						{
							//reset wait message
							lblWaitMessage.Text = "";
						}

                        // The lists reload after both success and failure, so the grids show what
                        // the facade really holds after a partial or failed removal.
                        loadComputerLists();
                    }
                }
            }
        }

        /// <summary>
        /// This method handles the event when the button to register a new computer is selected.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RegCompButton_Click(object sender, EventArgs e)
        {
            // Registration may change whether this computer is registered, so the cached id is
            // refreshed before the grids are reloaded.
            new FormRegisterComputer().ShowDialog();
            GetCurrentComputerId();
            loadComputerLists();

            this.BringToFront();
        }


        /// <summary>
        /// This method launches the Help form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            new FormHelp().ShowDialog();
            
        }

        #endregion

        /// <summary>
        /// This method handles the event when the back button is selected.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHome_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Holds the current computer's id, or -1 when it is not registered. It is set on load and
        /// after registering, and read only by btnDelete_Click.
        /// </summary>
        int currentComputerId;
        private void GetCurrentComputerId()
        {
            if (SyncDeskProgram.Facade.IsCurrentComputerRegistered())
                currentComputerId = SyncDeskProgram.Facade.GetCurrentComputerId();
            else
                currentComputerId = -1;

        }
    }
}
