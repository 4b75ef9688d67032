/*
 * Iframe widget code-behind that runs a technician role check and sets a default title. It then
 * lets a shared loader fill the URL, height, title, URL list and daily-URL flag by reference, and
 * localizes the save button.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using LS;

public partial class Widgets_Site : LS.BaseControl
{
    protected global::System.Web.UI.WebControls.Button save;
    protected global::System.Web.UI.HtmlControls.HtmlForm WidgetForm;
    public  string url = "";
    public  int height = 300;
    public string Title;
    /// <summary>
    /// Seven slots are allocated up front, and because it is passed by ref the loader may fill them
    /// or swap in a different array.
    /// </summary>
    public string[] URLs = new string[7];
    public  bool    dailyURL;
    public string UrlUsed = "";

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)(this.Context.ApplicationInstance);
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Technician);
        // This is the value the loader receives, and it stays only if the loader leaves Title
        // alone.
        Title = "iFrame";
        LS.Widgets.Iframe.Load(ref WidgetForm, ref url, ref height, ref Title, ref URLs, ref dailyURL, ref UrlUsed);
        save.Text = LS.Tr.Do("Save Settings");
    }
}
