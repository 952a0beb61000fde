using System;
using System.IO;
using Microsoft.VisualBasic.FileIO;
using SyncDesk.Forms;

namespace SyncDesk.DataAccess
{
    public class DAOFolderSystem
    {
        #region Methods

        /// <summary>
        /// Makes an empty folder at targetPath; no files are copied here. An existing target goes
        /// to the recycle bin first, so old contents never mix with new ones.
        /// </summary>
        public void CopyDirectory(string sourcePath, string targetPath)
        {
            string realTargetPath = targetPath;

            if (!Directory.Exists(realTargetPath))
                Directory.CreateDirectory(realTargetPath);
            else
            {
                // This call blocks, showing a message each time, until the folder is removed or
                // Abort is chosen.
                DeleteDirectoryToRecycleBin(realTargetPath); 
                Directory.CreateDirectory(realTargetPath); 
            }
            DirectoryInfo sourceDirInfo = new DirectoryInfo(sourcePath);
            DirectoryInfo realTargetDirInfo = new DirectoryInfo(targetPath);
            // Only the folder's last access time and attributes are taken from the source.
            realTargetDirInfo.LastAccessTimeUtc = sourceDirInfo.LastAccessTimeUtc;
            realTargetDirInfo.Attributes = sourceDirInfo.Attributes;
        }

        /// <summary> 
        /// Copies files from the source directory to the new target directory, overwriting when requested.
        /// </summary> 
        /// <param name="source">The <see cref="DirectoryInfo">source directory</see> to copy.</param> 
        /// <param name="target">The <see cref="DirectoryInfo">target directory</see> to create.</param> 
        /// <param name="fileOverwrite">Whether or not to overwrite existing files in the new copy.</param> 
        public void CopyCompleteDirectory(DirectoryInfo source, DirectoryInfo target, bool fileOverwrite)
        {
            // Copies files first, then each subfolder recursively, so recursion depth equals the
            // depth of the tree.
            DAOFileSystem daoF = new DAOFileSystem();
            // Attempt to create the directory. 
            if (!Directory.Exists(target.FullName))
                Directory.CreateDirectory(target.FullName);
            // Get a list of files from the current source subdirectory and loop through them. 
            FileInfo[] files = source.GetFiles();
            for (int i = 0; i < files.Length; i++)
            {
                FileInfo file = files[i];
                try
                {
                    if (fileOverwrite)
                        daoF.CopyFile(source.FullName + Path.DirectorySeparatorChar + file.Name, "", target.FullName + Path.DirectorySeparatorChar + file.Name);
                    else
                    {
                        // Without overwrite, a file already in the target is kept as it is.
                        if (!File.Exists(target.FullName + Path.DirectorySeparatorChar + file.Name))
                        {
                            daoF.CopyFile(source.FullName + Path.DirectorySeparatorChar + file.Name, "", target.FullName + Path.DirectorySeparatorChar + file.Name);
                        }
                    }

                }
                catch (Exception ex)
                {
                    // The first failing file stops the whole copy; files already copied stay in
                    // the target.
                    throw new Exception(ex.Message);
                }
            }
            // Get a list of directories from the current source subdirectory, create each subdirectory off the current new target and put any new files into the new subdirectory. 
            DirectoryInfo[] dir = source.GetDirectories();
            for (int i = 0; i < dir.Length; i++)
            {
                DirectoryInfo diSourceSubDir = dir[i];
                // This also succeeds when the subfolder already exists, so repeated copies can
                // merge into it.
                DirectoryInfo nextTargetSubDir = target.CreateSubdirectory(diSourceSubDir.Name);
                nextTargetSubDir.Attributes = diSourceSubDir.Attributes;
                CopyCompleteDirectory(diSourceSubDir, nextTargetSubDir, fileOverwrite);
            }
        }

        /// <summary>
        /// Rename the folder.
        /// </summary>
        /// <param name="folderPath">The target folder path</param>
        /// <param name="newFolderName">The new folder name</param>
        public void RenameDirectory(string folderPath, string newFolderName)
        {
            // folderPath needs a backslash and no trailing one. For example, "C:\Data\Old" with
            // "New" gives "C:\Data\New". With no backslash, Substring throws. If the folder is
            // missing, nothing happens.
            string newFolderPath = folderPath;
            // Substract the folder name from the path
            int folderNameIndex = folderPath.LastIndexOf(Path.DirectorySeparatorChar);
            //Substract the required folder name from the path
            newFolderPath = newFolderPath.Substring(0, folderNameIndex);
            // Add the new name to the path
            newFolderPath = newFolderPath + Path.DirectorySeparatorChar + newFolderName;
            //Verify whether the required folder exits
            if (Directory.Exists(folderPath))
                //Rename the folder to the "newFolderPath" -- New Folder Name
                Directory.Move(folderPath, newFolderPath);

        }


        /// <summary>
        /// Deleting a folder if it exists
        /// </summary>
        /// <param name="folderPath">The target folder path</param>
        public void DeleteDirectoryToRecycleBin(string folderPath)
        {
            // Any exception, not only a file in use, asks to retry. The caller stays blocked until
            // the delete succeeds, the folder is gone, or Abort throws.
            while (true)//using to identify and continue with the sync process
            {
                try
                {
                    if (Directory.Exists(folderPath))
                    {
                        // OnlyErrorDialogs lets the shell show its own error dialog before the
                        // exception arrives here.
                        FileSystem.DeleteDirectory(folderPath, UIOption.OnlyErrorDialogs, RecycleOption.SendToRecycleBin);
                        return;
                    }
                    else
                        return;
                }
                catch
                {
                    string msg = "A file in " + folderPath + " is in use. Please Close it now to continue the Sync."; //System Generating a popup 
                    string ret = FormCustomMessageBox.ShowBox(msg, " ERROR", FormCustomMessageBox.MsgImage.Error, FormCustomMessageBox.Msgbutton.ABORTRETRY);
                    if (ret.CompareTo("Abort") == 0)
                        throw new Exception("The Sync Task was cancelled. Try again later.");
                }
            }
        }

        /// <summary>
        /// Same retry loop as DeleteDirectoryToRecycleBin, but files are removed permanently.
        /// </summary>
        public void DeleteDirectory(string folderPath)
        {
            while (true)//using to identify and continue with the sync process
            {
                try
                {
                    if (Directory.Exists(folderPath))
                    {
                        FileSystem.DeleteDirectory(folderPath, UIOption.OnlyErrorDialogs, RecycleOption.DeletePermanently);
                        return;
                    }
                    else
                        return;
                }
                catch
                {
                    string msg = "A file in " + folderPath + " is in use. Please Close it now to continue the Sync."; //System Generating a popup 
                    string ret = FormCustomMessageBox.ShowBox(msg, " ERROR", FormCustomMessageBox.MsgImage.Error, FormCustomMessageBox.Msgbutton.ABORTRETRY);
                    if (ret.CompareTo("Abort") == 0)
                        throw new Exception("The Sync Task was cancelled. Try again later.");
                }
            }
        }


        #endregion
    }
}
