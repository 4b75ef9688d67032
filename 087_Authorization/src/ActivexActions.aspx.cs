/*
 * Checks the current user against the SoftwareApproval permission on every load, then passes the
 * page's load event sender and arguments unchanged to CF.ActiveX_ActivexActions.Load.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Xml.Serialization;
using LS;
using CF = LS.CF;
using Newtonsoft.Json;
using LS.Controllers.Responses;
using LS.Controllers;
using LS.DAL;

public partial class software_ActiveX_ActivexActions : LS.NoViewStatePage
{
    /// <summary>
    /// The guid, remark and Form1 controls are declared here but never read in this class.
    /// </summary>
    protected System.Web.UI.WebControls.TextBox guid;
    protected System.Web.UI.WebControls.TextBox remark;
    protected System.Web.UI.HtmlControls.HtmlForm Form1;

    protected void Page_Load(object sender, EventArgs e) {
        // The role check runs first, before any of the delegated load work starts.
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.SoftwareApproval);

        CF.ActiveX_ActivexActions.Load(sender,e);
    }
}
