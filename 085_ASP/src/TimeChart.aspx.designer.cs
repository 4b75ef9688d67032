using System.Web;
using System.Web.Profile;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class Widgets_TimeChart
{

    /// <summary>
    /// Profile property.
    /// </summary>
    protected new DefaultProfile Profile
    {
        get
        {
            return ((DefaultProfile)(this.Context.Profile));
        }
    }

    /// <summary>
    /// ApplicationInstance property.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    /// <summary>
    /// charttype control.
    /// </summary>
    protected global::System.Web.UI.WebControls.RadioButtonList charttype;

    /// <summary>
    /// report control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList report;

    /// <summary>
    /// chkAverages control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkAverages;

    /// <summary>
    /// chkTotals control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkTotals;

    /// <summary>
    /// chkShowlegend control.
    /// </summary>
    protected global::System.Web.UI.WebControls.CheckBox chkShowlegend;

    /// <summary>
    /// drplegendposition control.
    /// </summary>
    protected global::System.Web.UI.WebControls.DropDownList drplegendposition;

    /// <summary>
    /// txtheight control.
    /// </summary>
    protected global::System.Web.UI.WebControls.TextBox txtheight;

    /// <summary>
    /// save control.
    /// </summary>
    protected global::System.Web.UI.WebControls.Button save;

    /// <summary>
    /// WidgetForm control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlForm WidgetForm;


}
