/*
 * These tests drive computer registration, renaming and removal through the App facade. Each test
 * starts from a first run, with no computer registered. RegisterComputer takes a name, a password
 * and a flag for the computer the program runs on. A computer that is not flagged stays
 * unrecognized until some computer claims it with CompleteComputerRegistration. Names turns the
 * facade's ArrayList results into arrays of names, so Assert.Equal checks both the names and their
 * order.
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
    /// Registering computers, completing a registration and managing computers, through the
    /// Facade as the forms call it.
    /// </summary>
    public class ComputerTests
    {
        /// <summary>
        /// xUnit builds a new instance for every fact, so Reset runs before each one. The first
        /// fact depends on this to see IsFirstRun as true.
        /// </summary>
        public ComputerTests()
        {
            Reset();
        }

        /// <summary>
        /// Cast throws if the list holds anything but Computer. The array keeps the list's order.
        /// </summary>
        private static string[] Names(ArrayList computers)
        {
            return computers.Cast<Computer>().Select(c => c.ComputerName).ToArray();
        }

        [Fact]
        public void RegisteringThisComputerAndAnotherEndsTheFirstRun()
        {
            Assert.True(App.IsFirstRun());
            Assert.False(App.IsCurrentComputerRegistered());

            // Only Laptop is flagged as this computer, so it becomes the current one and Desktop
            // stays in the unrecognized list.
            App.RegisterComputer("Laptop", "", true);
            App.RegisterComputer("Desktop", "secret", false);

            Assert.False(App.IsFirstRun());
            Assert.True(App.IsCurrentComputerRegistered());
            Assert.Equal(ComputerId("Laptop"), App.GetCurrentComputerId());
            Assert.Equal(new[] { "Laptop" }, Names(App.GetRegisteredComputerList()));
            Assert.Equal(new[] { "Desktop" }, Names(App.GetUnrecognizedComputerList()));
            // CheckSetPassword is true only for the computer registered with a non-empty password.
            Assert.True(App.CheckSetPassword(ComputerId("Desktop")));
            Assert.False(App.CheckSetPassword(ComputerId("Laptop")));
            // The stored password is not the plain text that was given.
            Assert.NotEqual("secret", App.GetAllComputers().Cast<Computer>().Single(c => c.ComputerName == "Desktop").Password);
        }

        [Fact]
        public void RegisteringRefusesTakenNamesTooLongValuesAndThisComputerTwice()
        {
            App.RegisterComputer("Laptop", "", true);

            // Names are compared without regard to case, so "LAPTOP" collides with "Laptop".
            Assert.Throws<UniqueNameExistsException>(() => App.RegisterComputer("LAPTOP", "", false));
            // Assert.Throws needs the exact type, so these checks are raised as plain Exception
            // with these messages. A 51-character name and a 31-character password fail, and the
            // next call shows that 50 and 30 pass.
            Assert.Equal("Name too long", Assert.Throws<Exception>(() => App.RegisterComputer(new string('n', 51), "", false)).Message);
            Assert.Equal("Password too long", Assert.Throws<Exception>(() => App.RegisterComputer("Desktop", new string('p', 31), false)).Message);
            // A second computer flagged as this one is refused while one is already registered.
            Assert.Equal("This computer is already registered", Assert.Throws<Exception>(() => App.RegisterComputer("Other", "", true)).Message);

            App.RegisterComputer(new string('n', 50), new string('p', 30), false);
            // The count of 2 shows that the refused calls stored nothing.
            Assert.Equal(2, App.GetAllComputers().Count);
        }

        [Fact]
        public void CompletingARegistrationNeedsTheRightPassword()
        {
            App.RegisterComputer("Laptop", "", true);
            App.RegisterComputer("Desktop", "secret", false);
            int desktop = ComputerId("Desktop");

            // From here on the facade sees computer B, which has claimed no record yet.
            UseComputer(COMPUTER_B);
            Assert.False(App.IsCurrentComputerRegistered());
            Assert.False(App.CompleteComputerRegistration(desktop, "wrong"));
            // An empty password does not match the stored "secret".
            Assert.False(App.CompleteComputerRegistration(desktop, ""));
            Assert.False(App.IsCurrentComputerRegistered());

            Assert.True(App.CompleteComputerRegistration(desktop, "secret"));
            Assert.True(App.IsCurrentComputerRegistered());
            Assert.Equal(desktop, App.GetCurrentComputerId());
            // Once B has claimed Desktop, no unrecognized computer is left.
            Assert.Empty(App.GetUnrecognizedComputerList());
        }

        [Fact]
        public void CompletingARegistrationWithoutPasswordTakesAnyPassword()
        {
            App.RegisterComputer("Desktop", "", false);

            // Desktop has no password, so any text completes the claim and makes it the current
            // computer.
            Assert.True(App.CompleteComputerRegistration(ComputerId("Desktop"), "anything"));
            Assert.True(App.IsCurrentComputerRegistered());
        }

        [Fact]
        public void RenamingRefusesANameTakenByAnotherComputer()
        {
            App.RegisterComputer("Laptop", "", true);
            App.RegisterComputer("Desktop", "", false);
            int laptop = ComputerId("Laptop");

            App.RenameComputer(laptop, "Notebook");
            // Renaming to the same name in another case is allowed, since only other computers'
            // names count as taken.
            App.RenameComputer(laptop, "notebook");
            Assert.Throws<UniqueNameExistsException>(() => App.RenameComputer(laptop, "desktop"));
            Assert.Equal("Name too long", Assert.Throws<Exception>(() => App.RenameComputer(laptop, new string('n', 51))).Message);

            // Desktop, registered after Laptop, comes first, so this expectation depends on the
            // order GetAllComputers returns.
            Assert.Equal(new[] { "Desktop", "notebook" }, Names(App.GetAllComputers()));
        }

        [Fact]
        public void RemovingComputersRemovesThemFromTasksAndDeletesTasksLeftEmpty()
        {
            // The first id belongs to "A" and the second to the other computer. The task is shared
            // with the second one.
            int[] ids = RegisterTwoComputers();
            string folder = NewFolder("Docs");
            WriteFile(folder, "a.txt", "a");
            int taskId = CreateTask("Docs", folder, ids[1]);

            App.RemoveComputers(new ArrayList { ids[1] });
            Assert.Equal(new[] { "A" }, Names(App.GetAllComputers()));
            // Removing one of the task's two computers leaves a single ComputerTask.
            Assert.Single(App.GetTaskDetails(taskId).ComputerTasks);

            // Removing the task's last computer deletes the task record and its folder, which is
            // named by the task id under TasksFolder.
            App.RemoveComputers(new ArrayList { ids[0] });
            Assert.Empty(App.GetAllComputers());
            Assert.Null(App.GetTaskDetails(taskId));
            Assert.False(Directory.Exists(Path.Combine(TasksFolder, taskId.ToString())));
        }
    }
}
