/*
 * Loads a gauge widget. Page_Load first runs the agent check, then passes the form, the hidden
 * fields and the public value fields by reference to LS.Widgets.Gauges.Load so it can assign them.
 * Last, it sets the translated label of the save button.
 */
using System;
using System.Web;
using LS;
using System.Collections;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Web.Profile;

public class Widget_Gauge : LS.BaseControl, System.Web.SessionState.IReadOnlySessionState, System.Web.SessionState.IRequiresSessionState
{
    
    /// <summary>
    /// Public and passed by ref to Gauges.Load, so the values it assigns can be read from outside
    /// the class after Page_Load.
    /// </summary>
    public double angle;
    public double angleChartTwo;
    public int assigned;
    public int intime;
    public double overtime;
    public double unassigned;
    public ArrayList allGauges;
    protected System.Web.UI.WebControls.HiddenField hfShowGauges;
    protected System.Web.UI.WebControls.HiddenField widgetId;
    protected System.Web.UI.WebControls.Button save;
    protected System.Web.UI.HtmlControls.HtmlForm WidgetForm;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The agent check runs before any gauge data is loaded.
        LS.User.Current().CheckAgentRedirect();
        LS.Widgets.Gauges.Load(sender, e, ref WidgetForm, ref angle, ref angleChartTwo, ref assigned, ref intime,
                          ref overtime, ref unassigned, ref allGauges, ref hfShowGauges, ref widgetId);

        save.Text = Tr.Do("Save Settings");
    }

    protected System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}
