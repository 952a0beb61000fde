/*
 * Starts the desktop app: it keeps a single running instance with a named mutex, walks an
 * unregistered computer through registration, and then runs the main form. RunFlowCheck creates
 * the shared static forms before any prompt, and StepByStepGuide and PromptRegisterComputer rely
 * on those fields, so they must only run after that. The flow asks the static Facade about
 * registration, first run and tasks, and the Facade property exposes it to other code.
 */
using System;
using SyncDesk.Forms;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;

namespace SyncDesk
{
    static class SyncDeskProgram
    {
        #region Fields
        private static Facade facade = new Facade(); // Needed to execute application logic
        private static FormMain formMain;
        private static FormCompleteRegistration formCompleteRegistration;
        private static FormRegisterComputer formRegisterComputer;
        private static FormCreateTask formCreateTask;
        private static FormSyncTasks formSyncTasks;
        /// <summary>
        /// EnsureOneInstance replaces this with either the existing named mutex or a newly created
        /// owned one, and the exit handler releases whichever it holds.
        /// </summary>
        private static Mutex SingleInstanceMutex = new Mutex();
        #endregion
        #region Properties
        public static Facade Facade
        {
            get { return facade; }
            set { facade = value; }
        }

        public static FormSyncTasks FormSyncTasks
        {
            get { return formSyncTasks; }
            set { formSyncTasks = value; }
        }
        #endregion
        #region Methods
        [STAThread]
        static void Main()
        {
            // Any UnauthorizedAccessException raised during startup, or while Application.Run is
            // pumping messages, is reported as a need for administrator rights. Every other
            // exception shows its message, and Main then returns.
            try
            {
                EnsureOneInstance(); // do first, to ensure single instance app
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                RunFlowCheck();
            }
            catch (UnauthorizedAccessException)
            {
                FormCustomMessageBox.ShowBox("Sorry, SyncDesk is unable to run because administrator rights are needed. Please log in as an administrator.", "ERROR", FormCustomMessageBox.MsgImage.Error, FormCustomMessageBox.Msgbutton.OK);
            }
            catch (Exception e)
            {
                FormCustomMessageBox.ShowBox("Sorry, SyncDesk has encountered an error. Please contact us at support@helpdesk.example if this persists. Error:" + Environment.NewLine +e.Message, "ERROR", FormCustomMessageBox.MsgImage.Error, FormCustomMessageBox.Msgbutton.OK);
            }
        }

        private static void RunFlowCheck() 
        { 
            bool isFirstRun = false;
            
            // Create the forms
            formMain = new FormMain();
            // These forms are created before any prompt because StepByStepGuide and
            // PromptRegisterComputer show them as dialogs.
            formCompleteRegistration = new FormCompleteRegistration();
            formRegisterComputer = new FormRegisterComputer();
            formCreateTask = new FormCreateTask();

            // On the first run an unregistered computer goes through the guide. Otherwise a
            // computer with no unrecognized entries is asked to register, and if some exist the
            // complete-registration dialog is shown instead. The unrecognized list is fetched even
            // on the first run but is used only in the second branch.
            if (!facade.IsCurrentComputerRegistered())
            {
                ArrayList unrecognizedComputers = facade.GetUnrecognizedComputerList();

                if (facade.IsFirstRun()) // First run after extraction
                {
                    isFirstRun = true;
                    StepByStepGuide();
                }
                else
                {
                    if (unrecognizedComputers.Count == 0)
                        PromptRegisterComputer(false);
                    else
                        formCompleteRegistration.ShowDialog();
                }
            }

            if(!facade.IsCurrentComputerRegistered())
                Environment.Exit(0); // If still not registered, exit application


            // On the first run the guide has already shown its messages, so the pending-task
            // window is skipped and the main form opens unminimized.
            if (!isFirstRun)
            {
                // Show pending tasks
                ArrayList tasks = facade.GetCurrentComputerTasks();

                if (tasks.Count > 0)
                {
                    // Shown non-modally, so startup goes on to Application.Run with this window
                    // open.
                    formSyncTasks = new FormSyncTasks(tasks);
                    formSyncTasks.Show();
                    formSyncTasks.BringToFront();
                }

                formMain.WindowState = FormWindowState.Minimized;
            }
            
            
            // Blocks until the main form closes.
            Application.Run(formMain);
        }

