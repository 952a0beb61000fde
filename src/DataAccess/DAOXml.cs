using System;
using System.IO;
using System.Xml.XPath;
using System.Xml;
using System.Security.Cryptography;
using System.Collections;
using System.Collections.Generic;
using SyncDesk.Entities;

namespace SyncDesk.DataAccess
{
    /// <summary>
    /// access data on file directory xml
    /// </summary>
    internal class DAOXml
    {
        // variable private for read and write xml file
        private XPathDocument doc;
        /// <summary>
        /// Built from xmlDoc rather than the read-only XPathDocument, so ExecuteQuery sees every
        /// node added, removed or modified through this object.
        /// </summary>
        private XPathNavigator nav;
        private XmlDocument xmlDoc;
        private string pathNameOfFile;
        /// <summary>
        /// constructor for initialize the variables
        /// </summary>
        /// <param name="pathName">file directory xml</param>
        public DAOXml(string pathName)
        {
            // load the xml file
            doc = new XPathDocument(pathName);
            pathNameOfFile = pathName;
            xmlDoc = new XmlDocument();
            xmlDoc.Load(pathName);
            nav = xmlDoc.CreateNavigator();
        }


        /// <summary>
        /// get a node from xml by using xpath expression
        /// </summary>
        /// <param name="xPathQuery">expression xpath</param>
        /// <returns>one node</returns>
        public XmlNode GetNodeFromXml(string xPathQuery)
        {
            // Returns null when nothing matches. The Add methods below then throw at PrependChild,
            // and ModifyNode throws at RemoveAttribute.
            return xmlDoc.SelectSingleNode(xPathQuery);
        }

