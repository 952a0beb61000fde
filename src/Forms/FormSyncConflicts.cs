/*
 * Shows the conflicts passed to the constructor in a grid and resolves them through the facade.
 * Load makes one row per SyncConflict and keeps the conflict in the row's Tag; each row's action
 * cell starts empty. Do this! resolves only the rows that have an action chosen, while Resolve All
 * applies the combo box's choice to every row. Both go through ResolveRows, which removes each row
 * it resolves and closes the form once the grid is empty.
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
    /// This form shows the conflicts of a synchronization and resolves them, one by one or all at
    /// once. Conflicts left when it closes come back at the next synchronization.
    /// </summary>
    public class FormSyncConflicts : Form
    {
        /// <summary>
        /// The displayed text doubles as the action key. ResolveRows compares the chosen value to
        /// USE_COMPUTER, and any other value means the other computers' version.
        /// </summary>
        private const string USE_COMPUTER = "Use this computer's version";
        private const string USE_ED = "Use the other computers' version";
        /// <summary>
        /// These indices must match the column order passed to Columns.AddRange.
        /// </summary>
        private const int TASK_COLUMN = 0;
        private const int PATH_COLUMN = 1;
        private const int CONFLICT_COLUMN = 2;
        private const int ACTION_COLUMN = 3;

        #region Components

        private Label lblTitle;
        private DataGridView dataConflicts;
        private DataGridViewTextBoxColumn columnTask;
        private DataGridViewTextBoxColumn columnPath;
        private DataGridViewTextBoxColumn columnConflict;
        private DataGridViewComboBoxColumn columnAction;
        private Button btnDoThis;
        private Label lblResolveAll;
        private ComboBox cmbResolveAll;
        private Button btnResolveAll;

        #endregion

        /// <summary>
        /// Only Load reads this list; resolved conflicts are removed from the grid, not from here.
        /// </summary>
        private ArrayList conflicts;

        #region Initialization

        public FormSyncConflicts(ArrayList conflicts)
        {
            this.conflicts = conflicts;
            InitializeComponent();
        }

        /// <summary>
        /// This method initializes the components (conflict grid, action choices and buttons) of
        /// the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.dataConflicts = new DataGridView();
            this.columnTask = new DataGridViewTextBoxColumn();
            this.columnPath = new DataGridViewTextBoxColumn();
            this.columnConflict = new DataGridViewTextBoxColumn();
            this.columnAction = new DataGridViewComboBoxColumn();
            this.btnDoThis = new Button();
            this.lblResolveAll = new Label();
            this.cmbResolveAll = new ComboBox();
            this.btnResolveAll = new Button();
            ((ISupportInitialize)(this.dataConflicts)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            this.lblTitle.Location = new Point(15, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Text = "These files were changed both here and on another computer:";
            // 
            // columns
            // 
            this.columnTask.HeaderText = "Task";
            this.columnTask.ReadOnly = true;
            this.columnTask.FillWeight = 15;
            this.columnPath.HeaderText = "Path";
            this.columnPath.ReadOnly = true;
            this.columnPath.FillWeight = 35;
            this.columnConflict.HeaderText = "Conflict";
            this.columnConflict.ReadOnly = true;
            this.columnConflict.FillWeight = 30;
            this.columnAction.HeaderText = "Choose an Action";
            this.columnAction.Items.AddRange(new object[] { USE_COMPUTER, USE_ED });
            this.columnAction.FillWeight = 20;
            // 
            // dataConflicts
            // 
            this.dataConflicts.AllowUserToAddRows = false;
            this.dataConflicts.AllowUserToDeleteRows = false;
            this.dataConflicts.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dataConflicts.BackgroundColor = Color.White;
            this.dataConflicts.Columns.AddRange(new DataGridViewColumn[] {
            this.columnTask,
            this.columnPath,
            this.columnConflict,
            this.columnAction});
            this.dataConflicts.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dataConflicts.Location = new Point(15, 40);
            this.dataConflicts.Name = "dataConflicts";
            this.dataConflicts.RowHeadersVisible = false;
            this.dataConflicts.Size = new Size(760, 260);
            this.dataConflicts.TabIndex = 0;
            // 
            // btnDoThis
            // 
            this.btnDoThis.Location = new Point(675, 310);
            this.btnDoThis.Name = "btnDoThis";
            this.btnDoThis.Size = new Size(100, 28);
            this.btnDoThis.TabIndex = 1;
            this.btnDoThis.Text = "Do this!";
            this.btnDoThis.Click += new EventHandler(this.btnDoThis_Click);
            // 
            // lblResolveAll
            // 
            this.lblResolveAll.AutoSize = true;
            this.lblResolveAll.Location = new Point(15, 317);
            this.lblResolveAll.Name = "lblResolveAll";
            this.lblResolveAll.Text = "For all conflicts:";
            // 
            // cmbResolveAll
            // 
            this.cmbResolveAll.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbResolveAll.Items.AddRange(new object[] { USE_COMPUTER, USE_ED });
            this.cmbResolveAll.Location = new Point(110, 313);
            this.cmbResolveAll.Name = "cmbResolveAll";
            this.cmbResolveAll.SelectedIndex = 0;
            this.cmbResolveAll.Size = new Size(230, 21);
            this.cmbResolveAll.TabIndex = 2;
            // 
            // btnResolveAll
            // 
            this.btnResolveAll.Location = new Point(350, 310);
            this.btnResolveAll.Name = "btnResolveAll";
            this.btnResolveAll.Size = new Size(100, 28);
            this.btnResolveAll.TabIndex = 3;
            this.btnResolveAll.Text = "Resolve All";
            this.btnResolveAll.Click += new EventHandler(this.btnResolveAll_Click);
            // 
            // FormSyncConflicts
            // 
            this.BackColor = Color.White;
            this.ClientSize = new Size(790, 355);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.dataConflicts);
            this.Controls.Add(this.btnDoThis);
            this.Controls.Add(this.lblResolveAll);
            this.Controls.Add(this.cmbResolveAll);
            this.Controls.Add(this.btnResolveAll);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FormSyncConflicts";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "SyncDesk - Synchronization Conflicts";
            this.Load += new EventHandler(this.FormSyncConflicts_Load);
            ((ISupportInitialize)(this.dataConflicts)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Events

        private void FormSyncConflicts_Load(object sender, EventArgs e)
        {
            foreach (SyncConflict conflict in conflicts)
            {
                // The row keeps its SyncConflict in Tag so ResolveRows can pass the same object
                // back to the facade.
                int rowIndex = dataConflicts.Rows.Add();
                DataGridViewRow row = dataConflicts.Rows[rowIndex];
                row.Tag = conflict;
                row.Cells[TASK_COLUMN].Value = conflict.TaskName;
                row.Cells[PATH_COLUMN].Value = conflict.Path;
                row.Cells[CONFLICT_COLUMN].Value = conflict.ToString();
            }
        }

        /// <summary>
        /// Resolves the rows with an action chosen; the others stay.
        /// </summary>
        private void btnDoThis_Click(object sender, EventArgs e)
        {
            // EditOnEnter keeps the current cell in edit mode, so EndEdit commits a combo choice
            // still being edited. Without it, the last pick could read as null and its row would
            // be skipped.
            dataConflicts.EndEdit();

            ArrayList chosenRows = new ArrayList();
            foreach (DataGridViewRow row in dataConflicts.Rows)
            {
                // A null action cell means no choice was made for that row.
                if (row.Cells[ACTION_COLUMN].Value != null)
                    chosenRows.Add(row);
            }

            if (chosenRows.Count == 0)
            {
                FormCustomMessageBox.ShowBox("Please choose an action for at least one conflict.", " No action chosen",
                    FormCustomMessageBox.MsgImage.Information, FormCustomMessageBox.Msgbutton.OK);
                return;
            }

            // Passing null makes ResolveRows read each row's own action cell instead of one shared
            // action.
            ResolveRows(chosenRows, null);
        }

        private void btnResolveAll_Click(object sender, EventArgs e)
        {
            dataConflicts.EndEdit();
            // The rows are copied into a new ArrayList because ResolveRows removes rows from the
            // grid while it loops. The combo box is a drop-down list that starts at index 0, so
            // SelectedItem has a value.
            ResolveRows(new ArrayList(dataConflicts.Rows), cmbResolveAll.SelectedItem.ToString());
        }

        #endregion

        /// <summary>
        /// Resolves each row with the given action, or with its own when none is given. A row whose
        /// resolution fails stays; the form closes when no row is left.
        /// </summary>
        private void ResolveRows(ArrayList rows, string action)
        {
            foreach (DataGridViewRow row in rows)
            {
                // When action is null, only rows whose action cell was non-null reach this point.
                string rowAction = action ?? row.Cells[ACTION_COLUMN].Value.ToString();
                // Any text other than USE_COMPUTER maps to UseEDInstance.
                ConflictResolveType type = rowAction == USE_COMPUTER ? ConflictResolveType.UseComputerInstance : ConflictResolveType.UseEDInstance;

                try
                {
                    SyncDeskProgram.Facade.ResolveConflict((SyncConflict)row.Tag, type);
                    // The row is removed only after ResolveConflict returns, so a failing row
                    // stays for another try. Each failure shows its own error box, and the loop
                    // goes on to the next row.
                    dataConflicts.Rows.Remove(row);
                }
                catch (Exception exc)
                {
                    FormCustomMessageBox.ShowBox(exc.Message, " ERROR",
                        FormCustomMessageBox.MsgImage.Error, FormCustomMessageBox.Msgbutton.OK);
                }
            }

            // After Do this! leaves some rows without an action, the grid is not empty and the
            // form stays open.
            if (dataConflicts.Rows.Count == 0)
                Close();
        }
    }
}
