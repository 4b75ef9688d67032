/*
 * Report widget code-behind that localizes the save button text and runs the current user's agent
 * check. It then passes its form, its three input controls and every public result field by
 * reference to one shared loader, which can assign any of them.
 */
using System;
using System.Data;
using LS;

public partial class Widgets_HelpdeskReport : LS.BaseControl
{
    public int count;
    public System.Data.DataTable dschanges;
    /// <summary>
    /// Starts as an empty string rather than null, so it still holds a string if the loader never
    /// sets it.
    /// </summary>
    public string errormessage = "";
    public	bool    hasassetid;
    public	bool    hasthestate;
    public	string  height;
    public	System.Data.DataTable  result;
    public	string  title;
    public	int     top;
    protected global::System.Web.UI.WebControls.DropDownList report;
    protected global::System.Web.UI.WebControls.TextBox txtheight;
    protected global::System.Web.UI.WebControls.TextBox txtTop;
    protected global::System.Web.UI.WebControls.Button save;
    protected global::System.Web.UI.HtmlControls.HtmlForm WidgetForm;

    protected void Page_Load(object sender, EventArgs e)
    {
        save.Text = LS.Tr.Do("Save Settings");
        LS.User.Current().CheckAgentRedirect();
        // The controls go in by ref as well, so the loader can replace the references and not only
        // change their contents.
        LS.Widgets.HelpdeskReport.Load(sender, e, ref WidgetForm, ref count, ref dschanges, ref errormessage, ref hasassetid, ref hasthestate, ref height, ref result, ref title, ref report, ref txtheight, ref txtTop, ref top);
    }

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
}
