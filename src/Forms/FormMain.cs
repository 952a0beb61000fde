/*
 * Runs the app's main window: buttons and an image shape open modal child forms, hover handlers
 * swap the text of the info label, and minimizing moves the app to a tray icon whose menu and
 * double-click bring the window back. Closing is gated on SyncTasksHandler.HasTasks(): while tasks
 * remain, the close is cancelled and the user may send the window to the tray; otherwise the
 * program's exit routine runs and the process ends. SetForm centers the window on the primary
 * screen on load and each time it is restored from the tray.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace SyncDesk.Forms
{
    public partial class FormMain : Form
    {
        public FormMain()
        {
            InitializeComponent();

            this.Dock = DockStyle.Fill;
            // Every close goes through FormMain_Closing, which may cancel it; both the Exit button
            // and the tray menu's Exit item call Close and so reach it.
            this.FormClosing += new FormClosingEventHandler(
                FormMain_Closing);

            // The handler runs each time the tray menu is about to open, so the View
            // Synchronizations item reflects the sync window's current state.
            iconMenu.Opening += new CancelEventHandler(
                this.iconMenu_Opening);
        }
        #region FormMain Events
        private void FormMain_Load(object sender, EventArgs e)
        {
            this.SetForm();
            // Clears the designer's placeholder text so the label starts empty.
            this.lblMessage.Text = "";
        }

        private void FormMain_Resize(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.startedIcon.Visible = true;
                // The balloon is shown with a 3000 ms timeout, and hiding takes the window off the
                // taskbar so only the tray icon remains until DisplayForm runs.
                this.startedIcon.ShowBalloonTip(3000);
                this.Hide();
            }
        }

        private void btnTasks_Click(object sender, EventArgs e)
        {
            Hide();
            FormTasks formTasks = new FormTasks();
            // ShowDialog blocks until the task form closes, so the main window stays hidden for
            // that time; the form is then disposed and the main window shown again.
            formTasks.ShowDialog();
            formTasks.Dispose();
            Show();
            BringToFront();
        }

        private void btnComputers_Click(object sender, EventArgs e)
        {
            Hide();
            FormComputers formComputers = new FormComputers();
            formComputers.ShowDialog();
            formComputers.Dispose();

            // Registration may change inside FormComputers, so the Tasks button is enabled or
            // disabled only after that dialog closes, with its image swapped to match.
            if (!SyncDeskProgram.Facade.IsCurrentComputerRegistered())
            {
                this.TasksButton.Enabled = false;
                this.TasksButton.BackgroundImage =
                    SyncDesk.Properties.Resources.TasksButton_disabled;
                this.TasksButton.BackgroundImageLayout = ImageLayout.Zoom;
                this.lblMessage.Text =
                    "Reigster this computer to gain full access to the system.";
            }
            else
            {
                this.TasksButton.Enabled = true;
                this.TasksButton.BackgroundImage =
                    SyncDesk.Properties.Resources.TasksButton;
                this.lblMessage.Text = "";
            }

            this.Show();
            this.BringToFront();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            FormHelp formHelp = new FormHelp();
            formHelp.ShowDialog();
            formHelp.Dispose();
        }

        private void imgExternalDevice_Click(object sender, EventArgs e)
        {
            FormAboutUs formAboutUs = new FormAboutUs();
            formAboutUs.ShowDialog();
            formAboutUs.Dispose();
        }

        private void ExitButton_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region Info Messages
        /// <summary>
        /// Every hover target resets to this default text on MouseLeave.
        /// </summary>
        private void RemoveMessageText(object sender, EventArgs e)
        {
            this.lblInfo.Text = "\nWelcome To SyncDesk!";
        }

        private void DisplayComputerText(object sender, EventArgs e)
        {
            this.lblInfo.Text = "\nRegister, delete and rename computers here. You can also" +
                "\nset the task synchronization order (priorities) for computers.";
        }

        private void DisplayTasksText(object sender, EventArgs e)
        {
            this.lblInfo.Text = "\nManage your synchronization tasks. Add more tasks" +
                "\nor edit and delete the tasks you have created.";
        }
      
        private void DisplayHelpText(object sender, EventArgs e)
        {
            this.lblInfo.Text = "\nClick here if you need help in navigating SyncDesk";
        }

        private void DisplayExitText(object sender, EventArgs e)
        {
            this.lblInfo.Text = "\nExit SyncDesk";
        }

        private void DisplayAboutUsText(object sender, EventArgs e)
        {
            this.lblInfo.Text = "\nFind out who the people behind SyncDesk are!";
        }
        #endregion

        #region NotifyIcon Events
        private void iconMenu_Opening(object sender, EventArgs e)
        {
            // The item is enabled only while the sync tasks form exists and is not disposed; the
            // click handler below dereferences that form, relying on this check.
            if (SyncDeskProgram.FormSyncTasks == null || SyncDeskProgram.FormSyncTasks.IsDisposed) viewTasksSynchronizingToolStripMenuItem.Enabled = false;
            else viewTasksSynchronizingToolStripMenuItem.Enabled = true; //Becomes enabled only when there is a synchronization in progress
        }
        private void StartedIcon_MouseDoubleClick(object sender,
            MouseEventArgs e)
        {
            this.DisplayForm();
        }

        private void launchSyncDeskToolStripMenuItem_Click(object sender,
            EventArgs e)
        {
            this.DisplayForm();
        }

        private void exitSyncDeskToolStripMenuItem_Click(object sender,
            EventArgs e)
        {
            this.Close();
        }
      
        private void viewTasksSynchronizingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Setting Normal first restores the sync window if it was minimized, so BringToFront
            // has a visible window to raise.
            SyncDeskProgram.FormSyncTasks.WindowState = FormWindowState.Normal;
            SyncDeskProgram.FormSyncTasks.BringToFront();
        }
        #endregion

        private void DisplayForm()
        {
            // The window is shown and its state set back from Minimized before recentering, so
            // SetForm works with the window's restored Width and Height.
            this.Show();
            this.startedIcon.Visible = false;
            this.WindowState = FormWindowState.Normal;
            this.SetTopLevel(true);
            this.SetForm();
            this.Refresh();
        }

        private void SetForm()
        {
            // With a 1920x1080 primary screen and the 636x652 window fixed by the form's size
            // limits, the location is (642, 214); integer division drops the remainder of odd
            // differences, and the full screen bounds are used, including any taskbar area.
            int width = Screen.PrimaryScreen.Bounds.Width;
            int height = Screen.PrimaryScreen.Bounds.Height;
            int widthDiff = width - this.Width;
            int heightDiff = height - this.Height;

            this.Location = new Point(widthDiff / 2, heightDiff / 2);
        }

        private void FormMain_Closing(object sender, CancelEventArgs e)
        {
            bool bolResult = SyncTasksHandler.HasTasks();
            if (bolResult)
            {
                // Only an answer of "Yes" hides the window to the tray; any other answer leaves it
                // open, and in both cases the close is cancelled below.
                string strResult = FormCustomMessageBox.ShowBox(Environment.NewLine
                    + "SyncDesk cannot be closed because synchronization is" +
                    " still in progress. Do you want to minimize it to the tray?",
                    " SyncDesk Cannot Exit",
                    FormCustomMessageBox.MsgImage.SyncLogo,
                    FormCustomMessageBox.Msgbutton.YesNo);

                if (strResult.Equals("Yes")) { this.Hide(); this.startedIcon.Visible = true; }

                e.Cancel = true;
            }
            else
            {
                // With no tasks left, the program's exit routine runs and the tray icon is hidden
                // before Environment.Exit(0) ends the process from inside this handler.
                SyncDeskProgram.ExitApplication();
                startedIcon.Visible = false;
                Environment.Exit(0);
            }
        }
    }
}
