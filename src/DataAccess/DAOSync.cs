/*
 * Synchronises a local folder with a task folder under Tasks\<taskId>, whose Files subfolder holds
 * a shared copy of the data and whose XML files (ED.xml, <computerID>.xml, Rename.xml) are read
 * and written through DAOXmlHandler as ExternalDrive and Computer metadata. ExecuteSync picks one
 * of three paths. A new task copies the folder out and creates the XML. A computer's first run
 * copies Files in. A later run applies pending renames, walks the local tree against the ED
 * records, walks the ED records against the disk, and then pairs large added and deleted files
 * into renames. Shared list fields carry deferred files and conflicts between these steps, and the
 * returned conflicts are later settled one at a time by ResolveConflicts. Which computers have
 * taken a file or rename is tracked as "-id-" tokens, and DeleteCommonFiles clears Files entries
 * once every task computer is marked.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml.XPath;

using SyncDesk.CustomObjects;
using SyncDesk.Entities;
using MetaDataType = SyncDesk.CustomObjects.MetadataType.MetaDataType;

namespace SyncDesk.DataAccess
{
    /// <summary>
    /// This class handles all sync related operations
    /// </summary>
    class DAOSync
    {
        /// <summary>
        /// taskID names the task folder under Tasks; computerID names this computer's
        /// &lt;computerID&gt;.xml and is the number written as a "-id-" token into
        /// StringCompUpdated and UpdatedComputer strings.
        /// </summary>
        int taskID;
        int computerID;

        /// <summary>
        /// Path of the folder that is added to the task
        /// </summary>
        string folderPath;

        /// <summary>
        /// Path of the task folder that is created as default
        /// </summary>
        string taskFolderPath;


        DAOFolderSystem folderSystem = new DAOFolderSystem();
        DAOFileSystem fileSystem = new DAOFileSystem();
        /// <summary>
        /// Left null here and only created in ExecuteSync and ResolveConflicts, so ExecuteRenames,
        /// FindRename and both metadata walks depend on one of those having run first on this
        /// instance.
        /// </summary>
        DAOXmlHandler handler;

        /// <summary>
        /// Conflicts found during ExecuteSync; this same list object is returned, and nothing in
        /// this class clears it, so a second call on one instance appends to the earlier results.
        /// </summary>
        ArrayList conflicts = new ArrayList();
        /// <summary>
        /// Files of 99999999 bytes or more are not copied or deleted at once by the metadata walks;
        /// they are parked in these four lists so FindRename can first pair an added file with a
        /// deleted one of equal size, folder and hash as a rename. newFilesComputer holds FileInfo
        /// objects, the other three hold FileDetails.
        /// </summary>
        ArrayList newFilesComputer = new ArrayList();
        ArrayList newFilesED = new ArrayList();
        ArrayList toDeleteFilesComputer = new ArrayList();
        ArrayList toDeleteFilesED = new ArrayList();

        /// <summary>
        /// IDs of every computer in the task, as passed to the constructor; a file or rename counts
        /// as done only when each of these IDs appears as a "-id-" token in its string.
        /// </summary>
        ArrayList compListOfTask = new ArrayList();

        /// <summary>
        /// Reloaded from the rename XML by ExecuteRenames and pruned there; the entries it keeps
        /// are the ones CompareNewComputerAndRenamedEDFiles checks later.
        /// </summary>
        ArrayList renameList = new ArrayList();

        /// <summary>
        /// Removing dirPath plus a separator from a full path gives the metadata form, which starts
        /// with the synced folder's own name.
        /// </summary>
        string dirPath;
        /// <summary>
        /// Set to folderPath at the start of ExecuteSync and used as the local copy root by the
        /// copy steps; it is null until that call.
        /// </summary>
        string mainFolderLocation;

        /// <summary>
        /// Only stores values and derives paths; no file or XML is touched until a public method
        /// runs. path must be non-empty, because its last character is read.
        /// </summary>
        public DAOSync(int taskId, int computerId, string path, ArrayList computersInTask)
        {
            // Example: with current directory C:\App and taskId 4, taskFolderPath is
            // C:\App\Tasks\4; the shared copies live in its Files subfolder and the XML files sit
            // directly in it.
            taskFolderPath = Utilities.CurrentDirectory() + Path.DirectorySeparatorChar + "Tasks" + Path.DirectorySeparatorChar + taskId.ToString();

            taskID = taskId;
            computerID = computerId;
            folderPath = path;
            // Example: path C:\Data\Docs gives dirPath C:\Data, so C:\Data\Docs\sub\a.txt becomes
            // Docs\sub\a.txt in metadata. For C:\Data\Docs\ the last character is a separator and
            // dirPath is null, and later steps then keep full paths.
            dirPath = path[path.Length - 1] == Path.DirectorySeparatorChar ? null : folderPath.Substring(0, folderPath.LastIndexOf(Path.DirectorySeparatorChar));
            compListOfTask = computersInTask;
        }

        /// <summary>
        /// Renames all comon rename file in the computer to the name stored in Rename List XML 
        /// unless the file doesn't match the one in the XML
        /// </summary>
        public void ExecuteRenames()
        {
            // Relies on handler already being set, so it runs only inside ExecuteSync. The field
            // is replaced by a fresh list from the XML, and settled entries are removed so only
            // unresolved ones remain for CompareNewComputerAndRenamedEDFiles.
            renameList = handler.GetRenameList();

            // Walks backwards so RemoveAt(i) never shifts an entry that has yet to be visited.
            for (int i = renameList.Count - 1; i >= 0; i--)
            {
                RenameInfo rename = (RenameInfo)renameList[i];
                // FromFilePath and ToFilePath are stored relative to the synced folder with a
                // leading separator, e.g. \sub\old.txt, so plain concatenation with folderPath
                // gives the local path.
                string renamePath = folderPath + rename.FromFilePath;

                // A computer already present as a "-id-" token in UpdatedComputer has applied this
                // rename, so the entry is only dropped from the in-memory list.
                if (!(rename.UpdatedComputer.IndexOf("-" + computerID + "-") >= 0))
                {
                    FileInfo file = new FileInfo(renamePath);

                    if (File.Exists(renamePath))
                    {
                        // The rename is applied only when the local file still has the exact
                        // content that was renamed elsewhere: the length equals the stored Size
                        // and the MD5 equals the stored Hash. long.Parse throws if Size is not a
                        // number.
                        if ((long.Parse(rename.Size) == file.Length) && (DAOCreateXML.GetMD5Hash(renamePath) == rename.Hash))
                        {
                            // An existing file with the target name is never overwritten; in that
                            // case the entry stays in renameList.
                            if (!File.Exists(folderPath + rename.ToFilePath))
                            {
                                fileSystem.RenameFile(folderPath + rename.FromFilePath, rename.ToFileName);
                                renameList.RemoveAt(i);

                                FileInfo newFile = new FileInfo(folderPath + rename.ToFilePath);
                                // Strips the parent prefix to leave the folder's own name, e.g.
                                // C:\Data\Docs becomes Docs, which is the form of Computer
                                // metadata paths. The node for the old name is removed, and a node
                                // for the new name is added under the part of ToFilePath before
                                // its last separator, so \sub\new.txt gives Docs\sub.
                                string compCompliantPath = folderPath.Replace((folderPath.Substring(0, folderPath.LastIndexOf(Path.DirectorySeparatorChar) + 1)), "");

                                handler.RemoveNode(compCompliantPath + rename.FromFilePath, MetaDataType.Computer, true);
                                handler.AddFile(compCompliantPath + rename.ToFilePath.Substring(0, rename.ToFilePath.LastIndexOf(Path.DirectorySeparatorChar)), newFile, MetaDataType.Computer, rename.Hash);
                            }
                        }
                    }
                    else
                    {
                        // When the source file is gone locally, only its Computer record is
                        // dropped and the entry stays in renameList. That is how a local rename of
                        // the same file later surfaces as a Rename_Rename conflict.
                        handler.RemoveNode(renamePath.Replace(dirPath + Path.DirectorySeparatorChar, ""), MetaDataType.Computer, true);
                    }
                }
                else
                {
                    renameList.RemoveAt(i);
                }

                // IsRenameUpdated reads the UpdatedComputer string as loaded, before the
                // AddComputerInRenameList call below runs for this entry.
                if (IsRenameUpdated(rename))
                {
                    handler.RemoveFileFromRenameList(rename);
                }

                // Runs for every entry, whether applied, skipped or already done, recording this
                // computer in the entry's UpdatedComputer in the XML.
                handler.AddComputerInRenameList(rename, computerID);
            }
        }


        /// <summary>
        /// Checks if all the computers have completed the renaming process
        /// </summary>
        /// <param name="rename"></param>
        /// <returns></returns>
        bool IsRenameUpdated(RenameInfo rename)
        {
            // Example: with task computers 1, 2 and 3 and UpdatedComputer "-1--3-", the search for
            // "-2-" fails and the result is false; an empty task list gives true. Wrapping IDs in
            // dashes keeps 1 from matching inside 12, since "-1-" is not a substring of "-12-".
            bool res = true;

            for (int j = 0; j < compListOfTask.Count; j++)
            {
                if (!(rename.UpdatedComputer.IndexOf("-" + compListOfTask[j] + "-") >= 0))
                {
                    res = false;
                    break;
                }
            }

            return res;
        }

        /// <summary>
        /// Finds the renamings that has occured in the ED or in the Computer folder
        /// </summary>
        public void FindRename()
        {
            // Order matters. The two pairing passes first consume matched entries from the four
            // lists, then CompareNewComputerAndRenamedEDFiles takes local files that match pending
            // renames. Only what is left over is copied or deleted as plain additions and
            // deletions.
            CompareEDfiles();

            CompareComputerFiles();

            CompareNewComputerAndRenamedEDFiles();

            CopyNewFilesComputer();

            CopyNewFilesED();

            DeleteFilesComputer();

            DeleteFilesED();
        }


        /// <summary>
        /// Deletes the ED files that need to be deleted after renaming
        /// </summary>
        void DeleteFilesED()
        {
            foreach (FileDetails del in toDeleteFilesED)
            {
                // FilePath is an absolute path under taskFolderPath, so this leaves
                // Files\sub\a.txt, which is used both to rebuild the file path and as the node
                // path removed from both metadata sets.
                string edRelFile = del.FilePath.Replace(taskFolderPath + Path.DirectorySeparatorChar, "");

                fileSystem.DeleteFile(taskFolderPath + Path.DirectorySeparatorChar + edRelFile);

                handler.RemoveNode(edRelFile, MetaDataType.Computer, true);
                handler.RemoveNode(edRelFile, MetaDataType.ExternalDrive, true);
            }
        }

        /// <summary>
        /// Deletes the Computer files that need to be deleted after renaming
        /// </summary>
        void DeleteFilesComputer()
        {
            foreach (FileDetails del in toDeleteFilesComputer)
            {

                // Turns the absolute local path into the metadata form Docs\sub\a.txt. The local
                // file goes to the recycle bin rather than being removed outright, and its
                // Computer record is dropped.
                string dirRelFile = del.FilePath.Replace(dirPath + Path.DirectorySeparatorChar, "");

                fileSystem.DeleteFileToRecycleBin(del.FilePath);

                handler.RemoveNode(dirRelFile, MetaDataType.Computer, true);
            }


        }

        /// <summary>
        /// Copies the new files that are added to the ED
        /// </summary>
        void CopyNewFilesED()
        {
            string path;

            foreach (FileDetails detail in newFilesED)
            {
                // Leaves the path under Files, e.g. sub\big.bin, which serves both as the copy
                // source relative to Files and as the lookup key for the ED node.
                path = detail.FilePath.Replace(taskFolderPath + Path.DirectorySeparatorChar + "Files" + Path.DirectorySeparatorChar, "");


                // Appends this computer's token to the node's StringCompUpdated. The node is
                // rewritten below only if the Files copy exists.
                XPathNodeIterator detailedNodeIter = handler.GetNodeDetails(path, MetaDataType.ExternalDrive, true);
                XPathNavigator detailedNav = detailedNodeIter.Current.CreateNavigator();

                string compUpdated = detailedNav.GetAttribute("StringCompUpdated", detailedNav.NamespaceURI);
                compUpdated = compUpdated + "-" + computerID.ToString() + "-";

                if (File.Exists(detail.FilePath))
                {
                    // Copies Files\sub\big.bin to the same relative place under the local folder,
                    // then records it in Computer metadata under Files\sub, the directory relative
                    // to the task folder.
                    fileSystem.CopyFile(taskFolderPath + Path.DirectorySeparatorChar + "Files" + Path.DirectorySeparatorChar, path, mainFolderLocation + Path.DirectorySeparatorChar);
                    FileInfo file = new FileInfo(detail.FilePath);
                    string p = file.Directory.FullName.Replace(taskFolderPath + Path.DirectorySeparatorChar, "");

                    handler.AddFile(p, file, MetaDataType.Computer, detail.FileHash);

                    // The ED node is addressed here as Files\sub\big.bin, with the Files prefix
                    // put back.
                    path = "Files" + Path.DirectorySeparatorChar + path;
                    handler.ModifyNode(path, "StringCompUpdated", compUpdated, true, MetaDataType.ExternalDrive);
                }
            }
        }

        /// <summary>
        /// Copies the new files that are added to the Computer
        /// </summary>
        void CopyNewFilesComputer()
        {
            string path;

            foreach (FileInfo newFile in newFilesComputer)
            {
                // Example: C:\Data\Docs\sub\big.bin gives sub\big.bin for the copy into Files,
                // then Docs\sub\big.bin, and finally Docs\sub as the folder under which both
                // metadata sets get a node; String.Empty is passed as the hash.
                path = newFile.FullName.Replace(folderPath + Path.DirectorySeparatorChar, "");

                fileSystem.CopyFile(mainFolderLocation + Path.DirectorySeparatorChar, path, taskFolderPath + Path.DirectorySeparatorChar + "Files" + Path.DirectorySeparatorChar);

                path = newFile.FullName.Replace(dirPath + Path.DirectorySeparatorChar, "");
                path = path.Substring(0, path.LastIndexOf(Path.DirectorySeparatorChar));
                handler.AddFile(path, newFile, MetaDataType.Computer, String.Empty);
                handler.AddFile(path, newFile, MetaDataType.ExternalDrive, String.Empty);
            }
        }


        /// <summary>
        /// Compares the new ED files with the deleted computer files to look for renaming
        /// </summary>
        void CompareEDfiles()
        {
            // Nested backward loops let both lists shrink as pairs are found. After a match the
            // inner loop breaks, and the outer loop moves on to i - 1, below the removed entry.
            for (int i = newFilesED.Count - 1; i >= 0; i--)
            {
                for (int j = toDeleteFilesComputer.Count - 1; j >= 0; j--)
                {
                    FileDetails newED = (FileDetails)newFilesED[i];
                    FileDetails oldComp = (FileDetails)toDeleteFilesComputer[j];

                    // Compares parent folders in relative form: taskFolder\Files\sub\new.txt gives
                    // \sub\ and C:\Data\Docs\sub\old.txt gives \sub\, so only files renamed within
                    // the same folder are paired.
                    string edPath = newED.FilePath.Replace(taskFolderPath + Path.DirectorySeparatorChar + "Files", "");
                    string oldPath = oldComp.FilePath.Replace(folderPath, "");

                    oldPath = oldPath.Substring(0, oldPath.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                    edPath = edPath.Substring(0, edPath.LastIndexOf(Path.DirectorySeparatorChar) + 1);

                    // Sizes and hashes are compared as stored strings; the computer file's hash
                    // comes from its Computer record, not from reading the file.
                    if ((oldComp.FileSize == newED.FileSize && oldPath == edPath) && oldComp.FileHash == newED.FileHash)
                    {
                        string path = oldComp.FilePath;
                        path = path.Substring(0, path.LastIndexOf(Path.DirectorySeparatorChar));
                        path += Path.DirectorySeparatorChar + newED.FileName;

                        // No rename happens if a file with the new name already exists locally;
                        // the pair then stays in both lists.
                        if (!File.Exists(path))
                        {
                            fileSystem.RenameFile(oldComp.FilePath, newED.FileName);

                            // Records the ED-side rename with this computer already marked,
                            // because its file has just been renamed, so other computers can apply
                            // it through ExecuteRenames.
                            RenameInfo rename = new RenameInfo();
                            rename.FromFileName = oldComp.FileName;
                            rename.FromFilePath = oldComp.FilePath.Replace(folderPath, "");
                            rename.ToFileName = newED.FileName;
                            rename.ToFilePath = newED.FilePath.Replace(taskFolderPath + Path.DirectorySeparatorChar + "Files", "");
                            rename.Hash = newED.FileHash;
                            rename.UpdatedComputer = "-" + computerID + "-";
                            rename.Size = newED.FileSize;

                            // edRelFile is the old local record in metadata form, e.g.
                            // Docs\sub\old.txt, which is dropped. p becomes Files\sub, the folder
                            // under which the new name is recorded in Computer metadata.
                            string edRelFile = oldComp.FilePath.Replace(dirPath + Path.DirectorySeparatorChar, "");
                            string p = newED.FilePath.Replace(taskFolderPath + Path.DirectorySeparatorChar, "");
                            p = p.Substring(0, p.LastIndexOf(Path.DirectorySeparatorChar));

                            FileInfo newFile = new FileInfo(path);

                            handler.RemoveNode(edRelFile, MetaDataType.Computer, true);
                            handler.AddFile(p, newFile, MetaDataType.Computer, rename.Hash);

                            handler.AddFileToRenameList(rename);

                            newFilesED.RemoveAt(i);
                            toDeleteFilesComputer.RemoveAt(j);
                            break;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Compares the new Computer files with the deleted ED files to look for renaming
        /// </summary>
        void CompareComputerFiles()
        {
            // Mirror of CompareEDfiles for a local rename: a new local file is paired with a
            // deferred ED deletion of the same size and folder. The MD5 of the local file is only
            // computed once the cheaper size and folder checks pass.
            for (int i = newFilesComputer.Count - 1; i >= 0; i--)
            {
                for (int j = toDeleteFilesED.Count - 1; j >= 0; j--)
                {
                    FileInfo newFile = (FileInfo)newFilesComputer[i];
                    FileDetails oldED = (FileDetails)toDeleteFilesED[j];

                    string compPath = newFile.FullName.Replace(folderPath, "");
                    compPath = compPath.Substring(0, compPath.LastIndexOf(Path.DirectorySeparatorChar) + 1);

                    string edPath = oldED.FilePath.Replace(taskFolderPath + Path.DirectorySeparatorChar + "Files", "");
                    edPath = edPath.Substring(0, edPath.LastIndexOf(Path.DirectorySeparatorChar) + 1);

                    // Size is compared as text: the ED Size attribute against the decimal string
                    // of the local length.
                    if ((oldED.FileSize == newFile.Length.ToString()) && edPath.Equals(compPath))
                    {
                        string hash = DAOCreateXML.GetMD5Hash(newFile.FullName);

                        if (hash == oldED.FileHash)
                        {
                            string path = oldED.FilePath;
                            int index = oldED.FilePath.LastIndexOf(Path.DirectorySeparatorChar);
                            path = path.Substring(0, index);
                            path += Path.DirectorySeparatorChar + newFile.Name;

                            if (!File.Exists(path))
                            {
                                // The ED copy in Files is renamed to the local name. If no file
                                // exists at that path afterwards, the local file is copied there
                                // instead.
                                fileSystem.RenameFile(oldED.FilePath, newFile.Name);

                                if (!File.Exists(path))
                                    fileSystem.CopyFile(newFile.FullName, "", path);

                                // This computer is marked in UpdatedComputer because its side
                                // already carries the new name. Size is taken from the ED record,
                                // which equals the local length by the check above.
                                RenameInfo rename = new RenameInfo();
                                rename.FromFileName = oldED.FileName;
                                rename.FromFilePath = oldED.FilePath.Replace(taskFolderPath + Path.DirectorySeparatorChar + "Files", "");
                                rename.ToFileName = newFile.Name;
                                rename.ToFilePath = newFile.FullName.Replace(folderPath, "");
                                rename.Hash = hash;
                                rename.UpdatedComputer = "-" + computerID + "-";
                                rename.Size = oldED.FileSize;

                                // Docs\sub, the local folder in metadata form, under which the new
                                // name is recorded in both sets after the old Files\sub\old.txt
                                // nodes are removed.
                                string edRelFile = newFile.FullName.Replace(dirPath + Path.DirectorySeparatorChar, "");
                                edRelFile = edRelFile.Substring(0, edRelFile.LastIndexOf(Path.DirectorySeparatorChar));

                                handler.AddFileToRenameList(rename);

                                handler.RemoveNode("Files" + rename.FromFilePath, MetaDataType.ExternalDrive, true);
                                handler.RemoveNode("Files" + rename.FromFilePath, MetaDataType.Computer, true);

                                handler.AddFile(edRelFile, newFile, MetaDataType.Computer, rename.Hash);
                                handler.AddFile(edRelFile, newFile, MetaDataType.ExternalDrive, rename.Hash);

                                newFilesComputer.RemoveAt(i);
                                toDeleteFilesED.RemoveAt(j);

                                break;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Checks the new files computer with the rename list to find renamings that has happened in the ED
        /// </summary>
        void CompareNewComputerAndRenamedEDFiles()
        {
            // Runs on the renames that ExecuteRenames left in renameList, such as ones whose
            // source file was missing locally. A new local file in the rename's source folder with
            // the same size and MD5 means this computer renamed the same file to another name,
            // which is reported as Rename_Rename.
            for (int i = renameList.Count - 1; i >= 0; i--)
            {
                string date = "";
                string pathToFile = "";
                string compName = "";
                int j = -1;

                RenameInfo rename = (RenameInfo)renameList[i];
                FileInfo newFile = null;

                for (int k = newFilesComputer.Count - 1; k >= 0; k--)
                {
                    newFile = (FileInfo)newFilesComputer[k];

                    if (long.Parse(rename.Size) == newFile.Length)
                    {
                        string renamePath = rename.FromFilePath.Substring(0, rename.FromFilePath.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                        string compCompliantPath = newFile.FullName.Replace(folderPath, "");
                        compCompliantPath = compCompliantPath.Substring(0, compCompliantPath.LastIndexOf(Path.DirectorySeparatorChar) + 1);

                        if (compCompliantPath.Equals(renamePath) && (rename.Hash == DAOCreateXML.GetMD5Hash(newFile.FullName)))
                        {
                            // With several candidates, the one whose CreationTimeUtc text sorts
                            // lowest by string comparison is kept, and j remembers its index for
                            // removal.
                            if (date == "" || date.CompareTo(newFile.CreationTimeUtc.ToString()) > 0)
                            {
                                pathToFile = newFile.FullName;
                                date = newFile.CreationTimeUtc.ToString();
                                j = k;
                                compName = newFile.Name;
                            }
                        }
                    }
                }

                if ((date != "") && (pathToFile != ""))
                {
                    // The ED target of the rename, taskFolder\Files plus ToFilePath with a
                    // matching hash, is taken out of newFilesED so CopyNewFilesED does not also
                    // copy it in under the ED name.
                    for (int k = newFilesED.Count - 1; k >= 0; k--)
                    {
                        FileDetails details = (FileDetails)newFilesED[k];

                        string t = taskFolderPath + Path.DirectorySeparatorChar + "Files" + rename.ToFilePath;

                        if (t == details.FilePath && rename.Hash == details.FileHash)
                            newFilesED.RemoveAt(k);
                    }

                    // The conflict carries both names and the RenameInfo so ResolveConflicts can
                    // rename either side. The local file leaves newFilesComputer, and this
                    // computer is removed from the entry's UpdatedComputer until the conflict is
                    // settled.
                    SyncConflict conflictRes = new SyncConflict();
                    conflictRes.Conflict = ConflictType.Rename_Rename;
                    conflictRes.Path = pathToFile;
                    conflictRes.ComputerName = compName;
                    conflictRes.EDName = rename.ToFileName;
                    conflictRes.TaskID = taskID;
                    conflictRes.IsFile = true;
                    conflictRes.Rename = rename;
                    conflicts.Add(conflictRes);

                    newFilesComputer.RemoveAt(j);
                    handler.RemoveComputerInRenameList(rename, computerID);
                }
            }
        }


        /// <summary>
        /// Hides all XML files for purpose of security
        /// </summary>
        public void HideXMLFiles()
        {
            // SetAttributes replaces the whole attribute set, so each existing XML file ends up
            // with Hidden alone; a file that is absent is skipped.
            if (File.Exists(taskFolderPath + Path.DirectorySeparatorChar + computerID + ".xml"))
            {
                File.SetAttributes(taskFolderPath + Path.DirectorySeparatorChar + computerID + ".xml", FileAttributes.Hidden);
            }

            if (File.Exists(taskFolderPath + Path.DirectorySeparatorChar + "ED.xml"))
            {

                File.SetAttributes(taskFolderPath + Path.DirectorySeparatorChar + "ED.xml", FileAttributes.Hidden);
            }

            if (File.Exists(taskFolderPath + Path.DirectorySeparatorChar + "Rename.xml"))
            {

                File.SetAttributes(taskFolderPath + Path.DirectorySeparatorChar + "Rename.xml", FileAttributes.Hidden);
            }
        }

        /// <summary>
        /// Reveals all XML files hidden above
        /// </summary>
        public void UnHideXMLFiles()
        {
            // Normal clears Hidden and every other attribute. ExecuteSync and ResolveConflicts
            // call this before the XML is rewritten, and call HideXMLFiles when they finish.
            if (File.Exists(taskFolderPath + Path.DirectorySeparatorChar + computerID.ToString() + ".xml"))
            {
                File.SetAttributes(taskFolderPath + Path.DirectorySeparatorChar + computerID + ".xml", FileAttributes.Normal);
            }
            if (File.Exists(taskFolderPath + Path.DirectorySeparatorChar + "ED.xml"))
            {

                File.SetAttributes(taskFolderPath + Path.DirectorySeparatorChar + "ED.xml", FileAttributes.Normal);
            }
            if (File.Exists(taskFolderPath + Path.DirectorySeparatorChar + "Rename.xml"))
            {

                File.SetAttributes(taskFolderPath + Path.DirectorySeparatorChar + "Rename.xml", FileAttributes.Normal);
            }
        }


        /// <summary>
        /// Chooses one of three paths based on which XML files exist in the task folder, and
        /// returns the shared conflicts list. It sets mainFolderLocation, and on existing tasks it
        /// creates handler, which the later steps need.
        /// </summary>
        public ArrayList ExecuteSync()
        {
            mainFolderLocation = folderPath;

            // No ED.xml means the task has never synced. The local folder is copied out and the
            // XML files are created, and the early return skips the cleanup and hiding below.
            if (!File.Exists(taskFolderPath + Path.DirectorySeparatorChar + "ED.xml"))
            {
                NewTaskCopyFiles();

                return conflicts;
            }
            else
            {
                // ED.xml exists but this computer has no record yet. The Files contents are copied
                // into the local folder, and ED.xml is copied as <computerID>.xml so this
                // computer's record starts equal to the ED record.
                if (IsFirstRun())
                {
                    //replace the computer with the remaining files

                    DirectoryInfo taskDir = new DirectoryInfo(taskFolderPath + Path.DirectorySeparatorChar + "Files");
                    DirectoryInfo dir = new DirectoryInfo(folderPath);

                    folderSystem.CopyCompleteDirectory(taskDir, dir, true);

                    UnHideXMLFiles();

                    fileSystem.CopyFile(taskFolderPath + Path.DirectorySeparatorChar + "ED.xml", "", taskFolderPath + Path.DirectorySeparatorChar + computerID + ".xml");

                    #region Update StringCompUpdated
                    // Every file node in the ED metadata gets this computer's token appended, e.g.
                    // "-1-" becomes "-1--5-" for computer 5, because the whole Files folder was
                    // just copied here. Folder nodes are skipped.
                    handler = new DAOXmlHandler(taskID, computerID);
                    XPathNodeIterator nodeIter = handler.GetNodeDetails(@"//*", MetaDataType.ExternalDrive, false);

                    while (nodeIter.MoveNext())
                    {
                        // The navigator handed on is a clone, separate from the position nodeIter
                        // keeps for its next MoveNext.
                        XPathNodeIterator tempIterator = nodeIter.Clone();
                        XPathNavigator tempNavigator = tempIterator.Current.CreateNavigator();

                        if (tempNavigator.Name == @"file")
                        {
                            string tempStringCompUpdated = tempNavigator.GetAttribute("StringCompUpdated", tempNavigator.NamespaceURI);
                            tempStringCompUpdated = tempStringCompUpdated + "-" + computerID.ToString() + "-";
                            string tempFilePath = handler.GetFilePathsFromXml(tempNavigator.Clone(), folderPath);
                            // The full local path from GetFilePathsFromXml is turned into the
                            // Docs\sub\a.txt form used as the node key. The isFile argument is
                            // true because only file nodes reach this point.
                            string tempComputerPath = tempFilePath.Replace(dirPath + Path.DirectorySeparatorChar, "");
                            handler.ModifyNode(tempComputerPath, "StringCompUpdated", tempStringCompUpdated, tempNavigator.Name.CompareTo(@"file") == 0, MetaDataType.ExternalDrive);
                        }
                    }
                    #endregion
                }
                else
                {
                    // A later run. handler is created first and the XML files are made Normal.
                    // Then renames, the local-to-ED walk, the ED-to-local walk and rename pairing
                    // run in that order, each reading the metadata the step before it wrote.
                    handler = new DAOXmlHandler(taskID, computerID);

                    UnHideXMLFiles();

                    ExecuteRenames();

                    DirToEDM_Data(folderPath);

                    EDM_DataToDir(folderPath);

                    FindRename();
                }

                // Runs on both non-new paths: files every task computer has taken are removed from
                // Files, then Files is created if it does not exist.
                DeleteCommonFiles(taskFolderPath + Path.DirectorySeparatorChar + "Files");

                if (!Directory.Exists(taskFolderPath + Path.DirectorySeparatorChar + "Files"))
                    Directory.CreateDirectory(taskFolderPath + Path.DirectorySeparatorChar + "Files");

                HideXMLFiles();

                return conflicts;
            }
        }


        /// <summary>
        /// Deletes the common files in between the Comp and ED while ExecuteRenames in case of rename conflicts
        /// </summary>
        /// <param name="edFolderPath"></param>
        void DeleteCommonFiles(string edFolderPath)
        {
            // Recursive over edFolderPath and its subfolders. This local renameList shadows the
            // field, so the field keeps what ExecuteRenames left in it.
            ArrayList renameList = new ArrayList();

            DirectoryInfo dir = new DirectoryInfo(edFolderPath);
            DirectoryInfo[] dirs;
            FileInfo[] files = dir.GetFiles();
            bool hadFiles = files.Length > 0;

            renameList = handler.GetRenameList();

            if (files != null)
            {
                foreach (FileInfo file in files)
                {
                    bool isAllCompsUpdated = true;

                    string computerPath = file.FullName.Replace(taskFolderPath + Path.DirectorySeparatorChar, "");
                    // Files\sub\a.txt, relative to the task folder, is the ED node key; the file's
                    // StringCompUpdated is read from that node.
                    XPathNodeIterator compRenameIter = handler.GetNodeDetails(computerPath, MetaDataType.ExternalDrive, true);
                    XPathNavigator compNav = compRenameIter.Current.Clone().CreateNavigator();
                    string stringCompUpdated = compNav.GetAttribute("StringCompUpdated", compNav.NamespaceURI);


                    // Example: with computers 1 and 2 in the task, StringCompUpdated "-1--2-" lets
                    // the file be deleted, while "-1-" keeps it.
                    for (int j = 0; j < compListOfTask.Count; j++)
                    {
                        if (!(stringCompUpdated.IndexOf("-" + compListOfTask[j] + "-") >= 0))
                        {
                            isAllCompsUpdated = false;
                            break;
                        }
                    }

                    if (isAllCompsUpdated)
                    {
                        bool canDelete = true;

                        // Checks every pending rename, not only ones for this file: if any rename
                        // target exists in Files, this file is kept.
                        for (int i = renameList.Count - 1; i >= 0; i--)
                        {
                            RenameInfo rename = (RenameInfo)renameList[i];
                            string edRenamePath = taskFolderPath + Path.DirectorySeparatorChar + "Files" + rename.ToFilePath;

                            if (File.Exists(edRenamePath))
                                canDelete = false;
                        }

                        if (canDelete)
                            fileSystem.DeleteFile(file.FullName);
                    }
                }
            }

            files = dir.GetFiles();

            // A subfolder that had files and is now empty is deleted and not descended into, while
            // the top Files folder itself is never deleted here. A folder with no files of its own
            // is never deleted, even if empty; otherwise each subfolder is processed the same way.
            if ((files.Length == 0 && hadFiles) && (dir.FullName.CompareTo(taskFolderPath + Path.DirectorySeparatorChar + "Files") != 0))
                folderSystem.DeleteDirectory(dir.FullName);
            else
            {

                dirs = dir.GetDirectories();

                foreach (DirectoryInfo _dir in dirs)
                {
                    DeleteCommonFiles(_dir.FullName);
                }

            }
        }

        /// <summary>
        /// Goes through the ED metadata and brings to the computer the files and folders that are missing there,
        /// or removes them from the ED if they were deleted in the computer.
        /// </summary>
        /// <param name="folderPath"></param>
        void EDM_DataToDir(string folderPath)
        {
            // Node removals are collected and applied after the walk, so nothing is removed while
            // nodeIter is still moving over the ED metadata.
            ArrayList filesToRemove = new ArrayList();
            ArrayList foldersToRemove = new ArrayList();

            XPathNodeIterator nodeIter = handler.GetNodeDetails(@"//*", MetaDataType.ExternalDrive, false);

            while (nodeIter.MoveNext())
            {
                XPathNodeIterator tempIterator = nodeIter.Clone();
                XPathNavigator edNav = tempIterator.Current.CreateNavigator();

                // Each ED node, file or folder, is turned into its local full path. Only nodes
                // whose path exists neither as a file nor as a folder locally are handled.
                string fullPath = handler.GetFilePathsFromXml(edNav.Clone(), folderPath);
                bool isFolder = edNav.Name.CompareTo("folder") == 0;
                // Example: C:\Data\Docs\sub\a.txt with dirPath C:\Data gives Docs\sub\a.txt; with
                // dirPath null the full path is kept.
                string relPath = dirPath != null ? fullPath.Replace(dirPath + Path.DirectorySeparatorChar, "") : fullPath;

                if (!File.Exists(fullPath) && !Directory.Exists(fullPath))
                {
                    // A Computer record for the missing path means this computer had it before and
                    // it was deleted locally; no record means it is new from the ED.
                    XPathNodeIterator compIterator = handler.GetNodeDetails(relPath, MetaDataType.Computer, !isFolder);
                    string compUpdated = edNav.GetAttribute("StringCompUpdated", edNav.NamespaceURI);
                    compUpdated = compUpdated + "-" + computerID.ToString() + "-";

                    // Drops the first path part, the synced folder's name: Docs\sub\a.txt becomes
                    // sub\a.txt, its place under Files.
                    string edRelPath = relPath.Substring(relPath.IndexOf(Path.DirectorySeparatorChar) + 1);

                    if (!isFolder)
                    {
                        FileDetails details = new FileDetails();
                        details.FileSize = edNav.GetAttribute("Size", edNav.NamespaceURI);

                        // New from the ED. Files under 99999999 bytes are copied in and recorded
                        // at once, with this computer's token added. Larger ones are parked in
                        // newFilesED so FindRename can first match them against a local rename.
                        if (compIterator.Count == 0)
                        {
                            if (long.Parse(details.FileSize) < 99999999)
                            {
                                fileSystem.CopyFile(taskFolderPath + Path.DirectorySeparatorChar + "Files" + Path.DirectorySeparatorChar, edRelPath, mainFolderLocation + Path.DirectorySeparatorChar);
                                FileInfo file = new FileInfo(fullPath);
                                handler.AddFile(file.Directory.FullName.Replace(dirPath + Path.DirectorySeparatorChar, ""), file, MetaDataType.Computer, String.Empty);
                                handler.ModifyNode(relPath, "StringCompUpdated", compUpdated, true, MetaDataType.ExternalDrive);
                            }
                            else
                            {
                                details.FileName = edNav.GetAttribute("name", edNav.NamespaceURI);
                                details.FilePath = taskFolderPath + Path.DirectorySeparatorChar + "Files" + Path.DirectorySeparatorChar + edRelPath;
                                details.FileHash = edNav.GetAttribute("Hash", edNav.NamespaceURI);
                                newFilesED.Add(details);
                            }
                        }
                        else
                        {
                            // Deleted locally. If the ED record no longer matches this computer's
                            // record, the file changed elsewhere since this computer last recorded
                            // it, which is a Deleted_Modified conflict.
                            if (!CompareEDandCompMetadata(edNav.Clone(), compIterator.Current.CreateNavigator().Clone()))
                            {
                                SyncConflict conf = new SyncConflict();
                                conf.Conflict = ConflictType.Deleted_Modified;
                                conf.Path = fullPath;
                                conf.TaskID = taskID;
                                conf.IsFile = true;
                                conflicts.Add(conf);
                            }
                            else
                            {
                                // Otherwise the local deletion is carried over to Files: small
                                // files are removed now and queued for node removal, large ones
                                // are parked in toDeleteFilesED for rename pairing.
                                if (long.Parse(details.FileSize) < 99999999)
                                {
                                    fileSystem.DeleteFile(taskFolderPath + Path.DirectorySeparatorChar + "Files" + Path.DirectorySeparatorChar + edRelPath);
                                    filesToRemove.Add(relPath);
                                }
                                else
                                {
                                    details.FileName = edNav.GetAttribute("name", edNav.NamespaceURI);
                                    details.FilePath = taskFolderPath + Path.DirectorySeparatorChar + "Files" + Path.DirectorySeparatorChar + edRelPath;
                                    details.FileHash = edNav.GetAttribute("Hash", edNav.NamespaceURI);
                                    toDeleteFilesED.Add(details);
                                }
                            }
                        }
                    }
                    else
                    {
                        // A folder with no local record is copied in from Files and recorded under
                        // its parent, e.g. Docs\sub\new under Docs\sub, with this computer's token
                        // added to its ED node.
                        DirectoryInfo edDir = new DirectoryInfo(taskFolderPath + Path.DirectorySeparatorChar + "Files" + Path.DirectorySeparatorChar + edRelPath);

                        if (compIterator.Count == 0)
                        {
                            folderSystem.CopyDirectory(taskFolderPath + Path.DirectorySeparatorChar + "Files" + Path.DirectorySeparatorChar + edRelPath, mainFolderLocation + Path.DirectorySeparatorChar + edRelPath);
                            handler.AddFolder(relPath.Replace(Path.DirectorySeparatorChar + edDir.Name, ""), edDir, MetaDataType.Computer);
                            handler.ModifyNode(relPath, "StringCompUpdated", compUpdated, false, MetaDataType.ExternalDrive);
                        }
                        else
                        {
                            // The drive holds files of a folder only until every computer has
                            // them. Such a folder that differs from this computer's record was
                            // changed elsewhere: a conflict, as for files. Else it is deleted.
                            if (edDir.Exists && edDir.GetFiles("*", SearchOption.AllDirectories).Length > 0 && !CompareOldAndNewFolder(compIterator.Current.CreateNavigator(), edDir))
                            {
                                SyncConflict conf = new SyncConflict();
                                conf.Conflict = ConflictType.Deleted_Modified;
                                conf.Path = fullPath;
                                conf.TaskID = taskID;
                                conf.IsFile = false;
                                conflicts.Add(conf);
                            }
                            else
                            {
                                // The folder is removed from Files outright, not to the recycle
                                // bin, and its nodes are queued for removal from both sets.
                                folderSystem.DeleteDirectory(taskFolderPath + Path.DirectorySeparatorChar + "Files" + Path.DirectorySeparatorChar + edRelPath);
                                foldersToRemove.Add(relPath);
                            }
                        }
                    }
                }
            }

            // File nodes are removed with the isFile flag true and folder nodes with false, each
            // from both sets.
            foreach (string removePath in filesToRemove)
            {
                handler.RemoveNode(removePath, MetaDataType.Computer, true);
                handler.RemoveNode(removePath, MetaDataType.ExternalDrive, true);
            }

            foreach (string removePath in foldersToRemove)
            {
                handler.RemoveNode(removePath, MetaDataType.Computer, false);
                handler.RemoveNode(removePath, MetaDataType.ExternalDrive, false);
            }
        }

        /// <summary>
        /// Goes in to the external drive and adds the files to ED if there are not already added.
        /// </summary>
        /// <param name="folderPath"></param>
        void DirToEDM_Data(string folderPath)
        {
            // Recursive walk of the local tree starting at folderPath. For each folder it first
            // checks the folder's own ED node, then compares each file against that node's
            // children and this computer's record, and finally recurses into subfolders. Any
            // exception is rethrown as a new Exception with the same message.
            try
            {
                DirectoryInfo dir = new DirectoryInfo(folderPath);

                DirectoryInfo[] dirs = dir.GetDirectories();
                FileInfo[] files = dir.GetFiles();
                string p = "";

                // Example: C:\Data\Docs\sub gives Docs\sub. With dirPath null the full path is
                // kept, and a trailing separator is then cut, so a drive root D:\ becomes D:.
                if (dirPath != null)
                    p = dir.FullName.Replace(dirPath + Path.DirectorySeparatorChar, "");
                else
                    p = dir.FullName;

                if (p[p.Length - 1] == Path.DirectorySeparatorChar)
                    p = p.Substring(0, p.Length - 1);

                XPathNodeIterator nodeIterator = handler.GetNodeDetails(p, MetaDataType.ExternalDrive, false);
                // No ED node for this folder. With no Computer record either, it is new locally:
                // it is copied into Files whole and recorded in both sets under its parent, so its
                // files find their ED nodes in the loop below.
                if (nodeIterator.Count == 0)
                {

                    XPathNodeIterator compIterator = handler.GetNodeDetails(p, MetaDataType.Computer, false);
                    if (compIterator.Count == 0)
                    {
                        // Example: p Docs\new is copied to taskFolder\Files\new.
                        folderSystem.CopyDirectory(dir.FullName, taskFolderPath + Path.DirectorySeparatorChar + "Files" + Path.DirectorySeparatorChar + p.Substring(p.IndexOf(Path.DirectorySeparatorChar) + 1));

                        if (dirPath != null)
                        {
                            handler.AddFolder(dir.Parent.FullName.Replace(dirPath + Path.DirectorySeparatorChar, ""), dir, MetaDataType.ExternalDrive);
                            handler.AddFolder(dir.Parent.FullName.Replace(dirPath + Path.DirectorySeparatorChar, ""), dir, MetaDataType.Computer);
                        }
                        else
                        {
                            string tempDirPath;

                            // With dirPath null the parent is recorded by its full path: a drive
                            // root such as C:\ has its trailing separator cut to C:, and other
                            // parents are kept as they are.
                            if (dir.Parent.FullName.Substring(0, dir.Parent.FullName.IndexOf(Path.DirectorySeparatorChar) + 1).CompareTo(dir.Parent.FullName) == 0)
                                tempDirPath = dir.Parent.FullName.Substring(0, dir.Parent.FullName.IndexOf(Path.DirectorySeparatorChar));
                            else
                                tempDirPath = dir.Parent.FullName;

                            handler.AddFolder(tempDirPath, dir, MetaDataType.ExternalDrive);
                            handler.AddFolder(tempDirPath, dir, MetaDataType.Computer);
                        }
                    }
                    else
                    {
                        // The folder is unchanged since last recorded, so it goes to the recycle
                        // bin; else it is a conflict. It has no ED node either way, so clearing
                        // files and dirs stops the loops below from visiting it.
                        if (CompareOldAndNewFolder(compIterator.Current.CreateNavigator(), dir))
                        {
                            folderSystem.DeleteDirectoryToRecycleBin(folderPath);
                            handler.RemoveNode(p, MetaDataType.Computer, false);

                            files = null;
                            dirs = null;
                        }
                        else
                        {
                            SyncConflict conf = new SyncConflict();
                            conf.Conflict = ConflictType.Modified_Deleted;
                            conf.Path = dir.FullName;
                            conf.TaskID = taskID;
                            conf.IsFile = false;
                            conflicts.Add(conf);

                            files = null;
                            dirs = null;
                        }
                    }
                }

                if (files != null)
                {
                    foreach (FileInfo file in files)
                    {
                        // Re-queried for each file, which also picks up a folder node added above.
                        // The loop scans the folder node's element children for one whose name
                        // attribute, after FilterOutXMLString, equals the file name; tempNavigator
                        // stays null when none matches or when there are no children.
                        nodeIterator = handler.GetNodeDetails(p, MetaDataType.ExternalDrive, false);
                        XPathNavigator tempIterator = nodeIterator.Current.Clone();
                        XPathNavigator edNavigator;
                        XPathNavigator tempNavigator;

                        if (tempIterator.HasChildren)
                        {
                            tempIterator.MoveToChild(XPathNodeType.Element);
                            edNavigator = tempIterator.Clone();
                            while (true)
                            {
                                tempNavigator = edNavigator.Clone();

                                if (Utilities.FilterOutXMLString(tempNavigator.GetAttribute("name", tempNavigator.GetNamespace(tempNavigator.Name))).CompareTo(file.Name) == 0)
                                {
                                    break;
                                }
                                else
                                {
                                    tempNavigator = null;
                                    if (!edNavigator.MoveToNext())
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            tempNavigator = null;
                        }

                        if (tempNavigator != null)
                        {
                            bool matchesCompRecord = false;
                            bool matchesEDRecord = false;

                            // An ED record exists but this computer has none, so the file was
                            // added on both sides independently: a New_New conflict.
                            XPathNodeIterator compIterator = handler.GetNodeDetails(p + Path.DirectorySeparatorChar + file.Name, MetaDataType.Computer, true);
                            if (compIterator.Count == 0)
                            {
                                SyncConflict conf = new SyncConflict();
                                conf.Conflict = ConflictType.New_New;
                                conf.Path = file.FullName;
                                conf.TaskID = taskID;
                                conf.IsFile = true;
                                conflicts.Add(conf);
                            }
                            else
                            {
                                // CompareOldAndNewFile returns true when the file still matches
                                // the record, so a false matchesEDRecord means the local file
                                // differs from the ED record. When it matches, nothing is done for
                                // this file.
                                matchesEDRecord = CompareOldAndNewFile(tempNavigator, file);

                                if (!matchesEDRecord)
                                {

                                    compIterator = handler.GetNodeDetails(p + Path.DirectorySeparatorChar + file.Name, MetaDataType.Computer, true);
                                    XPathNavigator compNav = compIterator.Current.Clone();

                                    matchesCompRecord = CompareOldAndNewFile(compNav, file);

                                    // ED record and disk differ. If the disk still matches this
                                    // computer's record, only the ED side changed, so the Files
                                    // copy is brought in and the Computer record is rebuilt from
                                    // it.
                                    if (matchesCompRecord)
                                    {
                                        // (p + separator + name) with its first part dropped, e.g.
                                        // Docs\sub\a.txt to sub\a.txt, is the path relative to
                                        // both Files and the local folder.
                                        fileSystem.CopyFile(taskFolderPath + Path.DirectorySeparatorChar + "Files" + Path.DirectorySeparatorChar, (p + Path.DirectorySeparatorChar + (file.Name)).Substring((p + Path.DirectorySeparatorChar + (file.Name)).IndexOf(Path.DirectorySeparatorChar) + 1), mainFolderLocation + Path.DirectorySeparatorChar);
                                        handler.RemoveNode(p + Path.DirectorySeparatorChar + file.Name, MetaDataType.Computer, true);
                                        string tempFilePath = taskFolderPath + Path.DirectorySeparatorChar + "Files" + Path.DirectorySeparatorChar + (p + Path.DirectorySeparatorChar + (file.Name)).Substring((p + Path.DirectorySeparatorChar + (file.Name)).IndexOf(Path.DirectorySeparatorChar) + 1);
                                        FileInfo tempFile = new FileInfo(tempFilePath);
                                        handler.AddFile(p, tempFile, MetaDataType.Computer, String.Empty);
                                    }

                                    // The disk changed too. If the ED and Computer records still
                                    // agree, the ED side is unchanged, so the local file is copied
                                    // out and both records are rebuilt; otherwise both sides
                                    // changed, a Modified_Modified conflict.
                                    if (!matchesCompRecord)
                                    {
                                        matchesCompRecord = CompareEDandCompMetadata(compNav, tempNavigator);
                                        if (!matchesCompRecord)
                                        {
                                            SyncConflict conf = new SyncConflict();
                                            conf.Conflict = ConflictType.Modified_Modified;
                                            conf.Path = file.FullName;
                                            conf.TaskID = taskID;
                                            conf.IsFile = true;
                                            conflicts.Add(conf);
                                        }
                                        else
                                        {
                                            fileSystem.CopyFile(mainFolderLocation + Path.DirectorySeparatorChar, (p + Path.DirectorySeparatorChar + (file.Name)).Substring((p + Path.DirectorySeparatorChar + (file.Name)).IndexOf(Path.DirectorySeparatorChar) + 1), taskFolderPath + Path.DirectorySeparatorChar + "Files" + Path.DirectorySeparatorChar);
                                            handler.RemoveNode(p + Path.DirectorySeparatorChar + file.Name, MetaDataType.Computer, true);
                                            handler.RemoveNode(p + Path.DirectorySeparatorChar + file.Name, MetaDataType.ExternalDrive, true);
                                            handler.AddFile(p, file, MetaDataType.Computer, String.Empty);
                                            handler.AddFile(p, file, MetaDataType.ExternalDrive, String.Empty);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // No ED child of that name. With no Computer record either, the file
                            // is new locally: under 99999999 bytes it is copied to Files and
                            // recorded in both sets, and larger files wait in newFilesComputer for
                            // rename pairing.
                            XPathNodeIterator compIterator = handler.GetNodeDetails(p + Path.DirectorySeparatorChar + file.Name, MetaDataType.Computer, true);
                            if (compIterator.Count == 0)
                            {
                                if (file.Length < 99999999)
                                {
                                    fileSystem.CopyFile(mainFolderLocation + Path.DirectorySeparatorChar, (p + Path.DirectorySeparatorChar + (file.Name)).Substring((p + Path.DirectorySeparatorChar + (file.Name)).IndexOf(Path.DirectorySeparatorChar) + 1), taskFolderPath + Path.DirectorySeparatorChar + "Files" + Path.DirectorySeparatorChar);
                                    handler.AddFile(p, file, MetaDataType.Computer, String.Empty);
                                    handler.AddFile(p, file, MetaDataType.ExternalDrive, String.Empty);
                                }
                                else
                                {
                                    newFilesComputer.Add(file);
                                }
                            }
                            else
                            {
                                // A Computer record without an ED one means the file was deleted
                                // elsewhere. If it changed locally since the record, that is
                                // Modified_Deleted. If not, it is recycled now, or parked in
                                // toDeleteFilesComputer with the recorded name, size and hash when
                                // large.
                                XPathNavigator compNav = compIterator.Current.Clone();
                                bool matchesCompRecord = CompareOldAndNewFile(compNav, file);
                                if (!matchesCompRecord)
                                {
                                    SyncConflict conf = new SyncConflict();
                                    conf.Conflict = ConflictType.Modified_Deleted;
                                    conf.Path = file.FullName;
                                    conf.TaskID = taskID;
                                    conf.IsFile = true;
                                    conflicts.Add(conf);
                                }
                                else
                                {
                                    if (file.Length < 99999999)
                                    {
                                        fileSystem.DeleteFileToRecycleBin(file.FullName);
                                        handler.RemoveNode(p + Path.DirectorySeparatorChar + file.Name, MetaDataType.Computer, true);
                                    }
                                    else
                                    {
                                        FileDetails det = new FileDetails();
                                        det.FileName = compNav.GetAttribute("name", compNav.NamespaceURI);
                                        det.FilePath = file.FullName;
                                        det.FileSize = compNav.GetAttribute("Size", compNav.NamespaceURI);
                                        det.FileHash = compNav.GetAttribute("Hash", compNav.NamespaceURI);

                                        toDeleteFilesComputer.Add(det);
                                    }
                                }
                            }

                        }
                    }
                }

                if (dirs != null)
                {
                    foreach (DirectoryInfo _dir in dirs)
                    {
                        DirToEDM_Data(_dir.FullName);
                    }
                }
            }
            catch (Exception exe)
            {
                throw new Exception(exe.Message);
            }
        }
		
		
		public void CopyFilesToED()
        {
            // Runs a full ExecuteSync first, discarding the conflicts it returns, then copies the
            // whole local folder into Files with the last argument set to false.
            ExecuteSync();
            DirectoryInfo sourceDir = new DirectoryInfo(folderPath);
            DirectoryInfo tempDir = new DirectoryInfo(taskFolderPath + Path.DirectorySeparatorChar + "Files");
            folderSystem.CopyCompleteDirectory(sourceDir, tempDir, false);
        }


        /// <summary>
        /// Copies the current computer folder to ED
        /// </summary>
		public void NewTaskCopyFiles()
        {
            // Creates taskFolder\Files and copies the local folder into it, then
            // DAOCreateXML.CreateXMLFiles builds the task's XML from folderPath. ExecuteSync calls
            // this when ED.xml is absent.
            Directory.CreateDirectory(taskFolderPath + Path.DirectorySeparatorChar + "Files");
            DirectoryInfo sourceDir = new DirectoryInfo(folderPath);
            DirectoryInfo tempDir = new DirectoryInfo(taskFolderPath + Path.DirectorySeparatorChar + "Files");
            folderSystem.CopyCompleteDirectory(sourceDir, tempDir, true);

            DAOCreateXML xmlWriter = new DAOCreateXML();
            xmlWriter.CreateXMLFiles(folderPath, computerID, taskID);
        }


        /// <summary>
        /// Returns true if this is the first sync with this computer
        /// </summary>
        /// <returns></returns>
        public bool IsFirstRun()
        {
            // Only the presence of <computerID>.xml is checked, not its contents.
            if (File.Exists(taskFolderPath + Path.DirectorySeparatorChar + computerID.ToString() + ".xml"))
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Checks if after the task creation, first sync has proceded
        /// </summary>
        /// <param name="taskId">Id of the task</param>
        /// <returns>True if the first sync has proceded, false if not</returns>
        public static bool IsFirstSyncDone(int taskId)
        {
            // Static, so it can be called without building a DAOSync; it rebuilds the same
            // Tasks\<taskId> path the constructor uses and tests for ED.xml.
            if (File.Exists(Utilities.CurrentDirectory() + Path.DirectorySeparatorChar + "Tasks" + Path.DirectorySeparatorChar + taskId + Path.DirectorySeparatorChar + "ED.xml"))
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Returns true if the modified time, attributes of the folder match those of the xml metadata
        /// </summary>
        /// <param name="compNavigator">The navigator of the metadata from the XML</param>
        /// <param name="dir">The folder to be matched against</param>
        /// <returns>Returns true if the modified time, attribues of the folder match those of the xml metadata
        /// false if not</returns>
        bool CompareOldAndNewFolder(XPathNavigator compNavigator, DirectoryInfo dir)
        {
            // All values are compared as strings: the stored ModifiedTime against the folder's
            // LastWriteTimeUtc formatted by DAOCreateXML.GetFormattedDateTime, and each flag as Y
            // or N. A missing attribute reads as an empty string, which never equals Y or N.
            string oldModifiedTime = compNavigator.GetAttribute("ModifiedTime", compNavigator.NamespaceURI);
            string oldH = compNavigator.GetAttribute("Hidden", compNavigator.NamespaceURI);
            string oldS = compNavigator.GetAttribute("System", compNavigator.NamespaceURI);
            string oldR = compNavigator.GetAttribute("ReadOnly", compNavigator.NamespaceURI);

            // Example: a folder with Hidden and ReadOnly set gives Y, N, Y for Hidden, System and
            // ReadOnly, and matches only a record with the same letters.
            string newH = (((dir.Attributes & FileAttributes.Hidden) != 0) ? "Y" : "N");
            string newS = (((dir.Attributes & FileAttributes.System) != 0) ? "Y" : "N");
            string newR = (((dir.Attributes & FileAttributes.ReadOnly) != 0) ? "Y" : "N");

            if ((DAOCreateXML.GetFormattedDateTime(dir.LastWriteTimeUtc).CompareTo(oldModifiedTime) == 0 && (oldH.CompareTo(newH) == 0) && (oldR.CompareTo(newR) == 0) && (oldS.CompareTo(newS) == 0)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true if the modified time, size and attributes of the file match those of the xml metadata
        /// </summary>
        /// <param name="compNav">The navigator of the metadata from the XML</param>
        /// <param name="file">The file to be matched against</param>
        /// <returns>Returns true if the modified time, attribues of the file match those of the xml metadata
        /// false if not</returns>
        bool CompareOldAndNewFile(XPathNavigator compNav, FileInfo file)
        {
            string oldModifiedTime = compNav.GetAttribute("ModifiedTime", compNav.NamespaceURI);
            string oldH = compNav.GetAttribute("Hidden", compNav.NamespaceURI);
            string oldS = compNav.GetAttribute("System", compNav.NamespaceURI);
            string oldR = compNav.GetAttribute("ReadOnly", compNav.NamespaceURI);
            // Adds Size to the folder checks. The record's Size text must equal file.Length in
            // decimal, e.g. "1024" for a 1024-byte file.
            string oldSize = compNav.GetAttribute("Size", compNav.NamespaceURI);

            string newH = (((file.Attributes & FileAttributes.Hidden) != 0) ? "Y" : "N");
            string newS = (((file.Attributes & FileAttributes.System) != 0) ? "Y" : "N");
            string newR = (((file.Attributes & FileAttributes.ReadOnly) != 0) ? "Y" : "N");

            if (DAOCreateXML.GetFormattedDateTime(file.LastWriteTimeUtc).CompareTo(oldModifiedTime) == 0 && (oldSize.CompareTo(file.Length.ToString()) == 0) && (oldH.CompareTo(newH) == 0) && (oldR.CompareTo(newR) == 0) && (oldS.CompareTo(newS) == 0))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true if the modified time, size and attributes of in the xml of ED match those in the Computer xml
        /// </summary>
        /// <param name="edNav">The navigator for the directory in the External Drive</param>
        /// <param name="compNav">The navigator for the directory in Computer</param>
        /// <returns>True if the modified time, size and attributes of in the xml of ED match those in the Computer xml false otherwise</returns>
        bool CompareEDandCompMetadata(XPathNavigator edNav, XPathNavigator compNav)
        {
            // Compares two stored records without touching the disk. Callers read a true result as
            // the ED record being unchanged since this computer's record was written.
            string edModifiedTime = edNav.GetAttribute("ModifiedTime", edNav.NamespaceURI);
            string edH = edNav.GetAttribute("Hidden", edNav.NamespaceURI);
            string edS = edNav.GetAttribute("System", edNav.NamespaceURI);
            string edR = edNav.GetAttribute("ReadOnly", edNav.NamespaceURI);
            string edSize = edNav.GetAttribute("Size", edNav.NamespaceURI);

            string compModifiedTime = compNav.GetAttribute("ModifiedTime", compNav.NamespaceURI);
            string compH = compNav.GetAttribute("Hidden", compNav.NamespaceURI);
            string compS = compNav.GetAttribute("System", compNav.NamespaceURI);
            string compR = compNav.GetAttribute("ReadOnly", compNav.NamespaceURI);
            string compSize = compNav.GetAttribute("Size", compNav.NamespaceURI);

            if ((edModifiedTime.CompareTo(compModifiedTime) == 0 && (edH.CompareTo(compH) == 0) && (edR.CompareTo(compR) == 0) && (edS.CompareTo(compS) == 0) && edSize.CompareTo(compSize) == 0))
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Resolve the conflicts upon the specified instance
        /// </summary>
        /// <param name="syncConflicts"></param>
        /// <param name="type"></param>
        public void ResolveConflicts(SyncConflict syncConflicts, ConflictResolveType type)
        {
            // Settles one conflict from ExecuteSync. It makes the XML files Normal and creates its
            // own handler, so it does not need ExecuteSync to have run on this instance. Both
            // choices first drop the losing side's record, then copy, rename or delete files and
            // rebuild the records.
            UnHideXMLFiles();

            handler = new DAOXmlHandler(taskID, computerID);

            if (syncConflicts.IsFile)
            {
                FileInfo file = new FileInfo(syncConflicts.Path);

                // The conflicted file's folder in metadata form, e.g. Docs\sub, used as the node
                // key prefix.
                string dirRelPath = dirPath != null ? file.Directory.FullName.Replace(dirPath + Path.DirectorySeparatorChar, "") : file.Directory.FullName;

                // Computer wins: the ED record is dropped first, then rebuilt from the local file
                // wherever the local file survives.
                if (type == ConflictResolveType.UseComputerInstance)
                {
                    handler.RemoveNode(dirRelPath + Path.DirectorySeparatorChar + file.Name, MetaDataType.ExternalDrive, true);

                    if (syncConflicts.Conflict == ConflictType.Rename_Rename)
                    {
                        handler.AddComputerInRenameList(syncConflicts.Rename, computerID);

                        //Renames the file to the renamed name of Computer
                        string edConflictedFile = taskFolderPath + Path.DirectorySeparatorChar + "Files" + Path.DirectorySeparatorChar + syncConflicts.Path.Replace(folderPath + Path.DirectorySeparatorChar, "");
                        // Example: local C:\Data\Docs\sub\mine.txt with ED name theirs.txt gives
                        // taskFolder\Files\sub\theirs.txt, which is renamed to mine.txt.
                        edConflictedFile = edConflictedFile.Substring(0, edConflictedFile.LastIndexOf(Path.DirectorySeparatorChar));
                        edConflictedFile += Path.DirectorySeparatorChar + syncConflicts.EDName;
                        fileSystem.RenameFile(edConflictedFile, syncConflicts.ComputerName);
                        handler.AddFile(dirRelPath, file, MetaDataType.Computer, syncConflicts.Rename.Hash);
                        handler.AddFile(dirRelPath, file, MetaDataType.ExternalDrive, syncConflicts.Rename.Hash);

                        //Deletes the file in ED with its old name from the metadata
                        string edDelFilePath = dirRelPath + Path.DirectorySeparatorChar + syncConflicts.EDName;
                        handler.RemoveNode(edDelFilePath, MetaDataType.ExternalDrive, true);


                        //Deletes the file in Computer with its old name from the metadata
                        string compDelFilePath = folderPath.Replace(dirPath + Path.DirectorySeparatorChar, "") + syncConflicts.Rename.FromFilePath;
                        // folderPath in metadata form plus FromFilePath, e.g. Docs plus
                        // \sub\old.txt, is the computer's record from before the rename.
                        handler.RemoveNode(compDelFilePath, MetaDataType.Computer, true);

                        // The entry is removed and re-added pointing at the computer's name, with
                        // this computer marked. The same RenameInfo object is then changed again
                        // and added a second time as a rename from the ED name to the computer
                        // name.
                        RenameInfo rename = syncConflicts.Rename;
                        handler.RemoveFileFromRenameList(rename);

                        string temp = rename.ToFileName;
                        rename.ToFileName = syncConflicts.ComputerName;
                        rename.ToFilePath = syncConflicts.Path.Replace(folderPath, "");
                        rename.UpdatedComputer += "-" + computerID + "-";
                        handler.AddFileToRenameList(rename);

                        rename.FromFileName = temp;

                        // Example: dirRelPath Docs\sub with ED name theirs.txt gives
                        // \sub\theirs.txt; with no separator in dirRelPath the result is
                        // \theirs.txt.
                        if (dirRelPath.IndexOf(Path.DirectorySeparatorChar) >= 0)
                            rename.FromFilePath = dirRelPath.Replace(dirRelPath.Substring(0, dirRelPath.IndexOf(Path.DirectorySeparatorChar)), "") + Path.DirectorySeparatorChar + temp;
                        else
                            rename.FromFilePath = Path.DirectorySeparatorChar + temp;



                        // Flips membership for each task computer: listed ones are removed and
                        // unlisted ones appended, then this computer is added again. Example: with
                        // computers 1, 2 and 3, this computer 3, and "-1--3-" at the loop, the
                        // string becomes "-3-", then "-3--2-", then "-2-", and finally "-2--3-".
                        for (int i = 0; i < compListOfTask.Count; i++)
                        {
                            if (!(rename.UpdatedComputer.IndexOf("-" + compListOfTask[i].ToString() + "-") >= 0))
                                rename.UpdatedComputer = rename.UpdatedComputer + "-" + compListOfTask[i].ToString() + "-";
                            else
                                rename.UpdatedComputer = rename.UpdatedComputer.Replace("-" + compListOfTask[i].ToString() + "-", "");


                        }

                        rename.UpdatedComputer += "-" + computerID + "-";

                        handler.AddFileToRenameList(rename);
                    }
                    else if (syncConflicts.Conflict == ConflictType.Deleted_Modified)
                    {
                        // Deleted_Modified: the local deletion wins, so the ED copy in Files is
                        // deleted and the Computer record removed, leaving neither record.
                        fileSystem.DeleteFile(taskFolderPath + Path.DirectorySeparatorChar + "Files" + Path.DirectorySeparatorChar + syncConflicts.Path.Replace(folderPath + Path.DirectorySeparatorChar, ""));
                        handler.RemoveNode(dirRelPath + Path.DirectorySeparatorChar + file.Name, MetaDataType.Computer, true);
                    }
                    else
                    {
                        // Other file conflicts: the local file is copied over the Files copy, and
                        // both records are rebuilt from the local file.
                        fileSystem.CopyFile(folderPath, Path.DirectorySeparatorChar + syncConflicts.Path.Replace(folderPath + Path.DirectorySeparatorChar, ""), taskFolderPath + Path.DirectorySeparatorChar + "Files");
                        handler.RemoveNode(dirRelPath + Path.DirectorySeparatorChar + file.Name, MetaDataType.ExternalDrive, true);

                        handler.AddFile(dirRelPath, file, MetaDataType.ExternalDrive, String.Empty);

                        handler.RemoveNode(dirRelPath + Path.DirectorySeparatorChar + file.Name, MetaDataType.Computer, true);

                        handler.AddFile(dirRelPath, file, MetaDataType.Computer, String.Empty);
                    }
                }
                else
                {
                    // ED wins: this computer's record is dropped first, then rebuilt wherever the
                    // ED file survives.
                    handler.RemoveNode(dirRelPath + Path.DirectorySeparatorChar + file.Name, MetaDataType.Computer, true);

                    if (syncConflicts.Conflict == ConflictType.Rename_Rename)
                    {
                        handler.AddComputerInRenameList(syncConflicts.Rename, computerID);

                        // Renames the local file to the ED name and records it; the record under
                        // the original FromFilePath is removed.
                        fileSystem.RenameFile(syncConflicts.Path, syncConflicts.EDName);
                        string p = syncConflicts.Path;
                        int index = syncConflicts.Path.LastIndexOf(Path.DirectorySeparatorChar);
                        p = p.Substring(0, index);
                        p += Path.DirectorySeparatorChar + syncConflicts.EDName;
                        FileInfo renamedFile = new FileInfo(p);

                        string computerMasterPath = folderPath.Replace(dirPath + Path.DirectorySeparatorChar, "") + syncConflicts.Rename.FromFilePath;

                        handler.AddFile(dirRelPath, renamedFile, MetaDataType.Computer, syncConflicts.Rename.Hash);
                        handler.RemoveNode(computerMasterPath, MetaDataType.Computer, true);
                    }
                    else if (syncConflicts.Conflict == ConflictType.Modified_Deleted)
                    {
                        // Modified_Deleted: the ED deletion wins, so the local file goes to the
                        // recycle bin and its ED record is dropped too.
                        fileSystem.DeleteFileToRecycleBin(folderPath + Path.DirectorySeparatorChar + syncConflicts.Path.Replace(folderPath + Path.DirectorySeparatorChar, ""));
                        handler.RemoveNode(dirRelPath + Path.DirectorySeparatorChar + file.Name, MetaDataType.ExternalDrive, true);
                    }
                    else
                    {
                        // Other file conflicts: the Files copy is copied over the local file, and
                        // both records are rebuilt from the Files copy, so they carry its times
                        // and size.
                        fileSystem.CopyFile(taskFolderPath + Path.DirectorySeparatorChar + "Files", Path.DirectorySeparatorChar + syncConflicts.Path.Replace(folderPath + Path.DirectorySeparatorChar, ""), folderPath);
                        file = new FileInfo(taskFolderPath + Path.DirectorySeparatorChar + "Files" + Path.DirectorySeparatorChar + syncConflicts.Path.Replace(folderPath + Path.DirectorySeparatorChar, ""));
                        handler.RemoveNode(dirRelPath + Path.DirectorySeparatorChar + file.Name, MetaDataType.Computer, true);

                        handler.AddFile(dirRelPath, file, MetaDataType.Computer, String.Empty);

                        handler.RemoveNode(dirRelPath + Path.DirectorySeparatorChar + file.Name, MetaDataType.ExternalDrive, true);

                        handler.AddFile(dirRelPath, file, MetaDataType.ExternalDrive, String.Empty);
                    }
                }
            }
            else
            {
                DirectoryInfo dir = new DirectoryInfo(syncConflicts.Path);
                string path = dir.FullName;

                // The parent folder in metadata form, e.g. Docs for C:\Data\Docs\sub, under which
                // the folder's records are removed and added.
                string dirRelPath = dirPath != null ? dir.Parent.FullName.Replace(dirPath + Path.DirectorySeparatorChar, "") : dir.Parent.FullName;
                if (type == ConflictResolveType.UseComputerInstance)
                {
                    handler.RemoveNode(dirRelPath + Path.DirectorySeparatorChar + dir.Name, MetaDataType.ExternalDrive, false);

                    if (syncConflicts.Conflict == ConflictType.Deleted_Modified)
                    {
                        // The computer deletion wins, so the ED folder is deleted outright.
                        folderSystem.DeleteDirectory(taskFolderPath + Path.DirectorySeparatorChar + "Files" + path.Replace(folderPath, ""));
                        handler.RemoveNode(dirRelPath + Path.DirectorySeparatorChar + dir.Name, MetaDataType.Computer, false);
                    }
                    else
                    {
                        // Any other folder conflict decided for the computer: the local folder is
                        // copied into Files at the matching place, and both records are rebuilt
                        // from it.
                        folderSystem.CopyDirectory(path, taskFolderPath + Path.DirectorySeparatorChar + "Files" + path.Replace(folderPath, ""));
                        handler.RemoveNode(dirRelPath + Path.DirectorySeparatorChar + dir.Name, MetaDataType.ExternalDrive, false);
                        handler.AddFolder(dirRelPath, dir, MetaDataType.ExternalDrive);
                        handler.RemoveNode(dirRelPath + Path.DirectorySeparatorChar + dir.Name, MetaDataType.Computer, false);
                        handler.AddFolder(dirRelPath, dir, MetaDataType.Computer);
                    }
                }
                else
                {
                    handler.RemoveNode(dirRelPath + Path.DirectorySeparatorChar + dir.Name, MetaDataType.Computer, false);

                    if (syncConflicts.Conflict == ConflictType.Modified_Deleted)
                    {
                        // The ED deletion wins, so the local folder goes to the recycle bin.
                        folderSystem.DeleteDirectoryToRecycleBin(path);
                        handler.RemoveNode(dirRelPath + Path.DirectorySeparatorChar + dir.Name, MetaDataType.ExternalDrive, false);
                    }
                    else
                    {
                        // The Files folder is copied over the local one, and both records are
                        // rebuilt from the Files folder's state.
                        folderSystem.CopyDirectory(taskFolderPath + Path.DirectorySeparatorChar + "Files" + path.Replace(folderPath, ""), path);
                        dir = new DirectoryInfo(taskFolderPath + Path.DirectorySeparatorChar + "Files" + path.Replace(folderPath, ""));
                        handler.RemoveNode(dirRelPath + Path.DirectorySeparatorChar + dir.Name, MetaDataType.Computer, false);
                        handler.AddFolder(dirRelPath, dir, MetaDataType.Computer);
                        handler.RemoveNode(dirRelPath + Path.DirectorySeparatorChar + dir.Name, MetaDataType.ExternalDrive, false);
                        handler.AddFolder(dirRelPath, dir, MetaDataType.ExternalDrive);
                    }
                }
            }

            // The XML files are hidden again, as ExecuteSync does at its end.
            HideXMLFiles();
        }
    }
}
