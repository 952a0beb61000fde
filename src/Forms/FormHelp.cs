/*
 * Runs a help window with three sections (computers, tasks and synchronization). Each section has
 * its own panel, and all three panels are stacked at the same spot on the form, each with a
 * drop-down list of topics. Form load or a side button shows one panel, hides the other two,
 * resets that panel's list to its first topic and fills in a screenshot and a block of help text.
 * Picking another topic in the list swaps the image and text through a switch in the matching
 * Display method. The topic constants below must line up with the order of the items in each
 * drop-down list.
 */
using System;
using System.Windows.Forms;
using SyncDesk.Properties;

namespace SyncDesk.Forms
{
    public partial class FormHelp : Form
    {
        // Manage Computers
        const int COMPUTERS_MANAGE = 0;
        /// <summary>
        /// Item indexes of lstComputers, in the order its items are added, from "Managing
        /// Computers" at 0 to "Setting Computer Task Priorities" at 4. If the list items are
        /// reordered without changing these, every topic shows the wrong screenshot and text.
        /// </summary>
        const int COMPUTERS_REGISTER = 1;
        const int COMPUTERS_RENAME = 2;
        const int COMPUTERS_REMOVE = 3;
        const int COMPUTERS_PRIORITIES = 4;

        // Manage Tasks
        const int TASKS_MANAGE = 0;
        /// <summary>
        /// Item indexes of lstTasks, from "Managing Tasks" at 0 to "Removing Tasks" at 3.
        /// </summary>
        const int TASKS_CREATE = 1;
        const int TASKS_MODIFY = 2;
        const int TASKS_REMOVE = 3;

        // Synchronize
        const int SYNC_OVERVIEW = 0;
        /// <summary>
        /// Item indexes of lstSync, from "Synchronization Overview" at 0 to "Resolving Conflicts"
        /// at 2.
        /// </summary>
        const int SYNC_STARTUP = 1;
        const int SYNC_CONFLICTS = 2;

        public FormHelp()
        {
            // All three panels are built with Visible set to false, so no section shows until the
            // Load handler picks one.
            InitializeComponent();
        }

        private void FormHelp_Load(object sender, EventArgs e)
        {
            // The window always opens on the computers section.
            DisplayManageComputersInformation();
        }

        private void ManageComputersHelpButton_Click(object sender, EventArgs e)
        {
            // The computers button shares this routine with form load. The other two buttons write
            // the same show-and-hide steps inline.
            DisplayManageComputersInformation();
        }
        private void lstComputers_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This runs on each user pick, and also whenever code sets SelectedIndex to a
            // different value.
            DisplaySelectedComputerInformation();
        }

        private void DisplayManageComputersInformation()
        {
            // Only one panel may be visible at a time. All three sit at (13, 5) with size 620 by
            // 570, so a second visible panel would cover this one.
            this.pnlComputers.Show();
            this.pnlTasks.Hide();
            this.pnlSync.Hide();
            // Setting index 0 raises SelectedIndexChanged only when the index was something else,
            // such as -1 on first load or 3 after earlier browsing. When it is already 0, no event
            // fires. Because the list is a DropDownList, only the listed topics can ever be
            // selected.
            this.lstComputers.SelectedIndex = 0;
            // The panel spans x 13 to 633 and the button spans x 624 to 728. Bringing the panel
            // forward covers the button's left 9 pixels, so the button is raised afterwards to
            // keep the active section's button whole. Reversing these two lines would clip it.
            this.pnlComputers.BringToFront();
            this.btnComputers.BringToFront();
            // This call makes sure topic 0's content appears even when setting SelectedIndex
            // raised no event. When the event did fire, the same content is simply set a second
            // time.
            this.DisplaySelectedComputerInformation();
        }

