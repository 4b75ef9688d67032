using System;

namespace LS
{
    public static partial class General
    {
        /// <summary>The icon under images/ of a Windows event's type (tblNtlog.Eventtype: 1 error, 2 warning, 8 audit success, 16 audit failure, else information).</summary>
        public static string getEventIcon(object eventtype)
        {
            switch (eventtype == null || eventtype == DBNull.Value ? 0 : Convert.ToInt32(eventtype))
            {
                case 1: return "error16.png";
                case 2: return "warning16.png";
                case 8: return "auditsuccess16.png";
                case 16: return "auditfailure16.png";
                default: return "info16.png";
            }
        }

        /// <summary>Whether a report (report.aspx's det) lists the assets of an asset group: a static or a dynamic one.</summary>
        public static bool IsGroup(string det)
        {
            return string.Equals(det, "web50getassetgroups", StringComparison.OrdinalIgnoreCase) || string.Equals(det, "dynamicGroup", StringComparison.OrdinalIgnoreCase);
        }
    }
}
