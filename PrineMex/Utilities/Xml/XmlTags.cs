namespace PrineMex.Utilities.Xml
{
    /// <summary>
    /// The header elements of a scan document (children of its RALVORIX element), each holding
    /// its value in its first attribute.
    /// </summary>
    public static class XmlTags
    {
        public const string ASSETUNIQUE = "ASSETUNIQUE";
        public const string ASSETNAME = "ASSETNAME";
        public const string DOMAIN = "DOMAIN";
        public const string USERDOMAIN = "USERDOMAIN";
        public const string USER = "USER";
        public const string LOGGEDONUSERSID = "LOGGEDONUSERSID";
        public const string USERUPN = "USERUPN";
        public const string IP = "IP";
        /// <summary>
        /// The check for an empty scan file reads it as /RALVORIX/OScode.
        /// </summary>
        public const string OSCODE = "OScode";
        public const string SPLEVEL = "SPLEVEL";
        public const string DESCRIPTION = "DESCRIPTION";
        public const string PARTOFDOMAIN = "PARTOFDOMAIN";
        public const string TIMEZONEBIAS = "TIMEZONEBIAS";
        public const string OSVERSION = "OSVERSION";
        public const string OSBUILDNUMBER = "OSBUILDNUMBER";
        public const string MAC = "MAC";
        public const string MODEL = "MODEL";
        public const string MANUFACTURER = "MANUFACTURER";
        public const string SERIALNUMBER = "SERIALNUMBER";
        public const string ISAZUREADJOINED = "ISAZUREADJOINED";
        public const string INSTALLED_ONDEVICE_TYPE = "INSTALLED_ONDEVICE_TYPE";
        public const string LSAGENT_VERSION = "LSAGENT_VERSION";
        public const string DEVICETYPE = "DEVICETYPE";
        public const string LSPUSH_VERSION = "LSPUSH_VERSION";
        public const string XMLTIMESTAMP = "XMLTIMESTAMP";
        public const string UPTIME = "UPTIME";
        public const string UPTIMEDISCOVERYARP = "UPTIMEDISCOVERYARP";
    }
}