        private static void StepByStepGuide()
        {
            string message = "Welcome to SyncDesk! Has this copy of SyncDesk been extracted to the root folder of your external drive? (If no, SyncDesk will exit.)" + Environment.NewLine + Environment.NewLine + "Important: SyncDesk only needs to be extracted once, but it has to reside in your external drive in order to work properly.";
            string response = FormCustomMessageBox.ShowBox(message, " SyncDesk: Before we begin...", FormCustomMessageBox.MsgImage.SyncLogo, FormCustomMessageBox.Msgbutton.YesNo);
            // Only an exact "No" ends the process; any other answer continues.
            if (response.Equals("No"))
                Environment.Exit(0);
            
            PromptRegisterComputer(true);
            
            // Returning here leaves it to RunFlowCheck to exit, since it checks registration
            // again.
            if(!facade.IsCurrentComputerRegistered())
                return;
            
            message = "Now that you have registered your computers, you can now create synchronization tasks to synchronize files and folders between the computers you have registered" + Environment.NewLine + Environment.NewLine + "Would you like to create a task now?";
            response = FormCustomMessageBox.ShowBox(message, " Step 2: Create a task", FormCustomMessageBox.MsgImage.SyncLogo, FormCustomMessageBox.Msgbutton.YesNo);
            if (response.CompareTo("Yes") == 0)
            {
                formCreateTask.BringToFront();
                formCreateTask.ShowDialog();
            }
            
            FormCustomMessageBox.ShowBox("You can now view the tasks you have created (if any) and the computers you have registered from the main page, or proceed to add more tasks and computers.", " Welcome to SyncDesk!", FormCustomMessageBox.MsgImage.SyncLogo, FormCustomMessageBox.Msgbutton.OK);
        }

        private static void PromptRegisterComputer(bool isFirstRun)
        {
            string message = "Welcome to SyncDesk! We have noticed that SyncDesk has not been shared with this computer yet. Do you want to proceed to register this computer to do so? (If no, SyncDesk will exit)";
            string heading = " Welcome to SyncDesk";
            
            // The welcome text is kept for the first run, and later runs get the step heading and
            // the longer explanation.
            if (!isFirstRun)
            {
                message = "We have noticed that SyncDesk has not been shared with this computer yet. In order for computers to share the files and folders on SyncDesk, they have to be registered first." + Environment.NewLine + Environment.NewLine + "Do you want to register this computer now? (If no, SyncDesk will exit)";
                heading = "Step 1: Register your computer(s)";
            }

            string response = FormCustomMessageBox.ShowBox(message, heading, FormCustomMessageBox.MsgImage.SyncLogo, FormCustomMessageBox.Msgbutton.YesNo);
            // Any answer but "Yes" simply returns, and the caller's second registration check then
            // exits.
            if (response.Equals("Yes"))
            {
                formRegisterComputer.BringToFront();
                formRegisterComputer.ShowDialog();
            }
        }

        /// <summary>
        /// If OpenExisting finds the named mutex, another instance has created it, and this process
        /// kills itself. When OpenExisting throws, including when no such mutex exists, the catch
        /// creates the mutex with initial ownership for this instance.
        /// </summary>
        private static void EnsureOneInstance()
        {
            try
            {
                SingleInstanceMutex = Mutex.OpenExisting("TickerMutex0");
                Process.GetCurrentProcess().Kill();
            }
            catch 
            {
                SingleInstanceMutex = new Mutex(true, "TickerMutex0");                
            }
        }

        /// <summary>
        /// Only subscribes the release handler, so the mutex is released when the application
        /// actually exits. Each call adds another subscription.
        /// </summary>
        public static void ExitApplication()
        {
            Application.ApplicationExit += new EventHandler(Application_ApplicationExit);
        }
        #endregion

        private static void Application_ApplicationExit(object sender, EventArgs e)
        {
            try
            {
                // A release failure is shown to the user rather than thrown during shutdown.
                SingleInstanceMutex.ReleaseMutex();
            }
            catch (Exception exc)
            {
                FormCustomMessageBox.ShowBox(exc.Message, " Error", FormCustomMessageBox.MsgImage.Error, FormCustomMessageBox.Msgbutton.OK);
            }
        }
    }
}
