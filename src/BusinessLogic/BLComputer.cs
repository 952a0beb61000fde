using System;
using SyncDesk.DataAccess;
using System.Collections;
using System.IO;

namespace SyncDesk.BusinessLogic
{
    public class BLComputer
    {
        #region Members

        private DAOComputer daoComputer = new DAOComputer();

        private static string ID_LOCATION = Path.Combine(Path.GetPathRoot(Environment.SystemDirectory + Path.DirectorySeparatorChar), "Program Files", "SyncDesk") + Path.DirectorySeparatorChar;
        private static string ID_FILE = ID_LOCATION + "IDENTIFICATION(DO NOT EDIT)";

        public const int MAX_NAME_LENGTH = 50;
        public const int MAX_PASSWORD_LENGTH = 30;

        #endregion


        public void RegisterComputer(string name, string password, bool isCurrent)
        {
            string macAddress = null;

            if (name.Length > MAX_NAME_LENGTH)
                throw new Exception("Name too long");

            if (password.Length > MAX_PASSWORD_LENGTH)
                throw new Exception("Password too long");

            if (IsCurrentComputerRegistered() && isCurrent)
                throw new Exception("This computer is already registered");

            if (daoComputer.ComputerNameExists(name))
                throw new UniqueNameExistsException("computer");

            if (isCurrent)
                macAddress = GetCurrentMacAddress();

            if (!string.IsNullOrEmpty(password))
                password = Utilities.HashString(password);
            else
                password = "";

            daoComputer.RegisterComputer(name, password, macAddress);
        }

        public void RenameComputer(int computerId, string name)
        {
            if (name.Length > MAX_NAME_LENGTH)
                throw new Exception("Name too long");

            if (!daoComputer.IsValidRename(name, computerId))
                throw new UniqueNameExistsException("computer");

            daoComputer.RenameComputer(computerId, name);
        }

        public void RemoveComputers(ArrayList computerIds)
        {
            BLTask blTask = new BLTask();
            foreach (int computerId in computerIds)
            {
                blTask.RemoveComputerFromTasks(computerId);

                daoComputer.RemoveComputer(computerId);
            }
        }

        public ArrayList GetUnrecognizedComputerList()
        {
            return daoComputer.GetUnrecognizedComputerList();
        }

        public bool CheckSetPassword(int computerId)
        {
            return daoComputer.CheckSetPassword(computerId);
        }

        public bool CompleteComputerRegistration(int computerId, string password)
        {
            string macAddress;

            if (password.Length > MAX_PASSWORD_LENGTH)
                throw new Exception("Password too long");

            macAddress = GetCurrentMacAddress();

            if (!string.IsNullOrEmpty(password))
                password = Utilities.HashString(password);
            
            if (CheckSetPassword(computerId) && !daoComputer.IsCorrectPassword(computerId, password))
                return false;

            daoComputer.CompleteComputerRegistration(computerId, macAddress);

            return true;
        }

        public ArrayList GetRegisteredComputerList()
        {
            return daoComputer.GetRegisteredComputerList();
        }

        public ArrayList GetAllComputers()
        {
            return daoComputer.GetAllComputers();
        }

        public ArrayList GetComputersByTaskId(int taskId)
        {
            return daoComputer.GetComputersByTaskId(taskId);
        }

        public bool IsCurrentComputerRegistered()
        {
            string macAddress = GetCurrentMacAddress();
            if (string.IsNullOrEmpty(macAddress))
                throw new Exception("Computer Identification could not be retrieved");

            return daoComputer.IsComputerRegistered(macAddress);
        }

        /// <summary>
        /// Retrives the current MAC address. This method will only retrieve the Mac Address from the system the 
        /// first time, forcing a registration. On later occasions the MAC Address will read from a file on the OS.
        /// </summary>
        /// <returns>User's MAC address.</returns>
        public static string GetCurrentMacAddress()
        {
            string macAddress = null;

            if (!Directory.Exists(ID_LOCATION))
                Directory.CreateDirectory(ID_LOCATION);
            else
                if (File.Exists(ID_FILE))
                    macAddress = File.ReadAllText(ID_FILE);
            
            if (string.IsNullOrEmpty(macAddress))
            {
                macAddress = DAOComputer.RetrieveComputerMacAddress();
                File.WriteAllText(ID_FILE, macAddress);
            }

            return macAddress;
        }

        public int GetCurrentComputerId()
        {
            return daoComputer.GetComputerIdByMacAddress(GetCurrentMacAddress());
        }
    }
}
