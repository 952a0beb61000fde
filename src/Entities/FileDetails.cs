using System;

namespace SyncDesk.Entities
{
    /// <summary>
    /// A file queued by a sync pass for rename matching. Size and Hash are kept as the strings
    /// stored in the metadata, so they compare as text.
    /// </summary>
    public class FileDetails
    {
        private String fileName;
        private String filePath;
        private String fileSize;
        private String fileHash;

        public String FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        public String FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }

        public String FileSize
        {
            get { return fileSize; }
            set { fileSize = value; }
        }

        public String FileHash
        {
            get { return fileHash; }
            set { fileHash = value; }
        }
    }
}
