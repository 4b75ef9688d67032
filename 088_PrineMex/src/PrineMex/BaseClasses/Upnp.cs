/*
 * Holds device details found through UPnP behind the IUpnp interface: device type, model, friendly
 * name, manufacturer, serial number and the list of service types. Each value is a plain
 * read-write property with no logic.
 */
using PrineMex.Domain.Scanning;
using System.Collections.Generic;

namespace PrineMex.BaseClasses
{
    public class Upnp : IUpnp
    {
        #region Implementation of IUpnp
        private string _oDeviceType = null;
        private string _oModelName = null;
        private string _oFriendlyName = null;
        private string _oManufacturer = null;
        /// <summary>
        /// Starts as null rather than as an empty list, so a caller must assign a list before
        /// adding service types, and readers must check for null.
        /// </summary>
        private List<string> _oServices = null;
        private string _oSerialnumber = null;

        /// <summary>
        /// Gets or sets the devicetype.
        /// </summary>
        /// <value>
        /// The devicetype.
        /// </value>.
        public string DeviceType
        {
            // None of the setters validate or copy their input, so null is stored as is.
            get { return _oDeviceType; }
            set { _oDeviceType = value; }
        }

        /// <summary>
        /// Gets or sets the modelname.
        /// </summary>
        /// <value>
        /// The modelname.
        /// </value>.
        public string ModelName
        {
            get { return _oModelName; }
            set { _oModelName = value; }
        }

        /// <summary>
        /// Gets or sets the servicetype.
        /// </summary>
        /// <value>
        /// The servicetype.
        /// </value>.
        public List<string> ServiceTypeList
        {
            // The setter stores the caller's list reference, so later changes the caller makes to
            // that list show through this property.
            get { return _oServices; }
            set { _oServices = value; }
        }

        /// <summary>
        /// Gets or sets the friendlyname.
        /// </summary>
        /// <value>
        /// The friendlyname.
        /// </value>.
        public string FriendlyName
        {
            get { return _oFriendlyName; }
            set { _oFriendlyName = value; }
        }

        /// <summary>
        /// Gets or sets the manufacturer.
        /// </summary>
        /// <value>
        /// The manufacturer.
        /// </value>.
        public string Manufacturer
        {
            get { return _oManufacturer; }
            set { _oManufacturer = value; }
        }

        public string SerialNumber
        {
            get { return _oSerialnumber; }
            set { _oSerialnumber = value; }
        }
        #endregion
    }
}
