using System.Web;
using System.Web.UI;

namespace LS.CustomControls
{
    /// <summary>
    /// A password box posted under <see cref="RealName"/>; <see cref="FakeName"/> names the visible box and
    /// Enter in it clicks the button <see cref="Trigger"/>.
    /// </summary>
    public class LsPasswordControl : Control
    {
        public string RealName { get; set; }
        public string FakeName { get; set; }
        public string Trigger { get; set; }

        protected override void Render(HtmlTextWriter writer)
        {
            string trigger = Trigger == null ? null : NamingContainer.FindControl(Trigger)?.UniqueID;
            writer.Write("<input type=\"password\" id=\"" + HttpUtility.HtmlAttributeEncode(RealName) + "\" name=\"" + HttpUtility.HtmlAttributeEncode(RealName)
                + "\" placeholder=\"" + HttpUtility.HtmlAttributeEncode(Tr.Do("Password")) + "\" autocomplete=\"off\" style=\"width: 100%;\""
                + (trigger == null ? "" : " onkeydown=\"if (event.keyCode == 13) { document.getElementsByName('" + HttpUtility.JavaScriptStringEncode(trigger) + "')[0].click(); return false; }\"")
                + " />");
        }
    }
}
