/*
 * Describes one sync conflict: its task, path, whether it is a file, the ComputerName and EDName,
 * an optional rename, and a ConflictType that ToString turns into a readable sentence.
 * SyncTasksHandler.FinishedTask fills TaskID and TaskName on every conflict in its list before
 * passing the list to FormSyncConflicts.
 */
using System;

namespace SyncDesk.Entities
{
    public class SyncConflict
    {
        private int taskId;
        private String taskName;
        private String path;
        /// <summary>
        /// Until Conflict is set, this holds the enum's zero value.
        /// </summary>
        private ConflictType conflictType;
        private bool isFile;
        private String computerName;
        private String edName;
        /// <summary>
        /// Stays null unless a caller sets Rename; ToString never reads it.
        /// </summary>
        private RenameInfo rename;

        public int TaskID
        {
            get { return taskId; }
            set { taskId = value; }
        }

        public String TaskName
        {
            get { return taskName; }
            set { taskName = value; }
        }

        public String Path
        {
            get { return path; }
            set { path = value; }
        }

        public bool IsFile
        {
            get { return isFile; }
            set { isFile = value; }
        }

        public ConflictType Conflict
        {
            get { return conflictType; }
            set { conflictType = value; }
        }

        public String ComputerName
        {
            get { return computerName; }
            set { computerName = value; }
        }
        
        public String EDName
        {
            get { return edName; }
            set { edName = value; }
        }

        public RenameInfo Rename
        {
            get { return rename; }
            set { rename = value; }
        }

        public override string ToString()
        {
            // The first word of each case names the state of the file here and the second the
            // state on the other computer, as in Modified_Deleted: modified here, deleted there.
            switch (conflictType)
            {
                case ConflictType.Deleted_Modified:
                    return "This deleted file has been modified in another computer";
                case ConflictType.Modified_Deleted:
                    return "This modified file has been deleted in another computer";
                case ConflictType.Modified_Modified:
                    return "This modified file has also been modified in another computer";
                case ConflictType.New_New:
                    return "Another computer has also added a file with the same name";
                case ConflictType.Rename_Rename:
                    return "Another computer has also renamed this file";
                // Any other ConflictType value falls back to object's ToString, which returns the
                // full type name, SyncDesk.Entities.SyncConflict.
                default:
                    return base.ToString();
            }
        }
    }
}
