namespace SyncDesk.Forms
{
    partial class FormTasks
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTasks));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.actionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCreateTask = new System.Windows.Forms.Button();
            this.btnDeleteTask = new System.Windows.Forms.Button();
            this.btnHome = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelSync = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBarSync = new System.Windows.Forms.ToolStripProgressBar();
            this.tabControlTaskProperties = new System.Windows.Forms.TabControl();
            this.tabPageTaskProperties = new System.Windows.Forms.TabPage();
            this.listBoxAddComputer = new System.Windows.Forms.ListBox();
            this.labelFolderPathInComp = new System.Windows.Forms.Label();
            this.textBoxFolderPathInComputer = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.labelTaskName = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.listBoxTaskComputers = new System.Windows.Forms.ListBox();
            this.textBoxTaskName = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panelTaskList = new System.Windows.Forms.Panel();
            this.labelTaskList = new System.Windows.Forms.Label();
            this.panelTaskProperties = new System.Windows.Forms.Panel();
            this.labelTaskProperties = new System.Windows.Forms.Label();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.dataGridViewTaskList = new System.Windows.Forms.DataGridView();
            this.columnDelete = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.columnEdit = new System.Windows.Forms.DataGridViewImageColumn();
            this.columnSync = new System.Windows.Forms.DataGridViewImageColumn();
            this.comboBoxGetTasksByComputer = new System.Windows.Forms.ComboBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.workerSync = new System.ComponentModel.BackgroundWorker();
            this.timerSync = new System.Windows.Forms.Timer(this.components);
            this.btnHelp = new System.Windows.Forms.Button();
            this.lblFolderPathMessage = new System.Windows.Forms.Label();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.statusStrip1.SuspendLayout();
            this.tabControlTaskProperties.SuspendLayout();
            this.tabPageTaskProperties.SuspendLayout();
            this.panelTaskList.SuspendLayout();
            this.panelTaskProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTaskList)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(734, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewToolStripMenuItem.Text = "View";
            // 
            // actionToolStripMenuItem
            // 
            this.actionToolStripMenuItem.Name = "actionToolStripMenuItem";
            this.actionToolStripMenuItem.Size = new System.Drawing.Size(54, 20);
            this.actionToolStripMenuItem.Text = "Action";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // btnCreateTask
            // 
            this.btnCreateTask.BackColor = System.Drawing.Color.Transparent;
            this.btnCreateTask.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCreateTask.BackgroundImage")));
            this.btnCreateTask.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnCreateTask.FlatAppearance.BorderSize = 0;
            this.btnCreateTask.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCreateTask.Location = new System.Drawing.Point(115, 10);
            this.btnCreateTask.Name = "btnCreateTask";
            this.btnCreateTask.Size = new System.Drawing.Size(78, 78);
            this.btnCreateTask.TabIndex = 1;
            this.btnCreateTask.UseVisualStyleBackColor = false;
            this.btnCreateTask.Click += new System.EventHandler(this.btnCreateTask_Click);
            // 
            // btnDeleteTask
            // 
            this.btnDeleteTask.BackColor = System.Drawing.Color.Transparent;
            this.btnDeleteTask.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnDeleteTask.BackgroundImage")));
            this.btnDeleteTask.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnDeleteTask.FlatAppearance.BorderSize = 0;
            this.btnDeleteTask.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteTask.Location = new System.Drawing.Point(208, 10);
            this.btnDeleteTask.Name = "btnDeleteTask";
            this.btnDeleteTask.Size = new System.Drawing.Size(78, 78);
            this.btnDeleteTask.TabIndex = 3;
            this.btnDeleteTask.UseVisualStyleBackColor = false;
            this.btnDeleteTask.Click += new System.EventHandler(this.btnDeleteTask_Click);
            // 
            // btnHome
            // 
            this.btnHome.BackColor = System.Drawing.Color.Transparent;
            this.btnHome.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnHome.BackgroundImage")));
            this.btnHome.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnHome.FlatAppearance.BorderSize = 0;
            this.btnHome.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHome.Location = new System.Drawing.Point(22, 10);
            this.btnHome.Name = "btnHome";
            this.btnHome.Size = new System.Drawing.Size(78, 78);
            this.btnHome.TabIndex = 5;
            this.btnHome.UseVisualStyleBackColor = false;
            this.btnHome.Click += new System.EventHandler(this.btnHome_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.Snow;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelSync,
            this.toolStripProgressBarSync});
            this.statusStrip1.Location = new System.Drawing.Point(0, 632);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(779, 22);
            this.statusStrip1.TabIndex = 13;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabelSync
            // 
            this.toolStripStatusLabelSync.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabelSync.ForeColor = System.Drawing.Color.DarkRed;
            this.toolStripStatusLabelSync.Name = "toolStripStatusLabelSync";
            this.toolStripStatusLabelSync.Size = new System.Drawing.Size(123, 17);
            this.toolStripStatusLabelSync.Text = "Syncing in progress...";
            // 
            // toolStripProgressBarSync
            // 
            this.toolStripProgressBarSync.MarqueeAnimationSpeed = 50;
            this.toolStripProgressBarSync.Maximum = 50;
            this.toolStripProgressBarSync.Name = "toolStripProgressBarSync";
            this.toolStripProgressBarSync.Size = new System.Drawing.Size(100, 16);
            this.toolStripProgressBarSync.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // tabControlTaskProperties
            // 
            this.tabControlTaskProperties.Controls.Add(this.tabPageTaskProperties);
            this.tabControlTaskProperties.Location = new System.Drawing.Point(371, 214);
            this.tabControlTaskProperties.Name = "tabControlTaskProperties";
            this.tabControlTaskProperties.SelectedIndex = 0;
            this.tabControlTaskProperties.Size = new System.Drawing.Size(373, 382);
            this.tabControlTaskProperties.TabIndex = 14;
            // 
            // tabPageTaskProperties
            // 
            this.tabPageTaskProperties.BackColor = System.Drawing.Color.Transparent;
            this.tabPageTaskProperties.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabPageTaskProperties.Controls.Add(this.lblFolderPathMessage);
            this.tabPageTaskProperties.Controls.Add(this.listBoxAddComputer);
            this.tabPageTaskProperties.Controls.Add(this.labelFolderPathInComp);
            this.tabPageTaskProperties.Controls.Add(this.textBoxFolderPathInComputer);
            this.tabPageTaskProperties.Controls.Add(this.btnSave);
            this.tabPageTaskProperties.Controls.Add(this.btnReset);
            this.tabPageTaskProperties.Controls.Add(this.labelTaskName);
            this.tabPageTaskProperties.Controls.Add(this.btnDelete);
            this.tabPageTaskProperties.Controls.Add(this.btnAdd);
            this.tabPageTaskProperties.Controls.Add(this.listBoxTaskComputers);
            this.tabPageTaskProperties.Controls.Add(this.textBoxTaskName);
            this.tabPageTaskProperties.Location = new System.Drawing.Point(4, 22);
            this.tabPageTaskProperties.Name = "tabPageTaskProperties";
            this.tabPageTaskProperties.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageTaskProperties.Size = new System.Drawing.Size(365, 356);
            this.tabPageTaskProperties.TabIndex = 0;
            this.tabPageTaskProperties.Text = "General";
            // 
            // listBoxAddComputer
            // 
            this.listBoxAddComputer.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxAddComputer.FormattingEnabled = true;
            this.listBoxAddComputer.ItemHeight = 18;
            this.listBoxAddComputer.Location = new System.Drawing.Point(10, 96);
            this.listBoxAddComputer.Name = "listBoxAddComputer";
            this.listBoxAddComputer.Size = new System.Drawing.Size(133, 94);
            this.listBoxAddComputer.Sorted = true;
            this.listBoxAddComputer.TabIndex = 89;
            this.listBoxAddComputer.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBoxAddComputer_MouseDoubleClick);
            // 
            // labelFolderPathInComp
            // 
            this.labelFolderPathInComp.AutoSize = true;
            this.labelFolderPathInComp.Location = new System.Drawing.Point(123, 223);
            this.labelFolderPathInComp.Name = "labelFolderPathInComp";
            this.labelFolderPathInComp.Size = new System.Drawing.Size(126, 13);
            this.labelFolderPathInComp.TabIndex = 10;
            this.labelFolderPathInComp.Text = "Folder Path in Computer :";
            // 
            // textBoxFolderPathInComputer
            // 
            this.textBoxFolderPathInComputer.Location = new System.Drawing.Point(59, 246);
            this.textBoxFolderPathInComputer.Name = "textBoxFolderPathInComputer";
            this.textBoxFolderPathInComputer.ReadOnly = true;
            this.textBoxFolderPathInComputer.Size = new System.Drawing.Size(250, 20);
            this.textBoxFolderPathInComputer.TabIndex = 8;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(190, 303);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(118, 35);
            this.btnSave.TabIndex = 80;
            this.btnSave.Text = "        Save \'n Sync";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnReset
            // 
            this.btnReset.BackColor = System.Drawing.Color.Transparent;
            this.btnReset.Image = ((System.Drawing.Image)(resources.GetObject("btnReset.Image")));
            this.btnReset.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReset.Location = new System.Drawing.Point(59, 303);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(118, 35);
            this.btnReset.TabIndex = 82;
            this.btnReset.Text = "        Reset Task";
            this.btnReset.UseVisualStyleBackColor = false;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // labelTaskName
            // 
            this.labelTaskName.AutoSize = true;
            this.labelTaskName.Location = new System.Drawing.Point(7, 45);
            this.labelTaskName.Name = "labelTaskName";
            this.labelTaskName.Size = new System.Drawing.Size(62, 13);
            this.labelTaskName.TabIndex = 6;
            this.labelTaskName.Text = "Task Name";
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(152, 151);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(65, 30);
            this.btnDelete.TabIndex = 5;
            this.btnDelete.Text = "< Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(152, 110);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(65, 30);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "Add >";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // listBoxTaskComputers
            // 
            this.listBoxTaskComputers.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listBoxTaskComputers.FormattingEnabled = true;
            this.listBoxTaskComputers.ItemHeight = 18;
            this.listBoxTaskComputers.Location = new System.Drawing.Point(226, 96);
            this.listBoxTaskComputers.Name = "listBoxTaskComputers";
            this.listBoxTaskComputers.Size = new System.Drawing.Size(133, 94);
            this.listBoxTaskComputers.TabIndex = 2;
            this.listBoxTaskComputers.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBoxTaskComputers_MouseDoubleClick);
            this.listBoxTaskComputers.SelectedIndexChanged += new System.EventHandler(this.listBoxTaskComputers_SelectedIndexChanged);
            // 
            // textBoxTaskName
            // 
            this.textBoxTaskName.Location = new System.Drawing.Point(107, 45);
            this.textBoxTaskName.MaxLength = 30;
            this.textBoxTaskName.Name = "textBoxTaskName";
            this.textBoxTaskName.Size = new System.Drawing.Size(242, 20);
            this.textBoxTaskName.TabIndex = 0;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 43.39622F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 56.60378F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // panelTaskList
            // 
            this.panelTaskList.BackColor = System.Drawing.Color.Snow;
            this.panelTaskList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelTaskList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelTaskList.Controls.Add(this.labelTaskList);
            this.panelTaskList.Location = new System.Drawing.Point(34, 172);
            this.panelTaskList.Name = "panelTaskList";
            this.panelTaskList.Size = new System.Drawing.Size(320, 32);
            this.panelTaskList.TabIndex = 15;
            // 
            // labelTaskList
            // 
            this.labelTaskList.AutoSize = true;
            this.labelTaskList.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTaskList.Location = new System.Drawing.Point(112, 3);
            this.labelTaskList.Name = "labelTaskList";
            this.labelTaskList.Size = new System.Drawing.Size(82, 24);
            this.labelTaskList.TabIndex = 0;
            this.labelTaskList.Text = "Task List";
            // 
            // panelTaskProperties
            // 
            this.panelTaskProperties.BackColor = System.Drawing.Color.Snow;
            this.panelTaskProperties.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelTaskProperties.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelTaskProperties.Controls.Add(this.labelTaskProperties);
            this.panelTaskProperties.Location = new System.Drawing.Point(371, 172);
            this.panelTaskProperties.Name = "panelTaskProperties";
            this.panelTaskProperties.Size = new System.Drawing.Size(373, 32);
            this.panelTaskProperties.TabIndex = 16;
            // 
            // labelTaskProperties
            // 
            this.labelTaskProperties.AutoSize = true;
            this.labelTaskProperties.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTaskProperties.Location = new System.Drawing.Point(113, 3);
            this.labelTaskProperties.Name = "labelTaskProperties";
            this.labelTaskProperties.Size = new System.Drawing.Size(140, 24);
            this.labelTaskProperties.TabIndex = 1;
            this.labelTaskProperties.Text = "Task Properties";
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // dataGridViewTaskList
            // 
            this.dataGridViewTaskList.AllowUserToAddRows = false;
            this.dataGridViewTaskList.AllowUserToDeleteRows = false;
            this.dataGridViewTaskList.AllowUserToOrderColumns = true;
            this.dataGridViewTaskList.AllowUserToResizeColumns = false;
            this.dataGridViewTaskList.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            this.dataGridViewTaskList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewTaskList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewTaskList.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dataGridViewTaskList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTaskList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewTaskList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewTaskList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnId,
            this.columnDelete,
            this.columnName,
            this.columnEdit,
            this.columnSync});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTaskList.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewTaskList.Location = new System.Drawing.Point(34, 214);
            this.dataGridViewTaskList.Name = "dataGridViewTaskList";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTaskList.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewTaskList.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dataGridViewTaskList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewTaskList.Size = new System.Drawing.Size(320, 382);
            this.dataGridViewTaskList.TabIndex = 85;
            this.dataGridViewTaskList.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridViewTaskList_CellFormatting);
            this.dataGridViewTaskList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewTaskList_CellClick);
            // 
            // columnDelete
            // 
            this.columnDelete.FillWeight = 30F;
            this.columnDelete.HeaderText = "";
            this.columnDelete.Name = "columnDelete";
            // 
            // columnEdit
            // 
            this.columnEdit.FillWeight = 48.51298F;
            this.columnEdit.HeaderText = "Edit";
            this.columnEdit.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.columnEdit.Name = "columnEdit";
            this.columnEdit.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.columnEdit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // columnSync
            // 
            this.columnSync.FillWeight = 61.17304F;
            this.columnSync.HeaderText = "Sync";
            this.columnSync.ImageLayout = System.Windows.Forms.DataGridViewImageCellLayout.Stretch;
            this.columnSync.Name = "columnSync";
            // 
            // comboBoxGetTasksByComputer
            // 
            this.comboBoxGetTasksByComputer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGetTasksByComputer.FormattingEnabled = true;
            this.comboBoxGetTasksByComputer.Items.AddRange(new object[] {
            "All Tasks"});
            this.comboBoxGetTasksByComputer.Location = new System.Drawing.Point(529, 40);
            this.comboBoxGetTasksByComputer.Name = "comboBoxGetTasksByComputer";
            this.comboBoxGetTasksByComputer.Size = new System.Drawing.Size(151, 21);
            this.comboBoxGetTasksByComputer.TabIndex = 86;
            this.comboBoxGetTasksByComputer.SelectedIndexChanged += new System.EventHandler(this.comboBoxGetTasksByComputer_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(486, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 17);
            this.label1.TabIndex = 87;
            this.label1.Text = "View";
            // 
            // timerSync
            // 
            this.timerSync.Interval = 500;
            this.timerSync.Tick += new System.EventHandler(this.timerSync_Tick);
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.Color.Transparent;
            this.btnHelp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnHelp.BackgroundImage")));
            this.btnHelp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnHelp.FlatAppearance.BorderSize = 0;
            this.btnHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelp.Location = new System.Drawing.Point(301, 10);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(78, 78);
            this.btnHelp.TabIndex = 88;
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // lblFolderPathMessage
            // 
            this.lblFolderPathMessage.AutoSize = true;
            this.lblFolderPathMessage.ForeColor = System.Drawing.Color.MediumBlue;
            this.lblFolderPathMessage.Location = new System.Drawing.Point(46, 270);
            this.lblFolderPathMessage.Name = "lblFolderPathMessage";
            this.lblFolderPathMessage.Size = new System.Drawing.Size(272, 13);
            this.lblFolderPathMessage.TabIndex = 90;
            this.lblFolderPathMessage.Text = "Click on an added computer to see its folder path (if any)";
            this.lblFolderPathMessage.Visible = false;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "ID";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Visible = false;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.FillWeight = 155.1556F;
            this.dataGridViewTextBoxColumn2.HeaderText = "Task Name";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 146;
            // 
            // columnId
            // 
            this.columnId.HeaderText = "ID";
            this.columnId.Name = "columnId";
            this.columnId.Visible = false;
            // 
            // columnName
            // 
            this.columnName.FillWeight = 155.1556F;
            this.columnName.HeaderText = "Task Name";
            this.columnName.Name = "columnName";
            // 
            // FormTasks
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(779, 654);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxGetTasksByComputer);
            this.Controls.Add(this.dataGridViewTaskList);
            this.Controls.Add(this.panelTaskProperties);
            this.Controls.Add(this.panelTaskList);
            this.Controls.Add(this.tabControlTaskProperties);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnHome);
            this.Controls.Add(this.btnDeleteTask);
            this.Controls.Add(this.btnCreateTask);
            this.Controls.Add(this.menuStrip1);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(795, 690);
            this.MinimumSize = new System.Drawing.Size(795, 690);
            this.Name = "FormTasks";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SyncDesk - Manage Tasks";
            this.Load += new System.EventHandler(this.TasksWindow_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabControlTaskProperties.ResumeLayout(false);
            this.tabPageTaskProperties.ResumeLayout(false);
            this.tabPageTaskProperties.PerformLayout();
            this.panelTaskList.ResumeLayout(false);
            this.panelTaskList.PerformLayout();
            this.panelTaskProperties.ResumeLayout(false);
            this.panelTaskProperties.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTaskList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem actionToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.Button btnCreateTask;
        private System.Windows.Forms.Button btnDeleteTask;
        private System.Windows.Forms.Button btnHome;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.TabControl tabControlTaskProperties;
        private System.Windows.Forms.TabPage tabPageTaskProperties;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panelTaskList;
        private System.Windows.Forms.Panel panelTaskProperties;
        private System.Windows.Forms.Label labelTaskList;
        private System.Windows.Forms.Label labelTaskProperties;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.DataGridView dataGridViewTaskList;
        private System.Windows.Forms.ListBox listBoxTaskComputers;
        private System.Windows.Forms.TextBox textBoxTaskName;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Label labelTaskName;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.TextBox textBoxFolderPathInComputer;
        private System.Windows.Forms.Label labelFolderPathInComp;
        private System.Windows.Forms.ComboBox comboBoxGetTasksByComputer;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox listBoxAddComputer;
        private System.ComponentModel.BackgroundWorker workerSync;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnId;
        private System.Windows.Forms.DataGridViewCheckBoxColumn columnDelete;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnName;
        private System.Windows.Forms.DataGridViewImageColumn columnEdit;
        private System.Windows.Forms.DataGridViewImageColumn columnSync;
        private System.Windows.Forms.Timer timerSync;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBarSync;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelSync;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.Label lblFolderPathMessage;
    }
}
