/*
 * Sets up an iframe widget from the DashboardTabs row named by the ref query value: its url, title
 * and height. When the tab has daily URLs switched on and holds exactly seven comma-separated
 * entries, today's entry is used instead. On postbacks the posted SiteURL text can replace it.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LS;
using LS.Web;

public partial class Widgets_iframe : Widgets_Site
{
    protected new void Page_Load(object sender, EventArgs e)
    {
        // ref goes through int parsing, so a missing or non-numeric value becomes "0" and
        // TabControlID always holds an integer's text.
        TabControlID = Request.QueryString["ref"];
        int tabId;
        int.TryParse(TabControlID, out tabId);
        TabControlID = tabId.ToString();
        var db = new LsSqLite();
        var tabControls = db.GetDataTable("select * from DashboardTabs where TabID = " + tabId);
        url = tabControls.Rows[0]["url"].ToString();

        // widget url's behaviour should follow same behaviour other common link locations (when redirecting)
        if (url.StartsWith(@"|scripts|")) url = LS.General.MapPathWithReplace(url);
        // The text box value gets the same |scripts| path mapping as the stored url.
        if (SiteURL.Text.StartsWith(@"|scripts|")) SiteURL.Text = LS.General.MapPathWithReplace(SiteURL.Text);

        dailyURL = Convert.ToBoolean(tabControls.Rows[0]["dailyURL"]);
        title = tabControls.Rows[0]["tabtitle"].ToString();

        weekdaysOnly = Convert.ToBoolean(tabControls.Rows[0]["weekdaysOnly"]);
        // weekdaysOnly only counts when daily URLs are on.
        if (!dailyURL)
        {
            weekdaysOnly = false;
        }

        URLs = tabControls.Rows[0]["dailyURLs"].ToString().Split(',');
        // Daily mode needs exactly seven entries. Any other count falls back to the single stored
        // url.
        if (URLs.Length == 7 && dailyURL == true)
        {
            if (weekdaysOnly)
            {
                if (!IsPostBack)
                {
                    // DayOfWeek counts Sunday as 0, so the list runs Monday to Sunday: Wednesday
                    // (3) picks URLs[2], and Sunday picks URLs[6].
                    UrlUsed = DateTime.Today.DayOfWeek - 1 >= 0 ? URLs[Convert.ToInt32(DateTime.Today.DayOfWeek) - 1] : URLs[6];
                    SiteURL.Text = UrlUsed;
                    this.url = UrlUsed;
                }
                else
                {
                    // On postback the posted text box value becomes the frame url.
                    this.url = SiteURL.Text;
                    UrlUsed = URLs[0];
                }
            }
            else
            {
                // Here today's entry is worked out on every request, while the frame url still
                // follows the posted text on postbacks.
                UrlUsed = DateTime.Today.DayOfWeek - 1 >= 0 ? URLs[Convert.ToInt32(DateTime.Today.DayOfWeek) - 1] : URLs[6];
                if (!IsPostBack)
                {
                    SiteURL.Text = UrlUsed;
                    this.url = UrlUsed;
                }
                else
                {
                    this.url = SiteURL.Text;
                }
            }

        }
        else
        {
            // Without daily URLs, UrlUsed is the stored url.
            UrlUsed = url;
        }

        height = Convert.ToInt32(tabControls.Rows[0]["height"]);
    }
}
