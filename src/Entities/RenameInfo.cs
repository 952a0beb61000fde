/*
 * Carries a rename as strings: the source path and file name, the destination path and file name,
 * the name of the computer that updated it, a hash and a size. SyncConflict keeps one in its
 * Rename property.
 */
using System;

namespace SyncDesk.Entities
{
    public class RenameInfo
    {
        private String fromFilePath;
        private String fromFileName;
        private String toFilePath;
        private String toFileName;
        private String updatedComputer;
        private String hash;
        /// <summary>
        /// Size is held as text rather than a number, so nothing here parses or checks it.
        /// </summary>
        private String size;

        public String FromFilePath
        {
            get { return fromFilePath; }
            set { fromFilePath = value; }
        }

        public String FromFileName
        {
            get { return fromFileName; }
            set { fromFileName = value; }
        }

        public String ToFilePath
        {
            get { return toFilePath; }
            set { toFilePath = value; }
        }

        public String ToFileName
        {
            get { return toFileName; }
            set { toFileName = value; }
        }

        public String UpdatedComputer
        {
            get { return updatedComputer; }
            set { updatedComputer = value; }
        }

        public String Hash
        {
            get { return hash; }
            set { hash = value; }
        }

        public String Size
        {
            get { return size; }
            set { size = value; }
        }
    }
}
