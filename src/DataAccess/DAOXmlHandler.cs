/*
 * Reads and edits the XML metadata kept for each task under Tasks/<taskId>/ in the current
 * directory: one file for the current computer, ED.xml for the external drive, and Rename.xml for
 * pending renames. Most instance methods take a MetaDataType to pick the computer or drive
 * document, then build an XPath query with CreateQuery, passing 1 for a file path and 2 for a
 * folder path. Rename entries are matched on their name, path, hash and size attributes, and their
 * UpdatedComputer attribute records which computers have applied them. Static methods delete a
 * computer's XML or a whole task folder without needing an instance.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using SyncDesk.Entities;
using System.IO;
using System.Collections;

namespace SyncDesk.DataAccess
{
    class DAOXmlHandler
    {
        private string taskFolder;
        private DAOXml XmlComputer;
        private DAOXml XmlED;
        private DAOXml XmlRenameList;
        private int computerID;
        
        /// <summary>
        /// Paths depend only on the two IDs, so for task 3 and computer 7 the files are
        /// &lt;CurrentDirectory&gt;/Tasks/3/7.xml, .../3/ED.xml and .../3/Rename.xml. The task
        /// folder ends with a separator, so file names can be appended to it directly.
        /// </summary>
        public DAOXmlHandler(int taskId, int computerId)
        {
            computerID = computerId;
            taskFolder = string.Format("{0}" + Path.DirectorySeparatorChar + "Tasks" + Path.DirectorySeparatorChar + "{1}" + Path.DirectorySeparatorChar, Utilities.CurrentDirectory(), taskId);
            XmlComputer = new DAOXml(taskFolder + computerID + ".xml");
            XmlED = new DAOXml(taskFolder + "ED.xml");
            XmlRenameList = new DAOXml(taskFolder + "Rename.xml");
        }

        #region Xml Managing Methods
        /// <summary>
        /// Always uses the drive document's helper, whichever document the navigator belongs to.
        /// </summary>
        public string GetFilePathsFromXml(XPathNavigator navigator, string folderPath)
        {
            string uri = XmlED.CreateStringPathOfNode(navigator, folderPath);
            return uri;
        }

        /// <summary>
        /// Only the Computer type reads the computer document; every other type reads ED.xml.
        /// </summary>
        public XPathNodeIterator GetNodeDetails(string filePath, CustomObjects.MetadataType.MetaDataType type, bool file)
        {
            if (type == CustomObjects.MetadataType.MetaDataType.Computer)
            {
                string query = XmlComputer.CreateQuery(filePath, file == true ? 1 : 2);
                XPathNodeIterator nodeIter = XmlComputer.ExecuteQuery(query);
                return nodeIter;
            }
            else
            {
                string query = XmlED.CreateQuery(filePath, file == true ? 1 : 2);
                XPathNodeIterator nodeIter = XmlED.ExecuteQuery(query);
                return nodeIter;
            }
        }

        /// <summary>
        /// The parent is located with a folder query (2), and the file node is tagged with this
        /// handler's computer ID and the given hash. Any type other than ExternalDrive writes to
        /// the computer document.
        /// </summary>
        public void AddFile(string parentPath, FileInfo fileInfo, CustomObjects.MetadataType.MetaDataType type, string hash)
        {
            if (type == CustomObjects.MetadataType.MetaDataType.ExternalDrive)
                XmlED.AddFileNode(fileInfo, XmlED.CreateQuery(parentPath, 2), computerID, hash);
            else
                XmlComputer.AddFileNode(fileInfo, XmlComputer.CreateQuery(parentPath, 2), computerID, hash);
        }

        public void AddFolder(string parentPath, DirectoryInfo dirInfo, CustomObjects.MetadataType.MetaDataType type)
        {
            if (type == CustomObjects.MetadataType.MetaDataType.ExternalDrive) 
                XmlED.AddFolderNode(dirInfo, XmlED.CreateQuery(parentPath, 2));
            else
                XmlComputer.AddFolderNode(dirInfo, XmlComputer.CreateQuery(parentPath, 2));
        }

        public void AddFileToRenameList(RenameInfo info)
        {
            XmlRenameList.AddRenameFileNode(info);
        }

        /// <summary>
        /// The path is matched with a file query when file is true and a folder query otherwise,
        /// and attributeName is set to attributeValue on the node found.
        /// </summary>
        public void ModifyNode(string path, string attributeName, string attributeValue, bool file, CustomObjects.MetadataType.MetaDataType type)
        {
            if (type == CustomObjects.MetadataType.MetaDataType.ExternalDrive)
                XmlED.ModifyNode(XmlED.CreateQuery(path, file == true ? 1 : 2), attributeName, attributeValue);
            else
                XmlComputer.ModifyNode(XmlComputer.CreateQuery(path, file == true ? 1 : 2), attributeName, attributeValue);
        }

        public ArrayList GetRenameList()
        {
            ArrayList renameList = new ArrayList();

            // Walks from the iterator's current position without calling MoveNext. Each element
            // child reached through MoveToNext becomes one RenameInfo, and an empty list is
            // returned when there is no element child.
            XPathNodeIterator nodeIter = XmlRenameList.ExecuteQuery("/Rename");
            XPathNavigator iterNavigator = nodeIter.Current.Clone();

            if (iterNavigator.MoveToChild(XPathNodeType.Element))
            {
                do
                {
                    XPathNavigator navigator = iterNavigator.Clone();
                    RenameInfo info = new RenameInfo();
                    // Names and paths are unescaped with FilterOutXMLString, while
                    // UpdatedComputer, Hash and Size are read as stored. The query builders below
                    // escape the same four fields with FilterXMLString, so a RenameInfo read here
                    // matches its own node again.
                    info.FromFileName = Utilities.FilterOutXMLString(navigator.GetAttribute("FromFileName", navigator.GetNamespace(navigator.Name)));
                    info.FromFilePath = Utilities.FilterOutXMLString(navigator.GetAttribute("FromFilePath", navigator.GetNamespace(navigator.Name)));
                    info.ToFileName = Utilities.FilterOutXMLString(navigator.GetAttribute("ToFileName", navigator.GetNamespace(navigator.Name)));
                    info.ToFilePath = Utilities.FilterOutXMLString(navigator.GetAttribute("ToFilePath", navigator.GetNamespace(navigator.Name)));
                    info.UpdatedComputer = navigator.GetAttribute("UpdatedComputer", navigator.GetNamespace(navigator.Name));
                    info.Hash = navigator.GetAttribute("Hash", navigator.GetNamespace(navigator.Name));
                    info.Size = navigator.GetAttribute("Size", navigator.GetNamespace(navigator.Name));
                    renameList.Add(info);
                } while (iterNavigator.MoveToNext());
            }

            return renameList;
        }

        public void RemoveFileFromRenameList(RenameInfo info) 
        {
            // The predicate matches on names, paths, Hash and Size but not on UpdatedComputer, so
            // an entry is removed no matter which computers have applied it.
            string query = "/Rename/RenamePair[@FromFileName='" + Utilities.FilterXMLString(info.FromFileName);
            query += "' and @FromFilePath='" + Utilities.FilterXMLString(info.FromFilePath);
            query += "' and @ToFileName='" + Utilities.FilterXMLString(info.ToFileName);
            query += "' and @ToFilePath='" + Utilities.FilterXMLString(info.ToFilePath) + "' and @Hash='" + info.Hash + "' and @Size='" + info.Size + "']";
            
            XmlRenameList.RemoveNode(query);
        }

        public void AddComputerInRenameList(RenameInfo info, int computerId)
        {
            // Builds the same predicate as RemoveFileFromRenameList; if no entry matches, nothing
            // changes.
            string query = "/Rename/RenamePair[@FromFileName='" + Utilities.FilterXMLString(info.FromFileName);
            query += "' and @FromFilePath='" + Utilities.FilterXMLString(info.FromFilePath);
            query += "' and @ToFileName='" + Utilities.FilterXMLString(info.ToFileName);
            query += "' and @ToFilePath='" + Utilities.FilterXMLString(info.ToFilePath) + "' and @Hash='" + info.Hash + "' and @Size='" + info.Size + "']";
            XmlNode node = XmlRenameList.GetNodeFromXml(query);
            if (node != null)
            {
                XmlElement element = (XmlElement)node;
                string currUpdatedComputers = element.GetAttribute("UpdatedComputer", element.NamespaceURI);
                bool hasComputer = CheckComputer(computerId, currUpdatedComputers);
                if (!hasComputer)
                {
                    // IDs are stored wrapped in dashes, so adding 7 to "-3-" gives "-3--7-". The
                    // file is saved only when the list actually changes.
                    currUpdatedComputers = currUpdatedComputers + "-" + computerId + "-";
                    element.SetAttribute("UpdatedComputer", currUpdatedComputers);
                    XmlRenameList.SaveFile();
                }

            }
        }

        public void RemoveComputerInRenameList(RenameInfo info, int computerId)
        {
            string query = "/Rename/RenamePair[@FromFileName='" + Utilities.FilterXMLString(info.FromFileName);
            query += "' and @FromFilePath='" + Utilities.FilterXMLString(info.FromFilePath);
            query += "' and @ToFileName='" + Utilities.FilterXMLString(info.ToFileName);
            query += "' and @ToFilePath='" + Utilities.FilterXMLString(info.ToFilePath) + "' and @Hash='" + info.Hash + "' and @Size='" + info.Size + "']";
            XmlNode node = XmlRenameList.GetNodeFromXml(query);
            if (node != null)
            {
                XmlElement element = (XmlElement)node;
                string currUpdatedComputers = element.GetAttribute("UpdatedComputer", element.NamespaceURI);
                bool hasComputer = CheckComputer(computerId, currUpdatedComputers);
                if (hasComputer)
                {
                    string stringToReplace = "-" + computerId + "-";
                    // Replace drops every "-7-" occurrence, so "-3--7-" becomes "-3-".
                    currUpdatedComputers = currUpdatedComputers.Replace(stringToReplace,"");
                    element.SetAttribute("UpdatedComputer", currUpdatedComputers);
                    XmlRenameList.SaveFile();
                }

            }
        }

        /// <summary>
        /// Searching for the dash-wrapped ID keeps 7 from matching inside "-17-", and an empty
        /// attribute never contains it.
        /// </summary>
        private bool CheckComputer(int computerId, string updatedComputer)
        {
            int compIdIndex = updatedComputer.IndexOf("-" + computerId + "-");
            if (compIdIndex < 0)
                return false;
            return true;
        }

        public void RemoveNode(string nodePath, CustomObjects.MetadataType.MetaDataType type, bool file)
        {
            if (type == CustomObjects.MetadataType.MetaDataType.ExternalDrive)
                XmlED.RemoveNode(XmlED.CreateQuery(nodePath, file == true ? 1 : 2));
            else
                XmlComputer.RemoveNode(XmlComputer.CreateQuery(nodePath, file == true ? 1 : 2));
        }

        /// <summary>
        /// Reads StringCompUpdated from the drive document's file node, appends the ID in the same
        /// dash-wrapped form, and writes the identical string to both the drive and computer
        /// documents, so the computer copy takes on the drive's value. When the drive copy already
        /// holds the ID, neither document is touched.
        /// </summary>
        public void ModifyUpdatedComputersInXmls(string filePath, int computerId)
        {
            XmlNode node = XmlED.GetNodeFromXml(XmlED.CreateQuery(filePath, 1));
            XmlElement element = (XmlElement)node;
            string attributeName = "StringCompUpdated";
            string currUpdatedComputers = element.GetAttribute(attributeName, element.NamespaceURI);
            int compIdIndex = currUpdatedComputers.IndexOf("-" + computerId + "-");
            if (compIdIndex >= 0)
                return;
            currUpdatedComputers = currUpdatedComputers + "-" + computerId + "-";

            XmlED.ModifyNode(XmlED.CreateQuery(filePath, 1), attributeName, currUpdatedComputers);
            XmlComputer.ModifyNode(XmlComputer.CreateQuery(filePath, 1), attributeName, currUpdatedComputers);
        }
        #endregion
        #region Delete methods
        /// <summary>
        /// Deletes an entire computer XML
        /// </summary>
        /// <param name="computerId">Id of computer to be deleted</param>
        /// <param name="taskId">Id of Task</param>
        public static void RemoveComputerXml(int computerId, int taskId)
        {
            // Uses the same layout as the constructor, so this is the file an instance for this
            // task and computer would use. A missing file is not an error.
            string compXMLPath = Utilities.CurrentDirectory() + Path.DirectorySeparatorChar + "Tasks" + Path.DirectorySeparatorChar + taskId + Path.DirectorySeparatorChar + computerId + ".xml";
            if (File.Exists(compXMLPath))
                File.Delete(compXMLPath);
        }

        /// <summary>
        /// Deletes xml folders associated with a given task id
        /// </summary>
        /// <param name="taskId">Id of Task to be removed</param>
        public static void RemoveTaskXmls(int taskId)
        {
            string taskfolderPath = Utilities.CurrentDirectory()+ Path.DirectorySeparatorChar + "Tasks" + Path.DirectorySeparatorChar + taskId;
            DAOFolderSystem folderSystem = new DAOFolderSystem();
            folderSystem.DeleteDirectory(taskfolderPath);
        }
        #endregion
    }
}
