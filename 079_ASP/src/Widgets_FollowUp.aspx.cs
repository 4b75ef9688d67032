/*
 * Shows the follow-up widget. After the agent check, FollowUp.Load receives the form, title,
 * options, tickets, height and report fields by reference, and then the save button is labelled.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LS;
using LS.Widgets;

public class Widgets_FollowUp : BaseControl
{
    protected Button save;
    protected HtmlForm WidgetForm;
    public DataTable tickets;
    public string options;
    public int height;
    protected void Page_Load(object sender, EventArgs e)
    {
		LS.User.Current().CheckAgentRedirect();
        FollowUp.Load(sender, e, ref WidgetForm, ref title, ref options, ref tickets, ref height, ref report);
        save.Text = Tr.Do("Save Settings");
    }
    /// <summary>
    /// Field initializers run before Page_Load, so these defaults reach Load and remain unless Load
    /// overwrites them.
    /// </summary>
    public string title = "Follow ups";
    public int report = 1;  
}
