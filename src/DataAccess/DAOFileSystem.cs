using System;
using System.Windows.Forms;
using System.IO;
using SyncDesk.Forms;


namespace SyncDesk.DataAccess
{
    /// <summary>
    /// File operations used by a sync. Rename and delete retry behind an Abort/Retry dialog until
    /// they succeed, and Abort throws an Exception with a user-facing message.
    /// </summary>
    public class DAOFileSystem
    {
        public void CopyFile(string sourceFolder, string relativepath, string destinationFolder)
        {
            // The drive root is the text before the first backslash plus a backslash, e.g.
            // "D:\Sync\A" gives "D:\". A destination with no backslash makes IndexOf return -1,
            // and Substring then throws.
            string driveRoot =
                    destinationFolder.Substring(0, (destinationFolder.IndexOf(Path.DirectorySeparatorChar))) + Path.DirectorySeparatorChar;

            DriveInfo dinfo = new DriveInfo(driveRoot);
            //the free space of the drive should be greater than sizeof the file
            FileInfo sFileinfo = new FileInfo(sourceFolder + relativepath);
            // 4294967296 is 4 GiB (2^32). FAT32 holds files of at most one byte less than that, so
            // larger files are rejected before any space check or copy.
            if (dinfo.DriveFormat == "FAT32" && sFileinfo.Length >= 4294967296)
            {
                throw new Exception("One of the file is greater than or equal to 4 GB. Your destination Drive is FAT32 which does not supports such files. The sync cannot continue.");
            }
            while (true)
            {
                //there is enough space, go ahead in copying the file
                if (dinfo.AvailableFreeSpace > sFileinfo.Length)
                {
                   
                    Random rand = new Random();
                    // Folder and relative path are joined as plain strings, so exactly one of them
                    // must supply the backslash between them.
                    string sFile = sourceFolder + relativepath;
                    string dFile = destinationFolder + relativepath;
                    //there may be cases that some directories may not get created
                    //because creation of the file is the better way to detect write accees
                    //therefore we create the directories needed
                    string dfolder = dFile.Substring(0, (dFile.LastIndexOf(Path.DirectorySeparatorChar)));
                    if (!Directory.Exists(dfolder))
                    {
                        try
                        {
                            Directory.CreateDirectory(dfolder);
                            DirectoryInfo dinfofolder = new DirectoryInfo(dfolder);
                            // The new directory gets the attributes of the matching source
                            // subfolder, the one that holds the file.
                            DirectoryInfo sinfofolder = sFileinfo.Directory;
                            dinfofolder.Attributes = sinfofolder.Attributes;
                        }

                        //this is definitely an error it should have never occured
                        //but usually this happens than when the file being copied is 
                        //a child and a parent all together (certain nested websites),
                        //hence the directory string length may exceed the limit of 
                        //the underlying operating system, a tail trimming effect can be added 
                        //to the directory being copied, as this is just a copy of a copy 
                        //and no truncations and replacements will be done on the original file
                        catch (PathTooLongException)
                        {
                            throw new Exception("The path of one or more files/folders is too long. Reduce the path length by renaming and try again");
                        }
                    }

                    //file exists already inside the folder
                    if (File.Exists(dFile))
                    {
                        string dfiletemp;
                        do
                        {

                            //create a temp name for the destination file in the destination folder
                            //if it exists make it more random until a unique filename can be found in the folder
                            dfiletemp =
                                   dFile + "(^_^)" + rand.Next();
                        }
                        while (File.Exists(dfiletemp));
                        try
                        {
                            File.Copy(sFile, dfiletemp);
                            this.DeleteFile(dFile);
                            File.Move(dfiletemp, dFile);
                        }
                        catch (Exception e)
                        {
                            // While the old file is still there, the temporary copy is dropped.
                            if (File.Exists(dFile) && File.Exists(dfiletemp))
                                File.Delete(dfiletemp);
                            // The error is rethrown as a plain Exception carrying only the
                            // message, so callers cannot tell the original exception type.
                            if (e is PathTooLongException)
                                throw new Exception(" The path of one or more files/folders is too long. Reduce the path length by renaming and try again");
                            else
                                throw new Exception(e.Message);
                        }
                    }

                    //file does not exist inside the destination folder
                    else
                    {
                        try
                        {
                            File.Copy(sFile, dFile);
                        }
                        catch (Exception e)
                        {
                            if (e is PathTooLongException)
                                throw new Exception(" The path of one or more files/folders is too long. Reduce the path length by renaming and try again");
                            else
                                throw new Exception(e.Message);
                        }

                    }
                    // The loop ends only after a copy succeeds. After each Retry,
                    // AvailableFreeSpace is read from the drive again.
                    break;
                }
                //the drive is full, ask for confirmation for retry
                else
                {
                    String msg = "There is no free space on the drive " + driveRoot + " ." + Environment.NewLine +
                         "Free the space manually to continue sync.";
                    String ret = FormCustomMessageBox.ShowBox(Environment.NewLine + msg, " No Space",
                       FormCustomMessageBox.MsgImage.Warning, FormCustomMessageBox.Msgbutton.ABORTRETRY);
                    // Any answer other than "Abort" repeats the space check.
                    if (ret.CompareTo("Abort") == 0)
                        throw new Exception("The Sync Task was cancelled due to lack of space on the destination drive.");

                }

            }//end of while
        }

