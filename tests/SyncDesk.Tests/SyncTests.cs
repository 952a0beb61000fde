/*
 * These tests synchronize one task between computers through the drive and check the files that
 * each computer ends up with. Each test starts from the constructor's state: A and B share "Docs"
 * with three files in two nested folders, and B has already pulled them into an empty folder. Sync
 * switches the computer the facade sees and returns the conflicts of that run, so an empty list
 * means the run had no conflict. Conflict tests follow one pattern: a helper makes a change on A,
 * syncs it, then makes a clashing change on B and receives the single conflict. ResolveConflict is
 * called next, and a sync on B and then on A spreads the result.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SyncDesk.Entities;
using SyncDesk.Forms;
using Xunit;
using static SyncDesk.Tests.TestEnvironment;

namespace SyncDesk.Tests
{
    /// <summary>
    /// Synchronizing a task between computer A and computer B through the drive, and resolving
    /// conflicts, through the Facade as FormSyncTasks, FormTasks and FormSyncConflicts call it.
    /// </summary>
    public class SyncTests
    {
        /// <summary>
        /// The id of the shared task. folderA and folderB are its folders on computers A and B.
        /// </summary>
        private readonly int taskId;
        private readonly string folderA;
        private readonly string folderB;

        /// <summary>
        /// A creates the task "Docs" with B; B completes its registration, chooses an empty
        /// folder at its first start and synchronizes.
        /// </summary>
        public SyncTests()
        {
            // xUnit builds a new instance for every fact, so each test starts from this fresh
            // setup.
            Reset();
            int[] ids = RegisterTwoComputers();
            folderA = NewFolder("Docs");
            WriteFile(folderA, "a.txt", "first file");
            WriteFile(folderA, Path.Combine("sub", "b.txt"), "second file");
            WriteFile(folderA, Path.Combine("sub", "deep", "c.txt"), "third file");
            taskId = CreateTask("Docs", folderA, ids[1]);

            UseComputer(COMPUTER_B);
            // B claims the second record created by RegisterTwoComputers.
            Assert.True(App.CompleteComputerRegistration(ids[1], ""));
            // An empty string means that B has chosen no folder for the task yet.
            Assert.Equal("", App.GetComputerTaskFolder(taskId));
            folderB = NewFolder("Docs");
            App.UpdateComputerTaskFolder(taskId, folderB);
            // B's first sync fills its empty folder from the drive without any conflict.
            Assert.Empty(App.SyncTask(taskId));
        }

        /// <summary>
        /// The identifier that UseComputer uses to make the facade see a third computer, like
        /// COMPUTER_A and COMPUTER_B.
        /// </summary>
        private const string COMPUTER_C = "0C0000000003";

        /// <summary>
        /// The switch comes first, because SyncTask works for whichever computer is current.
        /// </summary>
        private static ArrayList Sync(string computer, int taskId)
        {
            UseComputer(computer);
            return App.SyncTask(taskId);
        }

        /// <summary>
        /// The write time is set five minutes ahead, so the change is newer than anything the last
        /// sync recorded, even when both fall within the same second.
        /// </summary>
        private static void Touch(string path, string content)
        {
            File.WriteAllText(path, content);
            File.SetLastWriteTimeUtc(path, DateTime.UtcNow.AddMinutes(5));
        }

        [Fact]
        public void AJoiningComputerReceivesEveryFileAndSubfolder()
        {
            Assert.Equal(Tree(folderA), Tree(folderB));
            // 5 = a.txt, sub, sub/b.txt, sub/deep and sub/deep/c.txt, so Tree lists folders as
            // well as files.
            Assert.Equal(5, Tree(folderB).Length);
            // Each computer that has synchronized leaves a metadata file named by its id in the
            // task's folder on the drive.
            Assert.True(File.Exists(Path.Combine(TasksFolder, taskId.ToString(), App.GetCurrentComputerId() + ".xml")));
        }

        [Fact]
        public void AJoiningComputerNeedsAnEmptyFolderThatExists()
        {
            UseComputer(COMPUTER_B);
            Assert.Equal("Directory has to exist", Assert.Throws<Exception>(() => App.UpdateComputerTaskFolder(taskId, folderB + "-missing")).Message);
            // folderB was filled by the constructor's sync, so it now fails the empty check even
            // though it exists.
            Assert.Equal("Folder has to be empty", Assert.Throws<Exception>(() => App.UpdateComputerTaskFolder(taskId, folderB)).Message);
            Assert.True(App.ComputerFolderExists(folderB));
        }

        [Fact]
        public void ThePendingTasksWindowSynchronizesThisComputersTasksAfterTheWait()
        {
            WriteFile(folderB, "from-b.txt", "added on B");
            // B's sync puts a change on the drive for A to pick up through the window.
            Assert.Empty(Sync(COMPUTER_B, taskId));
            UseComputer(COMPUTER_A);

            DateTime start = DateTime.Now;
            FormSyncTasks form = new FormSyncTasks(App.GetCurrentComputerTasks());
            form.Show();
            // The window is expected to hold exactly one label, which carries its progress
            // message.
            Label message = form.Controls.OfType<Label>().Single();
            // The loop pumps the message queue for up to 60 seconds, because the window works
            // through its own events and timers.
            while (!message.Text.StartsWith("All tasks") && DateTime.Now < start.AddSeconds(60))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            form.Close();

            Assert.StartsWith("All tasks have been synchronized", message.Text);
            // The window waits at least four seconds before it synchronizes.
            Assert.True(DateTime.Now - start >= TimeSpan.FromSeconds(4));
            Assert.Equal("added on B", File.ReadAllText(Path.Combine(folderA, "from-b.txt")));
            // Once the window has finished, no task of this computer is left pending.
            Assert.False(SyncTasksHandler.HasTasks());
        }

        [Fact]
        public void AddedChangedAndDeletedFilesReachTheOtherComputer()
        {
            WriteFile(folderA, "new.txt", "added on A");
            // Touch makes the change count as newer than the last sync.
            Touch(Path.Combine(folderA, "a.txt"), "changed on A");
            File.Delete(Path.Combine(folderA, "sub", "b.txt"));
            // A runs first so that the drive holds all three changes before B's run.
            Assert.Empty(Sync(COMPUTER_A, taskId));
            Assert.Empty(Sync(COMPUTER_B, taskId));

            Assert.Equal(Tree(folderA), Tree(folderB));
            Assert.Equal("changed on A", File.ReadAllText(Path.Combine(folderB, "a.txt")));
            Assert.False(File.Exists(Path.Combine(folderB, "sub", "b.txt")));

            // And back from B to A.
            WriteFile(folderB, Path.Combine("sub", "from-b.txt"), "added on B");
            // B syncs first so the new file is on the drive when A runs.
            Assert.Empty(Sync(COMPUTER_B, taskId));
            Assert.Empty(Sync(COMPUTER_A, taskId));
            Assert.Equal("added on B", File.ReadAllText(Path.Combine(folderA, "sub", "from-b.txt")));

            // A changed file's folder is made again on the drive with that folder's attributes.
            new DirectoryInfo(Path.Combine(folderA, "sub", "deep")).Attributes = FileAttributes.ReadOnly;
            // Changing c.txt makes A's sync recreate sub/deep under the drive's Files folder. The
            // assertion below expects ReadOnly there as well as Directory.
            Touch(Path.Combine(folderA, "sub", "deep", "c.txt"), "changed in a read-only folder");
            Assert.Empty(Sync(COMPUTER_A, taskId));
            Assert.Equal(FileAttributes.ReadOnly | FileAttributes.Directory,
                new DirectoryInfo(Path.Combine(TasksFolder, taskId.ToString(), "Files", "sub", "deep")).Attributes);
        }

        [Fact]
        public void ANewSubfolderWithFilesReachesTheOtherComputer()
        {
            // Two new folders, one inside the other, each hold a file.
            WriteFile(folderA, Path.Combine("new", "inner", "n.txt"), "nested");
            WriteFile(folderA, Path.Combine("new", "m.txt"), "in new");
            Assert.Empty(Sync(COMPUTER_A, taskId));
            Assert.Empty(Sync(COMPUTER_B, taskId));

            Assert.Equal(Tree(folderA), Tree(folderB));
        }

        [Fact]
        public void AFileWhoseNameHoldsAnApostropheSyncs()
        {
            // The apostrophe is in both the folder name and the file name. Utilities stores it as
            // &apos; so that XPath literals in the metadata stay closed.
            WriteFile(folderA, Path.Combine("it's", "Bob's notes.txt"), "apostrophe");
            Assert.Empty(Sync(COMPUTER_A, taskId));
            Assert.Empty(Sync(COMPUTER_B, taskId));
            Assert.Equal("apostrophe", File.ReadAllText(Path.Combine(folderB, "it's", "Bob's notes.txt")));

            // Changing the file on B makes the next runs find it again by its stored name, not
            // only add it.
            Touch(Path.Combine(folderB, "it's", "Bob's notes.txt"), "changed on B");
            Assert.Empty(Sync(COMPUTER_B, taskId));
            Assert.Empty(Sync(COMPUTER_A, taskId));
            Assert.Equal("changed on B", File.ReadAllText(Path.Combine(folderA, "it's", "Bob's notes.txt")));
        }

        [Fact]
        public void ALargeFileRenamedOnOneComputerIsRenamedOnTheOther()
        {
            // Files of 100,000,000 bytes or more are matched as renames rather than copied; a
            // sparse file takes no room.
            string large = Path.Combine(folderA, "sub", "large.bin");
            // SetLength on the new file gives it exactly 100,000,000 bytes, which is the size
            // where renames start to be matched.
            using (FileStream stream = File.Create(large))
                stream.SetLength(100000000);
            Assert.Empty(Sync(COMPUTER_A, taskId));
            Assert.Empty(Sync(COMPUTER_B, taskId));
            Assert.Equal(100000000, new FileInfo(Path.Combine(folderB, "sub", "large.bin")).Length);

            // A third computer joins, so the rename waits on the drive until all three have it.
            App.RegisterComputer("C", "", false);
            // C is registered while B is still current, then A adds C to the task. The null is C's
            // folder, which is not chosen yet.
            int computerC = ComputerId("C");
            UseComputer(COMPUTER_A);
            App.ModifyTask(new TaskDetails(taskId, "Docs"), new ArrayList { new ComputerTask(taskId, computerC, null) }, new ArrayList());
            // ModifyTask shows a message box. AnswerMessageBox presses OK and returns the box's
            // text.
            Assert.Equal("Files have been copied to external drive for task 'Docs'", AnswerMessageBox("OK"));
            UseComputer(COMPUTER_C);
            Assert.True(App.CompleteComputerRegistration(computerC, ""));
            string folderC = NewFolder("Docs");
            App.UpdateComputerTaskFolder(taskId, folderC);
            Assert.Empty(App.SyncTask(taskId));

            File.Move(large, Path.Combine(folderA, "sub", "renamed.bin"));
            string renameList = Path.Combine(TasksFolder, taskId.ToString(), "Rename.xml");
            // A's run records the rename, large.bin to renamed.bin, in Rename.xml on the drive.
            Assert.Empty(Sync(COMPUTER_A, taskId));
            Assert.Empty(Sync(COMPUTER_B, taskId));
            // After A and B have run, the pair is still kept because C has not applied it.
            Assert.Contains("<RenamePair", File.ReadAllText(renameList));
            Assert.Empty(Sync(COMPUTER_C, taskId));
            Assert.Empty(Sync(COMPUTER_A, taskId));
            // The pair is gone only after C has applied it and A has synchronized once more.
            Assert.DoesNotContain("<RenamePair", File.ReadAllText(renameList));

            foreach (string folder in new[] { folderB, folderC })
            {
                // B and C renamed the file they already had instead of copying it again, so
                // large.bin is gone and renamed.bin has the full size.
                Assert.False(File.Exists(Path.Combine(folder, "sub", "large.bin")));
                Assert.Equal(100000000, new FileInfo(Path.Combine(folder, "sub", "renamed.bin")).Length);
                Assert.Equal(Tree(folderA), Tree(folder));
            }
        }

        /// <summary>
        /// A changes a.txt and synchronizes; then B, having changed it too, gets the conflict.
        /// </summary>
        private SyncConflict ModifiedOnBothComputers()
        {
            // A's version reaches the drive first, so B's later change clashes with it.
            Touch(Path.Combine(folderA, "a.txt"), "version of A");
            Assert.Empty(Sync(COMPUTER_A, taskId));
            Touch(Path.Combine(folderB, "a.txt"), "version B");
            SyncConflict conflict = (SyncConflict)Assert.Single(Sync(COMPUTER_B, taskId));
            Assert.Equal(ConflictType.Modified_Modified, conflict.Conflict);
            // ToString gives the text shown for a conflict of this type.
            Assert.Equal("This modified file has also been modified in another computer", conflict.ToString());
            return conflict;
        }

        [Fact]
        public void KeepingThisComputersVersionOfAFileModifiedOnBothReachesTheOther()
        {
            // UseComputerInstance keeps B's local "version B". B's next sync puts it on the drive
            // and A's sync pulls it.
            App.ResolveConflict(ModifiedOnBothComputers(), ConflictResolveType.UseComputerInstance);
            Assert.Empty(Sync(COMPUTER_B, taskId));
            Assert.Empty(Sync(COMPUTER_A, taskId));

            Assert.Equal("version B", File.ReadAllText(Path.Combine(folderA, "a.txt")));
            Assert.Equal("version B", File.ReadAllText(Path.Combine(folderB, "a.txt")));
        }

        [Fact]
        public void TakingTheDrivesVersionOfAFileModifiedOnBothReplacesThisComputers()
        {
            // UseEDInstance replaces B's file with the drive's copy, which holds A's version. The
            // later syncs leave both computers with that text.
            App.ResolveConflict(ModifiedOnBothComputers(), ConflictResolveType.UseEDInstance);
            Assert.Empty(Sync(COMPUTER_B, taskId));
            Assert.Empty(Sync(COMPUTER_A, taskId));

            Assert.Equal("version of A", File.ReadAllText(Path.Combine(folderB, "a.txt")));
            Assert.Equal("version of A", File.ReadAllText(Path.Combine(folderA, "a.txt")));
        }

        /// <summary>
        /// A deletes a.txt and synchronizes; then B, having changed it, gets the conflict.
        /// </summary>
        private SyncConflict DeletedOnOneComputerAndModifiedOnTheOther()
        {
            File.Delete(Path.Combine(folderA, "a.txt"));
            Assert.Empty(Sync(COMPUTER_A, taskId));
            Touch(Path.Combine(folderB, "a.txt"), "kept on B");
            SyncConflict conflict = (SyncConflict)Assert.Single(Sync(COMPUTER_B, taskId));
            // The first half of the type is the change on the computer that syncs, B's
            // modification. The second half is the drive's change, A's deletion. Deleted_Modified
            // below is the reverse.
            Assert.Equal(ConflictType.Modified_Deleted, conflict.Conflict);
            return conflict;
        }

        [Fact]
        public void KeepingAFileChangedHereThatWasDeletedElsewhereBringsItBack()
        {
            // Keeping B's copy puts a.txt back on the drive, and A receives it again.
            App.ResolveConflict(DeletedOnOneComputerAndModifiedOnTheOther(), ConflictResolveType.UseComputerInstance);
            Assert.Empty(Sync(COMPUTER_B, taskId));
            Assert.Empty(Sync(COMPUTER_A, taskId));

            Assert.Equal("kept on B", File.ReadAllText(Path.Combine(folderA, "a.txt")));
            Assert.Equal(Tree(folderA), Tree(folderB));
        }

        [Fact]
        public void TakingTheDeletionOfAFileChangedHereDeletesIt()
        {
            // Taking the drive's side deletes B's changed file, so both trees end without a.txt.
            App.ResolveConflict(DeletedOnOneComputerAndModifiedOnTheOther(), ConflictResolveType.UseEDInstance);
            Assert.Empty(Sync(COMPUTER_B, taskId));
            Assert.Empty(Sync(COMPUTER_A, taskId));

            Assert.False(File.Exists(Path.Combine(folderB, "a.txt")));
            Assert.Equal(Tree(folderA), Tree(folderB));
        }

        /// <summary>
        /// A deletes sub and synchronizes; then B, whose sub has a newer write time, gets the
        /// folder conflict.
        /// </summary>
        private SyncConflict FolderDeletedOnOneComputerAndModifiedOnTheOther()
        {
            Directory.Delete(Path.Combine(folderA, "sub"), true);
            Assert.Empty(Sync(COMPUTER_A, taskId));
            // Only the folder's write time is moved ahead, and that alone makes B's sub count as
            // modified.
            Directory.SetLastWriteTimeUtc(Path.Combine(folderB, "sub"), DateTime.UtcNow.AddMinutes(5));
            SyncConflict conflict = (SyncConflict)Assert.Single(Sync(COMPUTER_B, taskId));
            Assert.Equal(ConflictType.Modified_Deleted, conflict.Conflict);
            // IsFile false marks the conflict as one about the folder, not a file inside it.
            Assert.False(conflict.IsFile);
            return conflict;
        }

        [Fact]
        public void DeletingAFolderThatGotANewFileElsewhereIsAConflict()
        {
            // A second later, so the drive's copy of sub is newer than what A recorded.
            Thread.Sleep(1100);
            // B adds a file to sub and syncs, so the drive's sub is newer than what A last
            // recorded.
            WriteFile(folderB, Path.Combine("sub", "new.txt"), "new on B");
            Assert.Empty(Sync(COMPUTER_B, taskId));
            Directory.Delete(Path.Combine(folderA, "sub"), true);

            // A deleted sub, and the drive's copy changed, so A gets Deleted_Modified.
            SyncConflict conflict = (SyncConflict)Assert.Single(Sync(COMPUTER_A, taskId));
            Assert.Equal(ConflictType.Deleted_Modified, conflict.Conflict);
            Assert.False(conflict.IsFile);
            // Even before the conflict is resolved, A's sync has put sub back with B's new file.
            Assert.Equal("new on B", File.ReadAllText(Path.Combine(folderA, "sub", "new.txt")));
        }

        [Fact]
        public void TakingTheDeletionOfAFolderChangedHereDeletesIt()
        {
            App.ResolveConflict(FolderDeletedOnOneComputerAndModifiedOnTheOther(), ConflictResolveType.UseEDInstance);
            // Taking the drive's side removes B's sub at once, before any further sync.
            Assert.False(Directory.Exists(Path.Combine(folderB, "sub")));
            Assert.Empty(Sync(COMPUTER_B, taskId));
            Assert.Equal(Tree(folderA), Tree(folderB));
        }

        [Fact]
        public void KeepingAFolderWithANewFileThatWasDeletedElsewhereBringsItBack()
        {
            WriteFile(folderB, Path.Combine("sub", "new.txt"), "new on B");
            SyncConflict conflict = FolderDeletedOnOneComputerAndModifiedOnTheOther();
            // The conflict left B's whole sub in place: its old files and the file added on B.
            foreach (string kept in new[] { "b.txt", Path.Combine("deep", "c.txt"), "new.txt" })
                Assert.True(File.Exists(Path.Combine(folderB, "sub", kept)));

            // Keeping B's copy sends the whole folder back to the drive, and A's sync restores it
            // with the new file.
            App.ResolveConflict(conflict, ConflictResolveType.UseComputerInstance);
            Assert.Empty(Sync(COMPUTER_B, taskId));
            Assert.Empty(Sync(COMPUTER_A, taskId));
            Assert.True(File.Exists(Path.Combine(folderA, "sub", "new.txt")));
            Assert.True(File.Exists(Path.Combine(folderA, "sub", "deep", "c.txt")));
            Assert.Equal(Tree(folderA), Tree(folderB));
        }
    }
}
