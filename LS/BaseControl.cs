using System;
using System.Xml.Linq;

namespace LS
{
    /// <summary>
    /// The base of the dashboard's widgets: pages that the dashboard loads into its boxes, each for one widget of a tab
    /// (<c>tsysWebTabControls</c>, asked for with <c>?TabControlID=</c>). A widget's settings are its state, an XML
    /// element kept with the widget; its edit panel posts them back to <see cref="FormAction"/>.
    /// </summary>
    public class BaseControl : NoViewStatePage, System.Web.SessionState.IRequiresSessionState
    {
        public XElement State;

        /// <summary>The widget of the tab that this page shows.</summary>
        public int TabControlID
        {
            get
            {
                int id;
                int.TryParse(Request["TabControlID"], out id);
                return id;
            }
        }

        /// <summary>Where the widget's edit panel posts its settings: this page for this widget.</summary>
        public string FormAction
        {
            get { return Request.Path + "?TabControlID=" + TabControlID; }
        }

        /// <summary>True where the request posts the widget's settings.</summary>
        public bool IsSaveState()
        {
            return Request.HttpMethod == "POST";
        }

        /// <summary>Reads the widget's saved settings into <see cref="State"/>; null where it has none.</summary>
        public void LoadState()
        {
            string state = DB.ExecuteScalar("SELECT State FROM tsysWebTabControls WHERE TabControlID = @id", DB.NewDBParameter("@id", TabControlID)) as string;
            State = string.IsNullOrEmpty(state) ? null : XElement.Parse(state);
        }

        /// <summary>Keeps <see cref="State"/> as the widget's settings.</summary>
        public void SaveState()
        {
            DB.ExecuteNonQuery("UPDATE tsysWebTabControls SET State = @state WHERE TabControlID = @id",
                DB.NewDBParameter("@state", State == null ? null : State.ToString(SaveOptions.DisableFormatting)), DB.NewDBParameter("@id", TabControlID));
        }

        /// <summary>A script that loads the widget into its box again every <paramref name="seconds"/> seconds while the dashboard shows it.</summary>
        public string AutoRefresh(int seconds)
        {
            string id = TabControlID.ToString();
            return "<script type=\"text/javascript\">if (window.WidgetIntervals) { clearInterval(window.WidgetIntervals['" + id + "']);"
                + " window.WidgetIntervals['" + id + "'] = setInterval(function () { $.get('" + HttpUtilityJs(Request.Path) + "', { TabControlID: '" + id
                + "', _: $.now() }, function (data) { $('#drbox" + id + "').html(data); }); }, " + seconds * 1000 + "); }</script>";
        }

        private static string HttpUtilityJs(string value)
        {
            return System.Web.HttpUtility.JavaScriptStringEncode(value ?? "");
        }
    }
}