        public void RenameFile(string filePath, string newFileName)
        {
            //new file path
            string tempfilepath = filePath;
            int lastindex = filePath.LastIndexOf(Path.DirectorySeparatorChar);
            tempfilepath = tempfilepath.Substring(0, lastindex);
            tempfilepath = tempfilepath + Path.DirectorySeparatorChar + newFileName;
            // Nothing happens, and no error is raised, when the source is missing or a file with
            // the new name already exists. filePath must contain a backslash.
            if (File.Exists(filePath) && !(File.Exists(tempfilepath)))
            {
                while (true)
                {
                    try
                    {
                        File.Move(filePath, tempfilepath);
                        break;

                    }
                    catch (Exception)
                    {
                        String msg = "Error in Renaming this file " + filePath + Environment.NewLine +
                         "Please ensure all the instances of this file are closed.";
                      
                       

                        String ret = FormCustomMessageBox.ShowBox(Environment.NewLine + msg, " Error in Renaming a File",
                        FormCustomMessageBox.MsgImage.Error, FormCustomMessageBox.Msgbutton.ABORTRETRY);
                        if(ret.CompareTo("Abort")==0)
                            throw new Exception("The Sync Task was cancelled. Try again later.");
                    }

                }//end of while

            }
        }

        public void DeleteFileToRecycleBin(string filePath)
        {
           
            if (File.Exists(filePath))
            {
                while (true)
                {
                    try
                    {
                        FileInfo info = new FileInfo(filePath);
                        // The read-only flag is cleared first because deleting a read-only file
                        // throws.
                        info.IsReadOnly = false;
                        // With OnlyErrorDialogs, Windows may show its own error dialog before the
                        // exception reaches the retry prompt.
                        Microsoft.VisualBasic.FileIO.FileSystem.DeleteFile(filePath,
                           Microsoft.VisualBasic.FileIO.UIOption.OnlyErrorDialogs,
                          Microsoft.VisualBasic.FileIO.RecycleOption.SendToRecycleBin);

                        break;
                    }
                    catch (Exception)
                    {
                        String msg = "Error in deleting this file "+ filePath+ Environment.NewLine+
                            "Please ensure all the instances of this file are closed.";
                        
                        String ret = FormCustomMessageBox.ShowBox(Environment.NewLine + msg, " Error in Deleting a File", 
                            FormCustomMessageBox.MsgImage.Error, FormCustomMessageBox.Msgbutton.ABORTRETRY);
                        if (ret.CompareTo("Abort") == 0)
                            throw new Exception("The Sync Task was cancelled. Try again later.");


                    }
                }

            }
        }

        public void DeleteFile(string filePath)
        {

            if (File.Exists(filePath))
            {
                while (true)
                {
                    try
                    {
                        FileInfo info = new FileInfo(filePath);
                        info.IsReadOnly = false;
                    
                        File.Delete(filePath);
                        break;
                    }
                    catch (Exception)
                    {
                        String msg = "Error in deleting this file " + filePath + Environment.NewLine +
                            "Please ensure all the instances of this file are closed.";

                        String ret = FormCustomMessageBox.ShowBox(Environment.NewLine + msg, " Error in Deleting a File",
                            FormCustomMessageBox.MsgImage.Error, FormCustomMessageBox.Msgbutton.ABORTRETRY);
                        if (ret.CompareTo("Abort") == 0)
                            throw new Exception("The Sync Task was cancelled. Try again later.");


                    }
                }

            }
        }
    }
}
