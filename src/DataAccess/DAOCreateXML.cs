/*
 * Snapshots a folder tree into XML and saves it, along with an empty rename list, in a folder for
 * the task. CreateXMLFiles sets the order: it records the computer id, walks the folder
 * recursively into the shared xmlDoc through AddElements, and saves that same document twice, once
 * as the computer's file and once as ED.xml. It then replaces xmlDoc and builds and saves
 * Rename.xml. Elements and attributes come from the static XmlElement and XmlAttribute helpers,
 * and files larger than 99999999 bytes also get an MD5 hash. Each saved file is put in
 * Tasks/<taskId> under the current directory and marked hidden.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Xml;
using SyncDesk.Forms;

namespace SyncDesk.DataAccess
{
    internal class DAOCreateXML
    {
        /// <summary>
        /// Shared document that WriteDirectoryToXMLFile and AddElements fill and the save methods
        /// write; CreateXMLFiles replaces it before building Rename.xml.
        /// </summary>
        private XmlDocument xmlDoc;
        /// <summary>
        /// Computer id stamped into every file's StringCompUpdated attribute; it must be set before
        /// the walk, which CreateXMLFiles does, otherwise it keeps its previous value or 0.
        /// </summary>
        private int _computerIdCopy;

        public DAOCreateXML()
        {
            xmlDoc = new XmlDocument();
        }

        public void CreateXMLFiles(string folderPath, int computerId, int taskId)
        {
            _computerIdCopy = computerId;
            WriteDirectoryToXMLFile(folderPath);
            // The same tree document is saved twice, as <computerId>.xml here and as ED.xml on the
            // next line, because -1 selects that name.
            SaveXMLFile(computerId, taskId);
            SaveXMLFile(-1, taskId);
            // A fresh document, so Rename.xml is not built on top of the folder tree and its
            // declaration.
            xmlDoc = new XmlDocument();
            CreateNewRenameXML(taskId);
        }


        private void SaveXMLFile(int computerId, int taskId)
        {
            string curDirectory = Utilities.CurrentDirectory();
            string xmlFilesFolder = curDirectory + Path.DirectorySeparatorChar + "Tasks";

            if (!Directory.Exists(xmlFilesFolder))
                Directory.CreateDirectory(xmlFilesFolder);

            // Creates the per-task folder; this does nothing if the folder already exists.
            Directory.CreateDirectory(xmlFilesFolder + Path.DirectorySeparatorChar + taskId);
            // -1 marks the ED.xml copy; any other id names the file after the computer, e.g. id 7
            // gives Tasks/<taskId>/7.xml.
            if (computerId != -1)
            {
                xmlDoc.Save(xmlFilesFolder + Path.DirectorySeparatorChar + taskId + Path.DirectorySeparatorChar + computerId + ".xml");
                File.SetAttributes(
                    xmlFilesFolder + Path.DirectorySeparatorChar + taskId + Path.DirectorySeparatorChar + computerId + ".xml", FileAttributes.Hidden);
            }
            else
            {
                xmlDoc.Save(xmlFilesFolder + Path.DirectorySeparatorChar + taskId + Path.DirectorySeparatorChar + "ED.xml");
                File.SetAttributes(
                    xmlFilesFolder + Path.DirectorySeparatorChar + taskId + Path.DirectorySeparatorChar + "ED.xml", FileAttributes.Hidden);
            }
        }


        public void WriteDirectoryToXMLFile(string startFolder)
        {
            try
            {
                XmlDeclaration xmldecl;
                xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "", "yes");
                // The declaration is version 1.0, standalone, with no encoding given.
                xmlDoc.PrependChild(xmldecl);
                // The root is a folder element named after the last segment of startFolder, which
                // AddElements fills recursively.
                XmlElement top = XmlElement("folder", 
                    new DirectoryInfo(startFolder).Name,
                    ref xmlDoc);
                xmlDoc.AppendChild(AddElements(top, startFolder));
            }
            catch (UnauthorizedAccessException)
            {
                // ignore permission error
            }
            catch (Exception ex)
            {
                // Other failures, such as an invalid path, leave an element holding the exception
                // message as the document root in place of the tree.
                xmlDoc.AppendChild(
                    XmlElement("error", ex.Message, ref xmlDoc));
            }
        }

        public static string GetFormattedDateTime(DateTime dateTime)
        {
            // Day and month are unpadded and the time is 24-hour with padded fields; '/' and ':'
            // become the current culture's date and time separators, and no time zone is shown
            // although callers pass UTC times.
            string formattedDateTime = string.Format("{0:d/M/yyyy HH:mm:ss}", dateTime);
            return formattedDateTime;
        }

        /// <summary>
        /// Fills startNode with one element per file, then one per subfolder, recursing depth-first
        /// so each subfolder element holds its whole subtree before it is appended. If listing or
        /// any later step throws, the partly filled startNode is dropped and an error element with
        /// the message is returned in its place, so one unreadable subfolder becomes an error entry
        /// while its siblings are still listed.
        /// </summary>
        private XmlElement AddElements(
            XmlElement startNode, string folder)
        {
            try
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(folder);
                directoryInfo.Attributes.ToString();
                DirectoryInfo[] folders = directoryInfo.GetDirectories();
                FileInfo[] files = directoryInfo.GetFiles();

                foreach (FileInfo file in files)
                {
                    XmlElement xmlFile = XmlElement(
                        "file", file.Name, ref xmlDoc);

                    xmlFile.Attributes.Append(XmlAttribute(
                        "Extension", file.Extension, ref xmlDoc));

                    // Modified times are recorded in UTC.
                    string formattedDateTime = GetFormattedDateTime(file.LastWriteTimeUtc);

                    xmlFile.Attributes.Append(XmlAttribute(
                        "ModifiedTime", formattedDateTime, ref xmlDoc));

                    // Size is the file length in bytes.
                    xmlFile.Attributes.Append(XmlAttribute(
                        "Size", 
                        file.Length.ToString(), 
                        ref xmlDoc));

                    // Wraps the id in dashes, e.g. computer 7 gives -7-.
                    xmlFile.Attributes.Append(XmlAttribute(
                        "StringCompUpdated", "-" + _computerIdCopy + "-", ref xmlDoc));

                    // Only files longer than 99999999 bytes get a Hash attribute; if hashing
                    // fails, its value is an empty string.
                    if (file.Length > 99999999)
                        xmlFile.Attributes.Append(XmlAttribute(
                            "Hash", GetMD5Hash(file.FullName), ref xmlDoc));


                    // Each flag is written as Y or N by testing its bit in the file's attributes.
                    xmlFile.Attributes.Append(XmlAttribute("Hidden", 
                        ((file.Attributes & FileAttributes.Hidden) != 0) ? "Y" : "N", ref xmlDoc));
                    xmlFile.Attributes.Append(XmlAttribute("Archive", 
                        ((file.Attributes & FileAttributes.Archive) != 0) ? "Y" : "N", ref xmlDoc));
                    xmlFile.Attributes.Append(XmlAttribute("System", 
                        ((file.Attributes & FileAttributes.System) != 0) ? "Y" : "N", ref xmlDoc));
                    xmlFile.Attributes.Append(XmlAttribute("ReadOnly", 
                        ((file.Attributes & FileAttributes.ReadOnly) != 0) ? "Y" : "N", ref xmlDoc));

                    startNode.AppendChild(xmlFile);
                }

                foreach (DirectoryInfo directory in folders)
                {
                    // Folders carry creation and modified times and the Hidden, System and
                    // ReadOnly flags, but no Archive flag and no size.
                    XmlElement xmlDirectory = XmlElement(
                        "folder", directory.Name, ref xmlDoc);

                    xmlDirectory.Attributes.Append(
                        XmlAttribute("ModifiedTime", 
                        GetFormattedDateTime(directory.LastWriteTimeUtc),
                        ref xmlDoc));

                    xmlDirectory.Attributes.Append(
                        XmlAttribute("CreationTime", 
                        GetFormattedDateTime(directory.CreationTimeUtc),
                        ref xmlDoc));

                    xmlDirectory.Attributes.Append(
                        XmlAttribute("Hidden",
                        ((directory.Attributes & FileAttributes.Hidden) != 0) ? "Y" : "N", ref xmlDoc));

                    xmlDirectory.Attributes.Append(
                        XmlAttribute("System",
                        ((directory.Attributes & FileAttributes.System) != 0) ? "Y" : "N", ref xmlDoc));
                    xmlDirectory.Attributes.Append(
                        XmlAttribute("ReadOnly",
                        ((directory.Attributes & FileAttributes.ReadOnly) != 0) ? "Y" : "N", ref xmlDoc));

                    // The subfolder's element, or an error element if it could not be read, is
                    // appended here.
                    startNode.AppendChild(AddElements(
                        xmlDirectory, directory.FullName));


                }
                return startNode;
            }
            catch (Exception ex)
            {
                return XmlElement("error", ex.Message, ref xmlDoc);
            }
        }

        /// <summary>
        /// Creates an attribute on refXmlDoc whose value is first passed through
        /// Utilities.FilterXMLString; it is returned unattached for the caller to append.
        /// </summary>
        public static XmlAttribute XmlAttribute(
            string attributeName, string attributeValue, ref XmlDocument refXmlDoc)
        {
            XmlAttribute xmlAttribute = refXmlDoc.CreateAttribute(attributeName);
            xmlAttribute.Value = Utilities.FilterXMLString(attributeValue);
            return xmlAttribute;
        }

        /// <summary>
        /// The element gets no text content; its value is stored only in a name attribute, e.g. a
        /// file element with name a.txt.
        /// </summary>
        public static XmlElement XmlElement(string elementName,
            string elementValue, ref XmlDocument refXmlDoc)
        {
            XmlElement newElement = refXmlDoc.CreateElement(elementName);
            newElement.Attributes.Append(XmlAttribute(
                "name", elementValue, ref refXmlDoc));
            return newElement;
        }


        /// <summary>
        /// Returns the MD5 of the file's contents as 32 uppercase hex characters, with the dashes
        /// from BitConverter removed. On any failure it shows an error message box and returns an
        /// empty string, so the empty result is the caller's only sign of failure.
        /// </summary>
        public static string GetMD5Hash(string pathName)
        {
            string strResult = "";
            string strHashData = "";

            FileStream objFile = null;
            MD5CryptoServiceProvider oMD5Hasher = new MD5CryptoServiceProvider();
            try
            {
                // Opened for reading while letting others read and write, so files that other
                // programs have open can still be hashed.
                objFile = GetFileStream(pathName);
                byte[] arrbytHashValue = oMD5Hasher.ComputeHash(objFile);
                objFile.Close();

                strHashData = BitConverter.ToString(arrbytHashValue);
                strHashData = strHashData.Replace("-", "");
                strResult = strHashData;
            }
            catch (Exception ex)
            {
                FormCustomMessageBox.ShowBox(ex.Message, " Error",
                      FormCustomMessageBox.MsgImage.Error, FormCustomMessageBox.Msgbutton.OK);
            }
            finally
            {
                // Closes the stream when hashing threw before the close above; closing twice has
                // no further effect.
                if (objFile != null)
                    objFile.Close();
                // Releases the hasher's resources.
                oMD5Hasher.Clear();
            }
            return (strResult);
        }

        private static FileStream GetFileStream(string pathName)
        {
            return new FileStream(
                pathName,
                FileMode.Open,
                FileAccess.Read,
                FileShare.ReadWrite);
        }

        ///<summary>
        ///new created rename.xml
        ///</summary>
        private void CreateNewRenameXML(int taskid)
        {
            // Builds a document holding only the declaration and an empty Rename root.
            try
            {
                XmlDeclaration xmldecl;
                xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "", "yes");
                xmlDoc.PrependChild(xmldecl);
                XmlElement root = xmlDoc.CreateElement("Rename");
                xmlDoc.AppendChild(root);
               
            }
            catch (Exception ex)
            {
                xmlDoc.AppendChild(
                    XmlElement("error", ex.Message, ref xmlDoc));
            }
            // Saved even when building failed, in which case the file holds whatever the document
            // got.
            SaveRenameXMLFile(taskid);
        }

        ///<summary>
        ///Save rename.xml in task folder
        ///</summary>
        private void SaveRenameXMLFile(int taskId)
        {
            string curDirectory = Utilities.CurrentDirectory();
            string xmlFilesFolder = curDirectory + Path.DirectorySeparatorChar + "Tasks";

            if (!Directory.Exists(xmlFilesFolder))
                Directory.CreateDirectory(xmlFilesFolder);

            Directory.CreateDirectory(xmlFilesFolder + Path.DirectorySeparatorChar + taskId);

            // Uses the same Tasks/<taskId> folder as SaveXMLFile and marks Rename.xml hidden after
            // saving it.
            xmlDoc.Save(xmlFilesFolder + Path.DirectorySeparatorChar + taskId + Path.DirectorySeparatorChar + "Rename.xml");
            File.SetAttributes(
                xmlFilesFolder + Path.DirectorySeparatorChar + taskId + Path.DirectorySeparatorChar + "Rename.xml", FileAttributes.Hidden);
        }
    }
}
