/*
 * Checks the current user against the SoftwareApproval permission on every load, then passes the
 * load event's sender and arguments unchanged to CF.AuthorActions.Load; the class keeps no state
 * of its own.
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
using ADNS;
using LS;
using CF = LS.CF;
using LS.Controllers;
using Newtonsoft.Json;
using LS.Controllers.Responses;
using LS.DAL;

public partial class software_Authorization_AuthorActions : LS.NoViewStatePage
{
    protected void Page_Load(object sender, EventArgs e) {
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.SoftwareApproval);

        CF.AuthorActions.Load(sender,e);
    }
}