        /// <summary>
        /// Add new element file node
        /// </summary>
        /// <param name="fi">data to create the new node</param>
        /// <param name="xPathQueryOfParent">expression xpath to the parent node</param>
        /// <param name="computerId">string id inserted in the node for specify which client updated it</param>
        /// <param name="hash">hash </param>
        public void AddFileNode(FileInfo fi, String xPathQueryOfParent, int computerId, string hash)
        {
            XmlNode nodoPadre = GetNodeFromXml(xPathQueryOfParent);

            // create new node xml file
            XmlElement archivoNuevo = DAOCreateXML.XmlElement("file", fi.Name, ref xmlDoc);

            // create all attributes of file
            archivoNuevo.Attributes.Append(DAOCreateXML.XmlAttribute("Extension", fi.Extension, ref xmlDoc));
            archivoNuevo.Attributes.Append(DAOCreateXML.XmlAttribute("ModifiedTime", DAOCreateXML.GetFormattedDateTime(fi.LastWriteTimeUtc), ref xmlDoc));
            // Size is the decimal byte count. The hash rule below uses the same Length, so
            // 100,000,000 bytes gets a Hash and 99,999,999 does not. An empty hash argument makes
            // the MD5 be computed from the file on disk.
            archivoNuevo.Attributes.Append(DAOCreateXML.XmlAttribute("Size", fi.Length.ToString(), ref xmlDoc));
            // Wrapped in dashes: id 7 gives "-7-", so a substring test for one id cannot hit
            // "-17-".
            archivoNuevo.Attributes.Append(DAOCreateXML.XmlAttribute("StringCompUpdated", "-" + computerId + "-", ref xmlDoc));
            // hash attribute is only added when the file is larger than certain amount bytes
            if (fi.Length > 99999999)  // 99,999,999 bytes = 100 megabytes
                if (hash == "")
                    archivoNuevo.Attributes.Append(DAOCreateXML.XmlAttribute("Hash", DAOCreateXML.GetMD5Hash(fi.FullName), ref xmlDoc));
                else
                    archivoNuevo.Attributes.Append(DAOCreateXML.XmlAttribute("Hash", hash, ref xmlDoc));

            // Flags are stored as "Y" or "N". Folder nodes carry no Archive flag.
            archivoNuevo.Attributes.Append(DAOCreateXML.XmlAttribute("Hidden", (fi.Attributes & FileAttributes.Hidden) != 0 ? "Y" : "N", ref xmlDoc));
            archivoNuevo.Attributes.Append(DAOCreateXML.XmlAttribute("Archive", (fi.Attributes & FileAttributes.Archive) != 0 ? "Y" : "N", ref xmlDoc));
            archivoNuevo.Attributes.Append(DAOCreateXML.XmlAttribute("System", (fi.Attributes & FileAttributes.System) != 0 ? "Y" : "N", ref xmlDoc));
            archivoNuevo.Attributes.Append(DAOCreateXML.XmlAttribute("ReadOnly", (fi.Attributes & FileAttributes.ReadOnly) != 0 ? "Y" : "N", ref xmlDoc));
            
            // add the new node
            nodoPadre.PrependChild(archivoNuevo);

            // Each call rewrites the whole catalogue file. If the save throws, the in-memory
            // document keeps the new node while the file does not.
            xmlDoc.Save(this.pathNameOfFile);
        }
        /// <summary>
        /// Add new element folder
        /// </summary>
        /// <param name="dirInfo">data of new node</param>
        /// <param name="xPathQueryOfParent">expression xpath to the parent node</param>
        public void AddFolderNode(DirectoryInfo dirInfo, String xPathQueryOfParent)
        {
            XmlNode nodoPadre = GetNodeFromXml(xPathQueryOfParent);

            // create new folder node
            XmlElement directorioNuevo = DAOCreateXML.XmlElement("folder", dirInfo.Name, ref xmlDoc);


            // creates all attributes of folder
            directorioNuevo.Attributes.Append(DAOCreateXML.XmlAttribute("ModifiedTime", DAOCreateXML.GetFormattedDateTime(dirInfo.LastWriteTimeUtc), ref xmlDoc));
            directorioNuevo.Attributes.Append(DAOCreateXML.XmlAttribute("CreationTime", DAOCreateXML.GetFormattedDateTime(dirInfo.CreationTimeUtc), ref xmlDoc));
            directorioNuevo.Attributes.Append(DAOCreateXML.XmlAttribute("Hidden", (dirInfo.Attributes & FileAttributes.Hidden) != 0 ? "Y" : "N", ref xmlDoc));
            directorioNuevo.Attributes.Append(DAOCreateXML.XmlAttribute("System", (dirInfo.Attributes & FileAttributes.System) != 0 ? "Y" : "N", ref xmlDoc));
            directorioNuevo.Attributes.Append(DAOCreateXML.XmlAttribute("ReadOnly", (dirInfo.Attributes & FileAttributes.ReadOnly) != 0 ? "Y" : "N", ref xmlDoc));

            
            // add the new node to the parent
            nodoPadre.PrependChild(directorioNuevo);

            
            xmlDoc.Save(this.pathNameOfFile);
        }
        /// <summary>
        /// Add new node type rename part
        /// </summary>
        /// <param name="renameInfo">data to the new node</param>
        public void AddRenameFileNode(RenameInfo renameInfo)
        {
            // The root element must be named Rename, or this is null and PrependChild throws.
            XmlNode nodoPadre = xmlDoc.SelectSingleNode("/Rename");

            // create new node
            XmlElement renameNuevo = xmlDoc.CreateElement("RenamePair");

            // add all ataribute to the new node
            renameNuevo.Attributes.Append(DAOCreateXML.XmlAttribute("FromFileName", renameInfo.FromFileName, ref xmlDoc));
            renameNuevo.Attributes.Append(DAOCreateXML.XmlAttribute("FromFilePath", renameInfo.FromFilePath, ref xmlDoc));
            renameNuevo.Attributes.Append(DAOCreateXML.XmlAttribute("ToFileName", renameInfo.ToFileName, ref xmlDoc));
            renameNuevo.Attributes.Append(DAOCreateXML.XmlAttribute("ToFilePath", renameInfo.ToFilePath, ref xmlDoc));
            renameNuevo.Attributes.Append(DAOCreateXML.XmlAttribute("UpdatedComputer", renameInfo.UpdatedComputer, ref xmlDoc));
            renameNuevo.Attributes.Append(DAOCreateXML.XmlAttribute("Hash", renameInfo.Hash, ref xmlDoc));
            renameNuevo.Attributes.Append(DAOCreateXML.XmlAttribute("Size", renameInfo.Size, ref xmlDoc));

            
            // ad the new node into root node
            nodoPadre.PrependChild(renameNuevo);


            xmlDoc.Save(this.pathNameOfFile);
        }

