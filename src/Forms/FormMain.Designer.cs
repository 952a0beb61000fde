namespace SyncDesk.Forms
{
    partial class FormMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.startedIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.iconMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.launchSyncDeskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewTasksSynchronizingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitSyncDeskToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.HelpButton = new System.Windows.Forms.Button();
            this.TasksButton = new System.Windows.Forms.Button();
            this.lblMessage = new System.Windows.Forms.Label();
            this.ExitButton = new System.Windows.Forms.Button();
            this.DispCompButton = new System.Windows.Forms.Button();
            this.shapeContainer1 = new Microsoft.VisualBasic.PowerPacks.ShapeContainer();
            this.imgExternalDevice = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.rectangleShape2 = new Microsoft.VisualBasic.PowerPacks.RectangleShape();
            this.iconMenu.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // startedIcon
            // 
            this.startedIcon.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.startedIcon.BalloonTipText = "Double click to open SyncDesk";
            this.startedIcon.BalloonTipTitle = "SyncDesk";
            this.startedIcon.ContextMenuStrip = this.iconMenu;
            this.startedIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("startedIcon.Icon")));
            this.startedIcon.Text = "Double click to launch SyncDesk";
            this.startedIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.StartedIcon_MouseDoubleClick);
            // 
            // iconMenu
            // 
            this.iconMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.launchSyncDeskToolStripMenuItem,
            this.viewTasksSynchronizingToolStripMenuItem,
            this.exitSyncDeskToolStripMenuItem});
            this.iconMenu.Name = "iconMenu";
            this.iconMenu.Size = new System.Drawing.Size(193, 70);
            // 
            // launchSyncDeskToolStripMenuItem
            // 
            this.launchSyncDeskToolStripMenuItem.Name = "launchSyncDeskToolStripMenuItem";
            this.launchSyncDeskToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.launchSyncDeskToolStripMenuItem.Text = "Launch SyncDesk";
            this.launchSyncDeskToolStripMenuItem.Click += new System.EventHandler(this.launchSyncDeskToolStripMenuItem_Click);
            // 
            // viewTasksSynchronizingToolStripMenuItem
            // 
            this.viewTasksSynchronizingToolStripMenuItem.Name = "viewTasksSynchronizingToolStripMenuItem";
            this.viewTasksSynchronizingToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.viewTasksSynchronizingToolStripMenuItem.Text = "View Synchronizations";
            this.viewTasksSynchronizingToolStripMenuItem.Click += new System.EventHandler(this.viewTasksSynchronizingToolStripMenuItem_Click);
            // 
            // exitSyncDeskToolStripMenuItem
            // 
            this.exitSyncDeskToolStripMenuItem.Name = "exitSyncDeskToolStripMenuItem";
            this.exitSyncDeskToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.exitSyncDeskToolStripMenuItem.Text = "Exit SyncDesk";
            this.exitSyncDeskToolStripMenuItem.Click += new System.EventHandler(this.exitSyncDeskToolStripMenuItem_Click);
            // 
            // pnlContent
            // 
            this.pnlContent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlContent.BackgroundImage")));
            this.pnlContent.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlContent.ContextMenuStrip = this.iconMenu;
            this.pnlContent.Controls.Add(this.lblInfo);
            this.pnlContent.Controls.Add(this.HelpButton);
            this.pnlContent.Controls.Add(this.TasksButton);
            this.pnlContent.Controls.Add(this.lblMessage);
            this.pnlContent.Controls.Add(this.ExitButton);
            this.pnlContent.Controls.Add(this.DispCompButton);
            this.pnlContent.Controls.Add(this.shapeContainer1);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(620, 616);
            this.pnlContent.TabIndex = 2;
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Image = ((System.Drawing.Image)(resources.GetObject("lblInfo.Image")));
            this.lblInfo.Location = new System.Drawing.Point(97, 537);
            this.lblInfo.MaximumSize = new System.Drawing.Size(435, 75);
            this.lblInfo.MinimumSize = new System.Drawing.Size(435, 75);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Padding = new System.Windows.Forms.Padding(5);
            this.lblInfo.Size = new System.Drawing.Size(435, 75);
            this.lblInfo.TabIndex = 43;
            this.lblInfo.Text = "\r\nWelcome To SyncDesk!";
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // HelpButton
            // 
            this.HelpButton.BackColor = System.Drawing.Color.Transparent;
            this.HelpButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("HelpButton.BackgroundImage")));
            this.HelpButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.HelpButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.HelpButton.FlatAppearance.BorderSize = 0;
            this.HelpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.HelpButton.Location = new System.Drawing.Point(93, 364);
            this.HelpButton.Name = "HelpButton";
            this.HelpButton.Size = new System.Drawing.Size(144, 136);
            this.HelpButton.TabIndex = 36;
            this.HelpButton.UseVisualStyleBackColor = false;
            this.HelpButton.MouseLeave += new System.EventHandler(this.RemoveMessageText);
            this.HelpButton.Click += new System.EventHandler(this.btnHelp_Click);
            this.HelpButton.MouseHover += new System.EventHandler(this.DisplayHelpText);
            // 
            // TasksButton
            // 
            this.TasksButton.BackColor = System.Drawing.Color.Transparent;
            this.TasksButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("TasksButton.BackgroundImage")));
            this.TasksButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.TasksButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.TasksButton.FlatAppearance.BorderSize = 0;
            this.TasksButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.TasksButton.Location = new System.Drawing.Point(394, 206);
            this.TasksButton.Name = "TasksButton";
            this.TasksButton.Size = new System.Drawing.Size(144, 136);
            this.TasksButton.TabIndex = 30;
            this.TasksButton.UseVisualStyleBackColor = false;
            this.TasksButton.MouseLeave += new System.EventHandler(this.RemoveMessageText);
            this.TasksButton.Click += new System.EventHandler(this.btnTasks_Click);
            this.TasksButton.MouseHover += new System.EventHandler(this.DisplayTasksText);
            // 
            // lblMessage
            // 
            this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMessage.AutoSize = true;
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lblMessage.Location = new System.Drawing.Point(160, 143);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(77, 15);
            this.lblMessage.TabIndex = 42;
            this.lblMessage.Text = "[lblMessage]";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ExitButton
            // 
            this.ExitButton.BackColor = System.Drawing.Color.Transparent;
            this.ExitButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ExitButton.BackgroundImage")));
            this.ExitButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.ExitButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ExitButton.FlatAppearance.BorderSize = 0;
            this.ExitButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ExitButton.Location = new System.Drawing.Point(394, 364);
            this.ExitButton.Name = "ExitButton";
            this.ExitButton.Size = new System.Drawing.Size(144, 136);
            this.ExitButton.TabIndex = 37;
            this.ExitButton.UseVisualStyleBackColor = false;
            this.ExitButton.MouseLeave += new System.EventHandler(this.RemoveMessageText);
            this.ExitButton.Click += new System.EventHandler(this.ExitButton_Click);
            this.ExitButton.MouseHover += new System.EventHandler(this.DisplayExitText);
            // 
            // DispCompButton
            // 
            this.DispCompButton.BackColor = System.Drawing.Color.Transparent;
            this.DispCompButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("DispCompButton.BackgroundImage")));
            this.DispCompButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.DispCompButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DispCompButton.FlatAppearance.BorderSize = 0;
            this.DispCompButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.DispCompButton.Location = new System.Drawing.Point(93, 206);
            this.DispCompButton.Name = "DispCompButton";
            this.DispCompButton.Size = new System.Drawing.Size(144, 136);
            this.DispCompButton.TabIndex = 31;
            this.DispCompButton.UseVisualStyleBackColor = false;
            this.DispCompButton.MouseLeave += new System.EventHandler(this.RemoveMessageText);
            this.DispCompButton.Click += new System.EventHandler(this.btnComputers_Click);
            this.DispCompButton.MouseHover += new System.EventHandler(this.DisplayComputerText);
            // 
            // shapeContainer1
            // 
            this.shapeContainer1.Location = new System.Drawing.Point(0, 0);
            this.shapeContainer1.Margin = new System.Windows.Forms.Padding(0);
            this.shapeContainer1.Name = "shapeContainer1";
            this.shapeContainer1.Shapes.AddRange(new Microsoft.VisualBasic.PowerPacks.Shape[] {
            this.imgExternalDevice,
            this.rectangleShape2});
            this.shapeContainer1.Size = new System.Drawing.Size(620, 616);
            this.shapeContainer1.TabIndex = 0;
            this.shapeContainer1.TabStop = false;
            // 
            // imgExternalDevice
            // 
            this.imgExternalDevice.BackColor = System.Drawing.Color.Transparent;
            this.imgExternalDevice.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imgExternalDevice.BackgroundImage")));
            this.imgExternalDevice.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.imgExternalDevice.BorderColor = System.Drawing.Color.Transparent;
            this.imgExternalDevice.BorderStyle = System.Drawing.Drawing2D.DashStyle.Custom;
            this.imgExternalDevice.Cursor = System.Windows.Forms.Cursors.Hand;
            this.imgExternalDevice.FillColor = System.Drawing.Color.Transparent;
            this.imgExternalDevice.FillGradientColor = System.Drawing.Color.Transparent;
            this.imgExternalDevice.Location = new System.Drawing.Point(234, 270);
            this.imgExternalDevice.Name = "imgExternalDevice";
            this.imgExternalDevice.SelectionColor = System.Drawing.Color.Transparent;
            this.imgExternalDevice.Size = new System.Drawing.Size(160, 155);
            this.imgExternalDevice.MouseHover += new System.EventHandler(this.DisplayAboutUsText);
            this.imgExternalDevice.MouseLeave += new System.EventHandler(this.RemoveMessageText);
            this.imgExternalDevice.Click += new System.EventHandler(this.imgExternalDevice_Click);
            // 
            // rectangleShape2
            // 
            this.rectangleShape2.BackColor = System.Drawing.Color.Transparent;
            this.rectangleShape2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rectangleShape2.BackgroundImage")));
            this.rectangleShape2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.rectangleShape2.BorderColor = System.Drawing.Color.Transparent;
            this.rectangleShape2.Location = new System.Drawing.Point(95, 4);
            this.rectangleShape2.Name = "rectangleShape2";
            this.rectangleShape2.SelectionColor = System.Drawing.SystemColors.Control;
            this.rectangleShape2.Size = new System.Drawing.Size(429, 143);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(620, 616);
            this.Controls.Add(this.pnlContent);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(636, 652);
            this.MinimumSize = new System.Drawing.Size(636, 652);
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SyncDesk - You think it, We sync it";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Resize += new System.EventHandler(this.FormMain_Resize);
            this.iconMenu.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.NotifyIcon startedIcon;
        private System.Windows.Forms.Panel pnlContent;
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape rectangleShape2;
        private Microsoft.VisualBasic.PowerPacks.RectangleShape imgExternalDevice;
        private System.Windows.Forms.Button ExitButton;
        private new System.Windows.Forms.Button HelpButton;
        private System.Windows.Forms.Button DispCompButton;
        private System.Windows.Forms.Button TasksButton;
        private System.Windows.Forms.ContextMenuStrip iconMenu;
        private System.Windows.Forms.ToolStripMenuItem launchSyncDeskToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitSyncDeskToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewTasksSynchronizingToolStripMenuItem;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Label lblInfo;
    }
}
