using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SyncDesk
{
    /// <summary>
    /// Helpers shared by every layer: the program folder, password hashing, names made safe for
    /// the XML metadata and the check of user input.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// An apostrophe would end the '...' literal of an XPath query, so it is kept in the
        /// metadata under this entity.
        /// </summary>
        private const string APOSTROPHE = "'";
        private const string APOSTROPHE_ENTITY = "&apos;";

        /// <summary>
        /// The folder that holds SyncDesk.exe, with no trailing separator. The database and the
        /// Tasks folder live there, on the external drive.
        /// </summary>
        public static string CurrentDirectory()
        {
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// One-way hash of a password: SHA-256 as 64 uppercase hex characters.
        /// </summary>
        public static string HashString(string text)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(text));
                return BitConverter.ToString(hash).Replace("-", "");
            }
        }

        /// <summary>
        /// Makes a name safe inside an XPath '...' literal and an XML attribute.
        /// </summary>
        public static string FilterXMLString(string text)
        {
            return text == null ? null : text.Replace(APOSTROPHE, APOSTROPHE_ENTITY);
        }

        /// <summary>
        /// Turns a name stored by FilterXMLString back into the original.
        /// </summary>
        public static string FilterOutXMLString(string text)
        {
            return text == null ? null : text.Replace(APOSTROPHE_ENTITY, APOSTROPHE);
        }

        /// <summary>
        /// False when the text holds --, ' or ".
        /// </summary>
        public static bool IsValidInput(string text)
        {
            return !(text.Contains("--") || text.Contains("'") || text.Contains("\""));
        }
    }
}
