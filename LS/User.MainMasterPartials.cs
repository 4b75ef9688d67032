using System.Collections.Generic;
using System.Data;
using LS.WS.Exclude;

namespace LS
{
    public partial class User
    {
        /// <summary>The alerts of the user's menu, refreshed by the helpdesk pages.</summary>
        public JsHelpdeskCache Cache = new JsHelpdeskCache();

        /// <summary>The user's open ticket list tabs by filter id; read and changed under <see cref="TabsLock"/>.</summary>
        public Dictionary<int, DataRow> Tabs = new Dictionary<int, DataRow>();
        public readonly object TabsLock = new object();

        /// <summary><see cref="DateFormat"/> as the jQuery UI datepicker writes it: "yy" is a four-digit year, "mm" a month
        /// number, "MM" a month name.</summary>
        public string JDateFormat
        {
            get { return DateFormat.Replace("yyyy", "yy").Replace("MMMM", "@@").Replace("MM", "mm").Replace("@@", "MM"); }
        }

        /// <summary>Marks the pending login popup as shown: the session shows it once.</summary>
        public void UpdateLoginPopup()
        {
            LoginPopup = null;
        }
    }
}