        /// <summary>
        /// Chooses the screenshot and help text for the selected computers topic. An index with no
        /// case, such as -1, leaves the previous image and text in place.
        /// </summary>
        private void DisplaySelectedComputerInformation()
        {
            switch (this.lstComputers.SelectedIndex)
            {
                case COMPUTERS_MANAGE:
                    this.imgManageComputers.BackgroundImage = Resources.Screenshot_ManageComputers;
                    // The text carries its own line breaks and leading spaces, and these decide
                    // where each line sits in the label. Any edits should keep each line within
                    // the label's 600-pixel width.
                    this.lblManageComputers.Text = "\n\n                 You can manage your computers in the 'Computers' screen. Computers have been divided into\n" +
                                                   "                 2 categories. In 'Unregistered Computers', you will see the names of the computers that you \n" +
                                                   "                 have registered, but have not identified a physical computer with yet. 'Recognized Computers'\n" +
                                                   "                 are computers that have been registered and recognized by SyncDesk. When you plug your\n" +
                                                   "                 external drive into those computers, their tasks will start synchronizing automatically.\n\n" +
                                                   "                 You can also choose to add, rename or remove computers in this screen.";
                    break;
                case COMPUTERS_REGISTER:
                    this.imgManageComputers.BackgroundImage = Resources.Screenshot_RegisterComputers;
                    this.lblManageComputers.Text = "\n\n                 Computer Name: Name you wish to identify a particular computer with\n\n" +
                                                   "                 Password: This password is only used once, when you complete registration of the unrecognized\n" +
                                                   "                                     computer (A computer will be unrecognized if it is not the current computer)\n\n" +
                                                   "                 By registering your computers, you allow SyncDesk to recognize the computers that you work on.";
                    break;
                case COMPUTERS_RENAME:
                    this.imgManageComputers.BackgroundImage = Resources.Screenhot_RenameComputer;
                    this.lblManageComputers.Text = "\n\n                 Click the 'Rename' button of the computer you wish to rename\n\n" +
                                                   "                 Enter the new name of the computer and click the 'Save' button. When the button changes back\n" +
                                                   "                 to 'Rename' the new name has been saved successfully.\n";
                    break;
                case COMPUTERS_REMOVE:
                    this.imgManageComputers.BackgroundImage = Resources.Screenhot_DeleteComputers;
                    this.lblManageComputers.Text = "\n\n                 Steps to remove computers:\n" +
                                                   "                          1) Check the checkboxes next to the computers that you wish to remove, as shown above.\n" +
                                                   "                          2) Click the 'Remove' button at the top of the screen. \n\n" +
                                                   "                 Any tasks that no longer has any computers inside as a result of this computer removal\n" +
                                                   "                 will be removed as well.\n";
                    break;
                case COMPUTERS_PRIORITIES:
                    this.imgManageComputers.BackgroundImage = Resources.Screenshot_SetTaskPriorities;
                    // Like every case, this one replaces both the image and the text. A new case
                    // that set only one of them would leave the other showing the previous topic.
                    this.lblManageComputers.Text = "\n\n                 Steps to remove re-order task synchronization order:\n" +
                                                   "                          1) Select the task you wish to re-order.\n" +
                                                   "                          2) Click the up or down arrow to change the order in which they synchronize on start up. \n\n" +
                                                   "                 The tasks will be synchornized in the top-down order when SyncDesk next starts up.\n";
                    break;
            } // End switch
        }

        /// <summary>
        /// This follows the same sequence as DisplayManageComputersInformation, but for the tasks
        /// section. The single visible panel, the reset to index 0, and the panel-then-button order
        /// all hold for the same reasons.
        /// </summary>
        private void ManageTasksHelpButton_Click(object sender, EventArgs e)
        {
            this.pnlComputers.Hide();
            this.pnlTasks.Show();
            this.pnlSync.Hide();
            // Resetting to the first topic means each return to this section starts at "Managing
            // Tasks", whatever was picked before.
            this.lstTasks.SelectedIndex = 0;
            this.pnlTasks.BringToFront();
            this.btnTasks.BringToFront();
            this.DisplaySelectedTaskInformation();
        }

        private void lstTasks_SelectedIndexChanged(object sender, EventArgs e)
        {
            DisplaySelectedTaskInformation();
        }

