namespace SyncDesk.Forms
{
    partial class FormHelp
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormHelp));
            this.lblHelpTitle = new System.Windows.Forms.Label();
            this.btnComputers = new System.Windows.Forms.Button();
            this.btnTasks = new System.Windows.Forms.Button();
            this.pnlComputers = new System.Windows.Forms.Panel();
            this.lstComputers = new System.Windows.Forms.ComboBox();
            this.lblFor = new System.Windows.Forms.Label();
            this.lblManageComputers = new System.Windows.Forms.Label();
            this.shapeContainer5 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.imgManageComputers = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.btnSync = new System.Windows.Forms.Button();
            this.pnlTasks = new System.Windows.Forms.Panel();
            this.lstTasks = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblManageTasks = new System.Windows.Forms.Label();
            this.shapeContainer6 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.imgManageTasks = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.pnlSync = new System.Windows.Forms.Panel();
            this.lstSync = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblSync = new System.Windows.Forms.Label();
            this.shapeContainer4 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.imgSync = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.btnClose = new System.Windows.Forms.PictureBox();
            this.pnlComputers.SuspendLayout();
            this.pnlTasks.SuspendLayout();
            this.pnlSync.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            this.SuspendLayout();
            // 
            // lblHelpTitle
            // 
            this.lblHelpTitle.AutoSize = true;
            this.lblHelpTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblHelpTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 35F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHelpTitle.Location = new System.Drawing.Point(132, 18);
            this.lblHelpTitle.Name = "lblHelpTitle";
            this.lblHelpTitle.Size = new System.Drawing.Size(123, 54);
            this.lblHelpTitle.TabIndex = 0;
            this.lblHelpTitle.Text = "Help";
            // 
            // btnComputers
            // 
            this.btnComputers.BackColor = System.Drawing.Color.Transparent;
            this.btnComputers.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnComputers.BackgroundImage")));
            this.btnComputers.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnComputers.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnComputers.FlatAppearance.BorderSize = 0;
            this.btnComputers.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnComputers.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnComputers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnComputers.Location = new System.Drawing.Point(624, 6);
            this.btnComputers.Name = "btnComputers";
            this.btnComputers.Size = new System.Drawing.Size(104, 100);
            this.btnComputers.TabIndex = 11;
            this.btnComputers.UseVisualStyleBackColor = false;
            this.btnComputers.Click += new System.EventHandler(this.ManageComputersHelpButton_Click);
            // 
            // btnTasks
            // 
            this.btnTasks.BackColor = System.Drawing.Color.Transparent;
            this.btnTasks.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnTasks.BackgroundImage")));
            this.btnTasks.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnTasks.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnTasks.FlatAppearance.BorderSize = 0;
            this.btnTasks.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnTasks.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnTasks.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTasks.Location = new System.Drawing.Point(624, 102);
            this.btnTasks.Name = "btnTasks";
            this.btnTasks.Size = new System.Drawing.Size(104, 100);
            this.btnTasks.TabIndex = 3;
            this.btnTasks.UseVisualStyleBackColor = false;
            this.btnTasks.Click += new System.EventHandler(this.ManageTasksHelpButton_Click);
            // 
            // pnlComputers
            // 
            this.pnlComputers.BackColor = System.Drawing.Color.Transparent;
            this.pnlComputers.BackgroundImage = global::SyncDesk.Properties.Resources.helpBack;
            this.pnlComputers.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlComputers.Controls.Add(this.lstComputers);
            this.pnlComputers.Controls.Add(this.lblFor);
            this.pnlComputers.Controls.Add(this.lblHelpTitle);
            this.pnlComputers.Controls.Add(this.lblManageComputers);
            this.pnlComputers.Controls.Add(this.shapeContainer5);
            this.pnlComputers.Location = new System.Drawing.Point(13, 5);
            this.pnlComputers.Name = "pnlComputers";
            this.pnlComputers.Size = new System.Drawing.Size(620, 570);
            this.pnlComputers.TabIndex = 24;
            this.pnlComputers.Visible = false;
            // 
            // lstComputers
            // 
            this.lstComputers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstComputers.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstComputers.FormattingEnabled = true;
            this.lstComputers.Items.AddRange(new object[] {
            "Managing Computers",
            "Registering a Computer",
            "Renaming a Computer",
            "Deleting Computers",
            "Setting Computer Task Priorities"});
            this.lstComputers.Location = new System.Drawing.Point(301, 42);
            this.lstComputers.Name = "lstComputers";
            this.lstComputers.Size = new System.Drawing.Size(200, 23);
            this.lstComputers.TabIndex = 30;
            this.lstComputers.SelectedIndexChanged += new System.EventHandler(this.lstComputers_SelectedIndexChanged);
            // 
            // lblFor
            // 
            this.lblFor.AutoSize = true;
            this.lblFor.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFor.Location = new System.Drawing.Point(262, 45);
            this.lblFor.Name = "lblFor";
            this.lblFor.Size = new System.Drawing.Size(25, 17);
            this.lblFor.TabIndex = 29;
            this.lblFor.Text = "for";
            // 
            // lblManageComputers
            // 
            this.lblManageComputers.AutoSize = true;
            this.lblManageComputers.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblManageComputers.Image = global::SyncDesk.Properties.Resources.notebook_help;
            this.lblManageComputers.Location = new System.Drawing.Point(11, 391);
            this.lblManageComputers.MinimumSize = new System.Drawing.Size(600, 170);
            this.lblManageComputers.Name = "lblManageComputers";
            this.lblManageComputers.Size = new System.Drawing.Size(600, 170);
            this.lblManageComputers.TabIndex = 28;
            this.lblManageComputers.Text = resources.GetString("lblManageComputers.Text");
            // 
            // shapeContainer5
            // 
            this.shapeContainer5.Location = new System.Drawing.Point(0, 0);
            this.shapeContainer5.Margin = new System.Windows.Forms.Padding(0);
            this.shapeContainer5.Name = "shapeContainer5";
            this.shapeContainer5.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.imgManageComputers});
            this.shapeContainer5.Size = new System.Drawing.Size(620, 570);
            this.shapeContainer5.TabIndex = 24;
            this.shapeContainer5.TabStop = false;
            // 
            // imgManageComputers
            // 
            this.imgManageComputers.BackgroundImage = global::SyncDesk.Properties.Resources.Screenshot_ManageComputers;
            this.imgManageComputers.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.imgManageComputers.BorderColor = System.Drawing.Color.Transparent;
            this.imgManageComputers.FillColor = System.Drawing.Color.Transparent;
            this.imgManageComputers.Location = new System.Drawing.Point(113, 78);
            this.imgManageComputers.Name = "imgManageComputers";
            this.imgManageComputers.Size = new System.Drawing.Size(410, 314);
            // 
            // btnSync
            // 
            this.btnSync.BackColor = System.Drawing.Color.Transparent;
            this.btnSync.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSync.BackgroundImage")));
            this.btnSync.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnSync.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSync.FlatAppearance.BorderSize = 0;
            this.btnSync.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSync.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSync.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSync.Location = new System.Drawing.Point(624, 199);
            this.btnSync.Name = "btnSync";
            this.btnSync.Size = new System.Drawing.Size(104, 100);
            this.btnSync.TabIndex = 25;
            this.btnSync.UseVisualStyleBackColor = false;
            this.btnSync.Click += new System.EventHandler(this.btnSync_Click);
            // 
            // pnlTasks
            // 
            this.pnlTasks.BackColor = System.Drawing.Color.Transparent;
            this.pnlTasks.BackgroundImage = global::SyncDesk.Properties.Resources.helpBack;
            this.pnlTasks.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlTasks.Controls.Add(this.lstTasks);
            this.pnlTasks.Controls.Add(this.label1);
            this.pnlTasks.Controls.Add(this.label2);
            this.pnlTasks.Controls.Add(this.lblManageTasks);
            this.pnlTasks.Controls.Add(this.shapeContainer6);
            this.pnlTasks.Location = new System.Drawing.Point(13, 5);
            this.pnlTasks.Name = "pnlTasks";
            this.pnlTasks.Size = new System.Drawing.Size(620, 570);
            this.pnlTasks.TabIndex = 26;
            this.pnlTasks.Visible = false;
            // 
            // lstTasks
            // 
            this.lstTasks.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstTasks.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstTasks.FormattingEnabled = true;
            this.lstTasks.Items.AddRange(new object[] {
            "Managing Tasks",
            "Creating Task",
            "Modifying Task",
            "Removing Tasks"});
            this.lstTasks.Location = new System.Drawing.Point(301, 42);
            this.lstTasks.Name = "lstTasks";
            this.lstTasks.Size = new System.Drawing.Size(200, 23);
            this.lstTasks.TabIndex = 30;
            this.lstTasks.SelectedIndexChanged += new System.EventHandler(this.lstTasks_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(262, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(25, 17);
            this.label1.TabIndex = 29;
            this.label1.Text = "for";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 35F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(132, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(123, 54);
            this.label2.TabIndex = 0;
            this.label2.Text = "Help";
            // 
            // lblManageTasks
            // 
            this.lblManageTasks.AutoSize = true;
            this.lblManageTasks.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblManageTasks.Image = global::SyncDesk.Properties.Resources.notebook_help;
            this.lblManageTasks.Location = new System.Drawing.Point(11, 391);
            this.lblManageTasks.MaximumSize = new System.Drawing.Size(600, 170);
            this.lblManageTasks.MinimumSize = new System.Drawing.Size(600, 170);
            this.lblManageTasks.Name = "lblManageTasks";
            this.lblManageTasks.Size = new System.Drawing.Size(600, 170);
            this.lblManageTasks.TabIndex = 28;
            // 
            // shapeContainer6
            // 
            this.shapeContainer6.Location = new System.Drawing.Point(0, 0);
            this.shapeContainer6.Margin = new System.Windows.Forms.Padding(0);
            this.shapeContainer6.Name = "shapeContainer6";
            this.shapeContainer6.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.imgManageTasks});
            this.shapeContainer6.Size = new System.Drawing.Size(620, 570);
            this.shapeContainer6.TabIndex = 24;
            this.shapeContainer6.TabStop = false;
            // 
            // imgManageTasks
            // 
            this.imgManageTasks.BackgroundImage = global::SyncDesk.Properties.Resources.Screenshot_ManageTasks;
            this.imgManageTasks.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.imgManageTasks.BorderColor = System.Drawing.Color.Transparent;
            this.imgManageTasks.FillColor = System.Drawing.Color.Transparent;
            this.imgManageTasks.Location = new System.Drawing.Point(113, 78);
            this.imgManageTasks.Name = "imgManageTasks";
            this.imgManageTasks.Size = new System.Drawing.Size(410, 315);
            // 
            // pnlSync
            // 
            this.pnlSync.BackColor = System.Drawing.Color.Transparent;
            this.pnlSync.BackgroundImage = global::SyncDesk.Properties.Resources.helpBack;
            this.pnlSync.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlSync.Controls.Add(this.lstSync);
            this.pnlSync.Controls.Add(this.label3);
            this.pnlSync.Controls.Add(this.label4);
            this.pnlSync.Controls.Add(this.lblSync);
            this.pnlSync.Controls.Add(this.shapeContainer4);
            this.pnlSync.Location = new System.Drawing.Point(13, 5);
            this.pnlSync.Name = "pnlSync";
            this.pnlSync.Size = new System.Drawing.Size(620, 570);
            this.pnlSync.TabIndex = 27;
            this.pnlSync.Visible = false;
            // 
            // lstSync
            // 
            this.lstSync.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstSync.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstSync.FormattingEnabled = true;
            this.lstSync.Items.AddRange(new object[] {
            "Synchronization Overview",
            "Start-up Synchronization",
            "Resolving Conflicts"});
            this.lstSync.Location = new System.Drawing.Point(301, 42);
            this.lstSync.Name = "lstSync";
            this.lstSync.Size = new System.Drawing.Size(200, 23);
            this.lstSync.TabIndex = 30;
            this.lstSync.SelectedIndexChanged += new System.EventHandler(this.lstSync_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(262, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(25, 17);
            this.label3.TabIndex = 29;
            this.label3.Text = "for";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 35F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(132, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(123, 54);
            this.label4.TabIndex = 0;
            this.label4.Text = "Help";
            // 
            // lblSync
            // 
            this.lblSync.AutoSize = true;
            this.lblSync.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSync.Image = global::SyncDesk.Properties.Resources.notebook_help;
            this.lblSync.Location = new System.Drawing.Point(11, 391);
            this.lblSync.MaximumSize = new System.Drawing.Size(600, 170);
            this.lblSync.MinimumSize = new System.Drawing.Size(600, 170);
            this.lblSync.Name = "lblSync";
            this.lblSync.Size = new System.Drawing.Size(600, 170);
            this.lblSync.TabIndex = 28;
            // 
            // shapeContainer4
            // 
            this.shapeContainer4.Location = new System.Drawing.Point(0, 0);
            this.shapeContainer4.Margin = new System.Windows.Forms.Padding(0);
            this.shapeContainer4.Name = "shapeContainer4";
            this.shapeContainer4.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.imgSync});
            this.shapeContainer4.Size = new System.Drawing.Size(620, 570);
            this.shapeContainer4.TabIndex = 24;
            this.shapeContainer4.TabStop = false;
            // 
            // imgSync
            // 
            this.imgSync.BackgroundImage = global::SyncDesk.Properties.Resources.GirlHavingTea;
            this.imgSync.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.imgSync.BorderColor = System.Drawing.Color.Transparent;
            this.imgSync.FillColor = System.Drawing.Color.Transparent;
            this.imgSync.Location = new System.Drawing.Point(23, 78);
            this.imgSync.Name = "imgSync";
            this.imgSync.Size = new System.Drawing.Size(573, 315);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Image = global::SyncDesk.Properties.Resources.closeRound;
            this.btnClose.Location = new System.Drawing.Point(639, 490);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(80, 84);
            this.btnClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.btnClose.TabIndex = 28;
            this.btnClose.TabStop = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FormHelp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(728, 587);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.pnlSync);
            this.Controls.Add(this.pnlTasks);
            this.Controls.Add(this.btnComputers);
            this.Controls.Add(this.pnlComputers);
            this.Controls.Add(this.btnSync);
            this.Controls.Add(this.btnTasks);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(744, 623);
            this.MinimumSize = new System.Drawing.Size(744, 623);
            this.Name = "FormHelp";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SyncDesk - Help";
            this.Load += new System.EventHandler(this.FormHelp_Load);
            this.pnlComputers.ResumeLayout(false);
            this.pnlComputers.PerformLayout();
            this.pnlTasks.ResumeLayout(false);
            this.pnlTasks.PerformLayout();
            this.pnlSync.ResumeLayout(false);
            this.pnlSync.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblHelpTitle;
        private System.Windows.Forms.Button btnTasks;
        private System.Windows.Forms.Button btnComputers;
        private System.Windows.Forms.Panel pnlComputers;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer5;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape imgManageComputers;
        private System.Windows.Forms.Button btnSync;
        private System.Windows.Forms.Label lblManageComputers;
        private System.Windows.Forms.Label lblFor;
        private System.Windows.Forms.ComboBox lstComputers;
        private System.Windows.Forms.Panel pnlTasks;
        private System.Windows.Forms.ComboBox lstTasks;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblManageTasks;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer6;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape imgManageTasks;
        private System.Windows.Forms.Panel pnlSync;
        private System.Windows.Forms.ComboBox lstSync;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblSync;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer4;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape imgSync;
        private System.Windows.Forms.PictureBox btnClose;
    }
}
