/*
 * Holds one computer's id, name, password and MAC address in private fields, exposed through plain
 * get/set properties that only store values.
 */
using System;

namespace SyncDesk.Entities
{
    public class Computer
    {
        private int computerId;
        private String computerName;
        private String password;
        private String macAddress;

        /// <summary>
        /// Leaves the id at 0 and every string at null, and the setters store values as given, so
        /// an empty password assigned later stays empty.
        /// </summary>
        public Computer()
        { }

        /// <summary>
        /// Constructor for a computer (it is better to use this constructor rather than
        /// using set methods) as null values are checked.
        /// </summary>
        public Computer(int computerId, String computerName,String password,String macAddress)
        {
            this.computerId = computerId;
            this.computerName = computerName;
            // A null or empty password or MAC address is stored as null, so readers only need to
            // test for null; computerName gets no such treatment.
            this.password = (String.IsNullOrEmpty(password)) ? null : password;
            this.macAddress = (String.IsNullOrEmpty(macAddress)) ? null : macAddress;
        }

        #region Properties

        public int ComputerID
        {
            get { return computerId; }
            set { computerId = value; }
        }

        public String ComputerName
        {
            get { return computerName; }
            set { computerName = value; }
        }

        public String Password
        {
            get { return password; }
            set { password = value; }
        }

        public String MacAddress
        {
            get { return macAddress; }
            set { macAddress = value; }
        }

        #endregion
    }
}
