using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SyncDesk.Entities;
using SyncDesk.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SyncDesk.Tests
{
    /// <summary>
    /// What the tests share: the program's database and Tasks folder beside SyncDesk.exe, and the
    /// identification file that tells which computer this is. Two MAC addresses stand for two
    /// computers using one external drive.
    /// </summary>
    static class TestEnvironment
    {
        public const string COMPUTER_A = "0A0000000001";
        public const string COMPUTER_B = "0B0000000002";

        private static readonly string ID_FILE = Path.Combine(Path.GetPathRoot(Environment.SystemDirectory + Path.DirectorySeparatorChar),
            "Program Files", "SyncDesk", "IDENTIFICATION(DO NOT EDIT)");

        public static Facade App
        {
            get { return SyncDeskProgram.Facade; }
        }

        public static string TasksFolder
        {
            get { return Path.Combine(Utilities.CurrentDirectory(), "Tasks"); }
        }

        private static readonly string TEMP_FOLDER = Path.Combine(Path.GetTempPath(), "SyncDeskTests");

        /// <summary>
        /// Empties the database, the Tasks folder and the tests' folders; this is computer A again.
        /// </summary>
        public static void Reset()
        {
            var conn = DBConnection.GetOpenConnection();
            DBConnection.ExecuteNonQuery(conn, "DELETE FROM ComputerTask; DELETE FROM Task; DELETE FROM Computer");
            DBConnection.CloseConnection(conn);
            foreach (string folder in new[] { TasksFolder, TEMP_FOLDER })
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            UseComputer(COMPUTER_A);
        }

        public static void UseComputer(string macAddress)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ID_FILE));
            File.WriteAllText(ID_FILE, macAddress);
        }

        /// <summary>
        /// Registers computer A (this one) and computer B (no password) and gives their ids.
        /// </summary>
        public static int[] RegisterTwoComputers()
        {
            App.RegisterComputer("A", "", true);
            App.RegisterComputer("B", "", false);
            return new[] { ComputerId("A"), ComputerId("B") };
        }

        public static int ComputerId(string name)
        {
            return App.GetAllComputers().Cast<Computer>().Single(c => c.ComputerName == name).ComputerID;
        }

        /// <summary>
        /// A new empty folder named <paramref name="name"/> in a folder of its own.
        /// </summary>
        public static string NewFolder(string name)
        {
            string folder = Path.Combine(TEMP_FOLDER, Guid.NewGuid().ToString("N"), name);
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Every file and folder below the folder, relative to it, each file with its content.
        /// </summary>
        public static string[] Tree(string folder)
        {
            return Directory.GetFileSystemEntries(folder, "*", SearchOption.AllDirectories)
                .Select(p => p.Substring(folder.Length) + (File.Exists(p) ? "=" + File.ReadAllText(p) : ""))
                .OrderBy(p => p).ToArray();
        }

        public static void WriteFile(string folder, string relativePath, string content)
        {
            string path = Path.Combine(folder, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, content);
        }

        /// <summary>
        /// Creates a task of this computer's folder and the other computers, as FormCreateTask
        /// does, and waits for the first copy to the drive to end.
        /// </summary>
        public static int CreateTask(string name, string folder, params int[] otherComputers)
        {
            ArrayList computerTasks = new ArrayList();
            computerTasks.Add(new ComputerTask(0, App.GetCurrentComputerId(), folder));
            foreach (int computerId in otherComputers)
                computerTasks.Add(new ComputerTask(0, computerId, null));

            App.CreateTask(new TaskDetails(0, name), computerTasks);
            Assert.Equal("'" + name + "' has finished synchronization.", AnswerMessageBox("OK"));
            return App.GetTaskList().Cast<TaskDetails>().Single(t => t.TaskName == name).TaskID;
        }

        /// <summary>
        /// Waits for the program's message box, shown by a background thread, presses the button
        /// with the given caption as a user would, and gives the message.
        /// </summary>
        public static string AnswerMessageBox(string button)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (DateTime.Now < end)
            {
                Form box = null;
                try
                {
                    box = Application.OpenForms.OfType<FormCustomMessageBox>().FirstOrDefault(f => f.IsHandleCreated && f.Visible);
                }
                catch (InvalidOperationException)
                {
                    // The list of open forms changed while it was read.
                }

                if (box != null)
                {
                    string message = null;
                    box.Invoke(new MethodInvoker(delegate
                    {
                        message = box.Controls.OfType<Label>().Single().Text;
                        box.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
                    }));
                    return message;
                }
                Thread.Sleep(100);
            }
            throw new TimeoutException("No message box was shown.");
        }
    }
}