        /// <summary>
        /// Chooses the screenshot and help text for the selected tasks topic. An index outside 0 to
        /// 3 matches no case and changes nothing.
        /// </summary>
        private void DisplaySelectedTaskInformation()
        {
            switch (this.lstTasks.SelectedIndex)
            {
                case TASKS_MANAGE:
                    this.imgManageTasks.BackgroundImage = Resources.Screenshot_ManageTasks;
                    // lblManageTasks has both its minimum and maximum size fixed at 600 by 170, so
                    // text longer than that is cut off rather than growing the label.
                    this.lblManageTasks.Text = "\n\n                 You can start managing your tasks by clicking 'Tasks' from the main menu. Choose to view all\n" +
                                               "                 tasks, or tasks for a particular computer from top right hand corner of the screen.\n\n" +
                                               "                 In this screen, you can create, modify, remove and manually synchronize them here.\n\n" +
                                               "                 Note: You can only synchronize or modify tasks if the computer you're using is part of the task.";
                    break;
                case TASKS_CREATE:
                    this.imgManageTasks.BackgroundImage = Resources.Screenshot_CreateTask;
                    this.lblManageTasks.Text = "\n\n                 Task Name: Name you wish to identify a particular synchronization task with\n\n" +
                                               "                 Folder to sync: The folder in the current computer to synchronize for this particular task.\n\n" +
                                               "                 Note: SyncDesk does not support multiple folders per computer. Only one folder can be definied\n" +
                                               "                            per computer, per task.";
                    break;
                case TASKS_MODIFY:
                    this.imgManageTasks.BackgroundImage = Resources.Screenshot_ModifyTask;
                    this.lblManageTasks.Text = "\n\n                 Click the edit icon next to the task that you wish to modify, and the details will appear in the task\n" +
                                               "                 properties panel on the right\n\n" +
                                               "                 If all computers are removed from a task, the task will be removed.\n\n" +
                                               "                 Note: After saving, you will not be able to edit the task anymore if the current computer is no\n" +
                                               "                            longer a part of it.\n";
                    break;
                case TASKS_REMOVE:
                    this.imgManageTasks.BackgroundImage = Resources.Screenshot_RemoveTasks;
                    this.lblManageTasks.Text = "\n\n                 Steps to remove tasks:\n" +
                                               "                          1) Check the checkboxes next to the tasks that you wish to remove, as shown above.\n" +
                                               "                          2) Click the 'Remove' button at the top of the screen. \n\n" +
                                               "                 Tasks that are currently synchronizing cannot be removed.\n";
                    break;
            } // End switch
        }

        /// <summary>
        /// This is the same show, hide, reset and raise sequence for the synchronization section.
        /// Its button, btnSync, is the one raised above the panel's overlapping edge.
        /// </summary>
        private void btnSync_Click(object sender, EventArgs e)
        {
            this.pnlComputers.Hide();
            this.pnlTasks.Hide();
            this.pnlSync.Show();
            this.lstSync.SelectedIndex = 0;
            this.pnlSync.BringToFront();
            this.btnSync.BringToFront();
            // This explicit call covers the case where lstSync was already at index 0 and setting
            // it again raised no event.
            this.DisplaySelectedSyncInformation();
        }

        private void lstSync_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.DisplaySelectedSyncInformation();
        }

        /// <summary>
        /// Chooses the picture and help text for the selected synchronization topic. imgSync is
        /// wider than the other screenshots (573 by 315 at x 23), so images swapped in here are
        /// zoomed to that area. Indexes outside 0 to 2 leave the content unchanged.
        /// </summary>
        private void DisplaySelectedSyncInformation()
        {
            switch (this.lstSync.SelectedIndex)
            {
                case SYNC_OVERVIEW:
                    this.imgSync.BackgroundImage = Resources.GirlHavingTea;
                    this.lblSync.Text = "\n\n                SyncDesk automatically synchronizes the tasks for a particular computer on program start up.\n\n" +
                                        "                In addition to automatic synchronization, you can also choose to manually synchronize a task by\n" +
                                        "                going to the 'Tasks' screen and clicking on the green sync icon. This help section will not cover\n" +
                                        "                manual synchronization.\n\n" +
                                        "                Note: You can only synchronize the computer with a task if the computer you're using is part of it.";
                    break;
                case SYNC_STARTUP:
                    this.imgSync.BackgroundImage = Resources.Screenshot_SyncStartUp;
                    // lblSync is fixed at 600 by 170 in the same way as the tasks label, so this
                    // five-line text with its blank lines has to fit that height.
                    this.lblSync.Text = "\n\n                Before automatic synchronization occurs, there will be a 5-second buffer time to allow you to\n" +
                                        "                re-order or remove tasks that you do not wish to synchronize now.\n\n" +
                                        "                Tips: If you choose not to synchornize a task now, you can always manually synchronize it later,\n" +
                                        "                          from the 'Tasks' screen. Also, you can determine the order the tasks synchronize in all\n" +
                                        "                          the time from the 'Set Task Priorities' page when managing computers.\n";
                    break;
                case SYNC_CONFLICTS:
                    this.imgSync.BackgroundImage = Resources.Screenshot_Conflicts;
                    this.lblSync.Text = "\n\n                If there are any conflicts that occur during synchronization, they will be shown in this screen.\n" +
                                        "                You can choose to apply the changes that the current computer made, or use the changes that\n" +
                                        "                were made on other computers in the 'Choose an Action' column. After selecting which changes \n" +
                                        "                to apply, click 'Do this!'\n\n" +
                                        "                Alternatively, you can choose an action to apply for all conflicts. You can also apply changes for\n" +
                                        "                specific tasks before applying a resolve action for all the remaining through 'Resolve All'.";
                    break;
            } // End switch
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The picture-box close button calls this handler to close the help window.
            this.Close();
        }
    } // End FormHelp.cs
}
