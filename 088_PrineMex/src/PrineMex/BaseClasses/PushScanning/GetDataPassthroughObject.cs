/*
 * Carries per-item values between push-scan database methods. It holds software and feature names,
 * an installer location and user with their own database parameters, text collected for hashing
 * with the resulting hash, uptime scan times, and memory and processor figures. The constructor
 * uses the database only to create the two parameter objects, and it records the scan start and
 * the previous uptime scan time. Every other member is a plain read-write property over a field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using PrineMex.Utilities.Data;

namespace PrineMex.BaseClasses.PushScanning
{
    [CLSCompliant(false)]
    public class GetDataPassthroughObject
    {
        private string _oSoftware = String.Empty;
        private string _oPublisher = String.Empty;
        private string _oFeatureName = String.Empty;
        private string _oFeatureCaption = String.Empty;
        private string _oName = string.Empty;
        private string _osid = string.Empty;
        private string _oCaption = String.Empty;
        private string _oCommand = String.Empty;
        /// <summary>
        /// The constructor fills this from the supplied database, so it is not null after
        /// construction unless a caller replaces it.
        /// </summary>
        private IDbDataParameter _oLocationDbParameter;
        private string _oLocation = String.Empty;
        private IDbDataParameter _oInstalledByDbParameter;
        private string _oInstalledBy = string.Empty;
        /// <summary>
        /// Starts as an empty list, so callers can add parameters without first checking for null.
        /// </summary>
        private List<IDbDataParameter> _oParameters = new List<IDbDataParameter>();
        /// <summary>
        /// Starts as an empty builder exposed through StringToHash, so separate steps can append to
        /// the same text.
        /// </summary>
        private StringBuilder _oStringToHash = new StringBuilder();
        private string _oHash = string.Empty;
        private bool _oDoNotAdd;
        /// <summary>
        /// Holds DateTime.MinValue only until the constructor overwrites it with the value passed
        /// in.
        /// </summary>
        private DateTime _oLastUptimeScan = DateTime.MinValue;
        /// <summary>
        /// Holds a value rather than null from the start: new DateTime() equals DateTime.MinValue,
        /// so HasValue is true until a caller sets it to null.
        /// </summary>
        private DateTime? _oNewLastUptimeScan = new DateTime();
        private UInt16 _oUptimeEventType;
        private DateTime _oStartdate = DateTime.MinValue;
        private Int64 _oTotalMem;
        private int _oAmountOfProcessors;
        private String _oProcessor = String.Empty;
        /// <summary>
        /// This class serves only to pass data around the pushscan database methods and should
        /// only contain what we need to pass around the database methods.
        /// </summary>
        public GetDataPassthroughObject(IDB db, DateTime startdate, DateTime lastUptimeScan)
        {
            // The database is used only here to create the two parameters; the object keeps no
            // reference to it afterwards.
            LocationDbParameter = db.NewDBParameter();
            InstalledByDbParameter = db.NewDBParameter();
            Startdate = startdate;
            LastUptimeScan = lastUptimeScan;
        }

        public string SoftwareName { get => _oSoftware; set => _oSoftware = value; }

        public string SoftwarePublisher { get => _oPublisher; set => _oPublisher = value; }

        public string FeatureName { get => _oFeatureName; set => _oFeatureName = value; }

        public string FeatureCaption { get => _oFeatureCaption; set => _oFeatureCaption = value; }

        public string Name { get => _oName; set => _oName = value; }

        public string sid { get => _osid; set => _osid = value; }

        public string Caption { get => _oCaption; set => _oCaption = value; }

        public string Command { get => _oCommand; set => _oCommand = value; }

        public IDbDataParameter LocationDbParameter { get => _oLocationDbParameter; set => _oLocationDbParameter = value; }

        public string Location { get => _oLocation; set => _oLocation = value; }

        public IDbDataParameter InstalledByDbParameter { get => _oInstalledByDbParameter; set => _oInstalledByDbParameter = value; }

        public string InstalledBy { get => _oInstalledBy; set => _oInstalledBy = value; }

        public string Hash { get => _oHash; set => _oHash = value; }

        public List<IDbDataParameter> Parameters { get => _oParameters; set => _oParameters = value; }

        public StringBuilder StringToHash { get => _oStringToHash; set => _oStringToHash = value; }

        public bool DoNotAdd { get => _oDoNotAdd; set => _oDoNotAdd = value; }

        public UInt16 UptimeEventType { get => _oUptimeEventType; set => _oUptimeEventType = value; }

        public DateTime LastUptimeScan { get => _oLastUptimeScan; set => _oLastUptimeScan = value; }

        public DateTime? NewLastUptimeScan { get => _oNewLastUptimeScan; set => _oNewLastUptimeScan = value; }

        public DateTime Startdate { get => _oStartdate; set => _oStartdate = value; }

        public Int64 TotalMem { get => _oTotalMem; set => _oTotalMem = value; }

        public int AmountOfProcessors { get => _oAmountOfProcessors; set => _oAmountOfProcessors = value; }

        public String Processor { get => _oProcessor; set => _oProcessor = value; }
    }
}
