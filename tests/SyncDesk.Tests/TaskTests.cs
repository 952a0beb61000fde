/*
 * Tests the task life cycle through the Facade: create, list, rename, add or remove computers,
 * delete, and per-computer priorities. xUnit builds a new instance for each test, so the
 * constructor wipes the shared database, Tasks folder and test folders, then registers computers A
 * and B with A as the current computer. The CreateTask helper blocks until the first copy's
 * message box appears and clicks OK. Calls that show other messages are answered with
 * AnswerMessageBox before the next step. UseComputer rewrites the identification file, which
 * changes which computer the Facade treats as the current one.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using SyncDesk.Entities;
using Xunit;
using static SyncDesk.Tests.TestEnvironment;

namespace SyncDesk.Tests
{
    /// <summary>
    /// Creating, listing, modifying and deleting tasks and setting a computer's task priorities,
    /// through the Facade as FormCreateTask, FormTasks and FormSetTaskPrioritiesByComputer call it.
    /// </summary>
    public class TaskTests
    {
        /// <summary>
        /// Database ids, read back by computer name after registration rather than assumed; A is
        /// the computer named in the identification file.
        /// </summary>
        private readonly int computerA;
        private readonly int computerB;

        public TaskTests()
        {
            // Reset must come first: it writes A's MAC address, so registering "A" registers this
            // computer, and no rows or drive folders survive from an earlier test.
            Reset();
            int[] ids = RegisterTwoComputers();
            computerA = ids[0];
            computerB = ids[1];
        }

        /// <summary>
        /// Keeps the Facade's list order, so the assertions also check ordering; any element that
        /// is not a TaskDetails makes Cast throw.
        /// </summary>
        private static string[] Names(ArrayList tasks)
        {
            return tasks.Cast<TaskDetails>().Select(t => t.TaskName).ToArray();
        }

        [Fact]
        public void CreatingATaskCopiesTheFolderToTheDriveAndListsItOnce()
        {
            string folder = NewFolder("Docs");
            WriteFile(folder, "a.txt", "a");
            WriteFile(folder, Path.Combine("sub", "b.txt"), "b");
            // B joins with a null folder, so only A's folder is copied to the drive.
            int taskId = CreateTask("Docs", folder, computerB);

            string taskFolder = Path.Combine(TasksFolder, taskId.ToString());
            // Tree compares relative paths together with file contents, so sub\b.txt must arrive
            // under Files as well as a.txt.
            Assert.Equal(Tree(folder), Tree(Path.Combine(taskFolder, "Files")));
            Assert.True(File.Exists(Path.Combine(taskFolder, "ED.xml")));
            Assert.True(File.Exists(Path.Combine(taskFolder, computerA + ".xml")));
            Assert.True(File.Exists(Path.Combine(taskFolder, "Rename.xml")));
            Assert.True(App.IsFirstSyncDone(taskId));

            // Notes has only A, so B's list below holds Docs alone.
            CreateTask("Notes", NewFolder("Notes"));
            Assert.Equal(new[] { "Docs", "Notes" }, Names(App.GetTaskList()));
            Assert.Equal(new[] { "Docs", "Notes" }, Names(App.GetTaskListbyComputer(computerA)));
            Assert.Equal(new[] { "Docs" }, Names(App.GetTaskListbyComputer(computerB)));
        }

        [Fact]
        public void CreatingATaskRefusesATakenNameAndAFolderInUse()
        {
            string folder = NewFolder("Docs");
            CreateTask("Docs", folder);

            Assert.True(App.ComputerFolderExists(folder));
            // NewFolder puts each folder under its own GUID parent, so this second "Docs" is a
            // different path that no task uses.
            Assert.False(App.ComputerFolderExists(NewFolder("Docs")));
            // "docs" clashes with "Docs", so the name check ignores case; Assert.Single then
            // confirms nothing was added.
            Assert.Throws<UniqueNameExistsException>(() => App.CreateTask(new TaskDetails(0, "docs"),
                new ArrayList { new ComputerTask(0, computerA, NewFolder("Other")) }));
            Assert.Single(App.GetTaskList());

            // With no folder on this computer the first copy fails: the error is shown, and the
            // program goes on.
            App.CreateTask(new TaskDetails(0, "Elsewhere"), new ArrayList { new ComputerTask(0, computerB, null) });
            // The CreateTask helper is not used here because it expects the "finished
            // synchronization" message.
            Assert.Equal("Cannot synchronize. Computer's folder path has not been defined yet", AnswerMessageBox("OK"));
        }

        [Fact]
        public void ModifyingATaskRenamesItAndAddsAndRemovesComputers()
        {
            string folder = NewFolder("Docs");
            WriteFile(folder, "a.txt", "a");
            int taskId = CreateTask("Docs", folder);
            CreateTask("Notes", NewFolder("Notes"));

            // The second list adds computers and the third removes them; adding B triggers a copy
            // whose message names the new task name.
            App.ModifyTask(new TaskDetails(taskId, "Papers"), new ArrayList { new ComputerTask(taskId, computerB, null) }, new ArrayList());
            Assert.Equal("Files have been copied to external drive for task 'Papers'", AnswerMessageBox("OK"));
            Assert.Equal("Papers", App.GetTaskDetails(taskId).TaskName);
            Assert.Equal(new[] { "Papers" }, Names(App.GetTaskListbyComputer(computerB)));

            // Notes already belongs to another task.
            Assert.Throws<UniqueNameExistsException>(() => App.ModifyTask(new TaskDetails(taskId, "Notes"), new ArrayList(), new ArrayList()));

            App.ModifyTask(new TaskDetails(taskId, "Papers"), new ArrayList(), new ArrayList { new ComputerTask(taskId, computerB, null) });
            Assert.Empty(App.GetTaskListbyComputer(computerB));

            UseComputer(COMPUTER_B);
            // B was registered with an empty password, so "" completes its registration now that
            // the identification file names B.
            Assert.True(App.CompleteComputerRegistration(computerB, ""));
            Assert.False(App.IsComputerInTask(taskId));
            // B is no longer part of the task, so B may not modify it.
            Assert.Throws<UnauthorizedUserException>(() => App.ModifyTask(new TaskDetails(taskId, "Mine"), new ArrayList(), new ArrayList()));

            // Adding a computer while this computer's folder is gone shows the error, not the copy.
            UseComputer(COMPUTER_A);
            // Deleting A's source folder makes the copy for the newly added computer fail, and the
            // error message names that path.
            Directory.Delete(folder, true);
            App.ModifyTask(new TaskDetails(taskId, "Papers"), new ArrayList { new ComputerTask(taskId, computerB, null) }, new ArrayList());
            Assert.Contains(folder, AnswerMessageBox("OK"));
        }

        [Fact]
        public void DeletingATaskRemovesItAndItsFolderOnTheDrive()
        {
            int taskId = CreateTask("Docs", NewFolder("Docs"), computerB);

            App.RemoveTasks(new ArrayList { taskId });

            Assert.Empty(App.GetTaskList());
            Assert.Empty(App.GetTaskListbyComputer(computerB));
            Assert.False(Directory.Exists(Path.Combine(TasksFolder, taskId.ToString())));
        }

        [Fact]
        public void NewPrioritiesChangeTheOrderOfThatComputerOnly()
        {
            int first = CreateTask("First", NewFolder("First"), computerB);
            int second = CreateTask("Second", NewFolder("Second"), computerB);
            int third = CreateTask("Third", NewFolder("Third"));
            // Before any priorities are set, the order follows creation: First, Second, Third.
            Assert.Equal(new[] { "First", "Second", "Third" }, Names(App.GetCurrentComputerTasks()));

            // Priorities 1 to 3 are set for A's rows only; B's list below keeps the creation
            // order.
            App.SetTaskPrioritiesByComputer(new ArrayList {
                new ComputerTask(third, computerA, null, 1),
                new ComputerTask(first, computerA, null, 2),
                new ComputerTask(second, computerA, null, 3) });

            Assert.Equal(new[] { "Third", "First", "Second" }, Names(App.GetCurrentComputerTasks()));
            Assert.Equal(new[] { "First", "Second" }, Names(App.GetTaskListbyComputer(computerB)));
        }
    }
}
