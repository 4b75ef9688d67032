/*
 * Holds values read from a device over SNMP behind the ISnmp interface, with one read-write
 * property per field and no logic of its own.
 */
using PrineMex.Domain.Scanning;

namespace PrineMex.BaseClasses
{
    public class Snmp : ISnmp
    {
        #region Private fields
        /// <summary>
        /// All fields start as null rather than as empty strings, so any value a caller never set
        /// stays null and readers must check for null before using it.
        /// </summary>
        private string _osysoid = null;
        private string _oContact = null;
        private string _oName = null;
        private string _oDescription = null;
        private string _oLocation = null;
        private string _oModel = null;
        #endregion

        #region Public properties

        #region Implementation of ISnmp

        /// <summary>
        /// The vendor identifier.
        /// </summary>
        public string Sysoid
        {
            // Getters and setters do no trimming or validation, so whatever string is stored,
            // including null or empty, is returned unchanged.
            get { return _osysoid; }
            set { _osysoid = value; }
        }

        /// <summary>
        /// Contact information for the system administrator of a managed node. Retrieved through SNMP.
        /// </summary>
        public string Contact
        {
            get { return _oContact; }
            set { _oContact = value; }
        }

        /// <summary>
        /// The sysname object that represents the domain name assigned to that device from a SNMP device. 
        /// Based on the assumption that the device was probed with SNMP get bulk, as defined in RFC 1905.
        /// </summary>
        public string Name
        {
            get { return _oName; }
            set { _oName = value; }
        }

        /// <summary>
        /// Textual description of the managed entity.
        /// </summary>
        public string Description
        {
            get { return _oDescription; }
            set { _oDescription = value; }
        }

        /// <summary>
        /// The location for a managed node.
        /// </summary>
        public string Location
        {
            get { return _oLocation; }
            set { _oLocation = value; }
        }

        public string Model
        {
            get { return _oModel; }
            set { _oModel = value; }
        }
        #endregion

        #endregion
    }
}