        /// <summary>
        /// Remove an node and all their child
        /// </summary>
        /// <param name="xPathQuery">expression xpath to the node</param>
        public void RemoveNode(string xPathQuery)
        {
            // A missing node is ignored, and the file is not saved.
            XmlNode removableNode = xmlDoc.SelectSingleNode(xPathQuery);
            if (removableNode != null)
            {
                // remove node from xml
                removableNode.ParentNode.RemoveChild(removableNode);
                xmlDoc.Save(this.pathNameOfFile);
            }
        }
        /// <summary>
        /// Modify an node found by xpath query
        /// </summary>
        /// <param name="xPathQuery">expression xpath</param>
        /// <param name="attributeName">the attribute name</param>
        /// <param name="attributeValue">the attribute new value</param>
        public void ModifyNode(string xPathQuery, string attributeName, string attributeValue)
        {
            // The match must be an element. Another node type makes the cast throw
            // InvalidCastException.
            XmlNode modifiableNode;

            // get node by using xpath
            modifiableNode = GetNodeFromXml(xPathQuery);

            // modify node as an element
            XmlElement elem = (XmlElement)modifiableNode;
            
            // remove the old attribute
            elem.RemoveAttribute(attributeName);
            
            // set the new value of attribute
            elem.SetAttribute(attributeName, attributeValue);

            // Removing before setting means the attribute is appended last in the element's
            // attribute order.
            xmlDoc.Save(pathNameOfFile);
        }
        /// <summary>
        /// Save the document referencing by the object
        /// </summary>
        public void SaveFile()
        {
            xmlDoc.Save(pathNameOfFile);
        }
        /// <summary>
        /// Create a full path using all elements of the node whit file references
        /// </summary>
        /// <param name="nodeNav">report node in navigation mode</param>
        /// <param name="folderPath">path base of the client</param>
        /// <returns>the full path</returns>
        public string CreateStringPathOfNode(XPathNavigator nodeNav, string folderPath)
        {
            // using stacks for the rigth way
            Stack<string> auxStack = new Stack<string>();
            // Walks nodeNav itself up to the document node, so the caller's navigator is left
            // there. The top-most named ancestor is popped and replaced by folderPath. Example:
            // folderPath "C:\S\", nodes [name=x]/folder a/file b.txt gives "C:\S\a\b.txt".
            string output;// output for the path

            // name of the node
            auxStack.Push(nodeNav.GetAttribute("name", nodeNav.GetNamespace(nodeNav.Name)));

            // get names of parents nodes
            while (nodeNav.MoveToParent())
            {
                // GetAttribute returns "" when the attribute is absent, as on the document node,
                // so such levels add no segment.
                string parentName = nodeNav.GetAttribute("name", nodeNav.GetNamespace(nodeNav.NamespaceURI));
                if (parentName != "") auxStack.Push(parentName);
            }

            // avoid that slash doubles at the end of path
            if (folderPath.Length >= 1 && folderPath[folderPath.Length - 1].CompareTo(Path.DirectorySeparatorChar) == 0)
                folderPath = folderPath.Substring(0, folderPath.Length - 1);

            // Only one trailing backslash is trimmed. An empty folderPath makes the result start
            // with "\".
            output = folderPath;

            // remove the first value
            auxStack.Pop();

            // create string with slash and the values of the stack
            while (auxStack.Count > 0)
                output += Path.DirectorySeparatorChar + Utilities.FilterOutXMLString(auxStack.Pop());

            return output;
        }
        /// <summary>
        /// executes abbreviated xpath queries
        /// </summary>
        /// <param name="expression">abbreviated xpath query</param>
        /// <returns>one node iterator</returns>
        public XPathNodeIterator ExecuteQuery(string expression)
        {
            XPathExpression nodeExpression;
            XPathNodeIterator nodeIterator;

            // An invalid expression throws XPathException here.
            nodeExpression = nav.Compile(expression);
            nodeIterator = nav.Select(nodeExpression);
            // The iterator is already on the first match, so Current is that node and the caller's
            // next MoveNext goes to the second. With no match, Current is not a result node.
            nodeIterator.MoveNext();

            return nodeIterator;
        }
        /// <summary>
        /// creates an abbreviated query xpath
        /// </summary>
        /// <param name="path">its format must be "c:\dir1\dir2\file"</param>
        /// <param name="file">if it refers to a file then the last element will be a file, otherwise it is a folder</param>
        /// <returns>string with abbreviated xpath query</returns>
        public string CreateQuery(string path, int file)
        {
            string expression;
            if (path.CompareTo("//*") == 0) // for retieve the root
                return path;

            // solve if path is a file or folder
            if (file == 1)
            {
                expression = null;

                // gets rupture parts of path
                ArrayList brokenPath = GetBrokenParts(path);

                // set root node
                expression += "/*";
                // skip drive character
                for (int i = 1; i < brokenPath.Count - 1; i++)
                    // adds node
                    expression += "/folder[@name='" + Utilities.FilterXMLString(brokenPath[i].ToString()) + "']";
                // adds file at top node
                expression += "/file[@name='" + Utilities.FilterXMLString(brokenPath[brokenPath.Count - 1].ToString()) + "']";

            }
            else
            {
                expression = null;

                // gets rupture parts of path
                ArrayList brokenPath = GetBrokenParts(path);

                // set root node
                expression += "/*";
                // skip drive character
                for (int i = 1; i < brokenPath.Count; i++)
                    // adds node
                    expression += "/folder[@name='" + Utilities.FilterXMLString(brokenPath[i].ToString()) + "']";
            }
            return expression;
        }
        /// <summary>
        /// separete the path string with \ character
        /// </summary>
        /// <param name="query">path to separate</param>
        /// <returns>array list with separete string</returns>
        private ArrayList GetBrokenParts(string query)
        {
            // Splits on every backslash and keeps empty pieces. "c:\a\\b\" gives "c:", "a", "",
            // "b", "". The result always has at least one element.
            ArrayList brokenQuery = new ArrayList();
            int start = 0;

            while (true)
            {
                int slashIndex;

                slashIndex = query.IndexOf(Path.DirectorySeparatorChar, start);

                if (slashIndex < 0) // add the latest and leave the loop
                {
                    brokenQuery.Add(query.Substring(start));
                    return brokenQuery;
                }
                else // add partial
                {
                    brokenQuery.Add(query.Substring(start, slashIndex - start));
                    start = slashIndex + 1;
                }
            }
        }
    }
}
