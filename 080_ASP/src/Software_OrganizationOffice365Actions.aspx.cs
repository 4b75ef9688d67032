/*
 * Handles Microsoft 365 organization action requests and always answers with JSON rather than page
 * markup. After the login permission check, it wires the actions object to a controller and
 * repository, lets it handle the current request, and writes its result object. Any failure turns
 * into an object with Error set and a message.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Data.SqlClient;
using System.Xml.Serialization;
using LS.WS.Exclude;
using LS.WS.Database;
using LS;
using Enums = LS.Enums;
using Exceptions = LS.Exceptions;
using LS.CF;
using LS.Controllers.Office365;
using LS.DAL;

public class Software_OrganizationOffice365Actions : LS.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.Profile.DefaultProfile Profile {
        get {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }

    protected ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        var pageObject = (System.Web.UI.Page) HttpContext.Current.Handler;
        JsReturnObject jsReturn = null;
        try
        {
            LS.User.Current().CheckRoleRedirect(Enums.Permission.PermissionLogin);

            var organizationOffice365Actions = new OrganizationOffice365Actions(new Office365OrganizationController(new Office365Repository()));
            var jsonReturn = organizationOffice365Actions.Load(HttpContext.Current, pageObject.IsPostBack);
            jsReturn = jsonReturn;
        }
        catch (Exception exception)
        {
            if (jsReturn == null)
                jsReturn = new JsReturnObject();

            // Prefers the inner exception so a wrapped failure reports the underlying message.
            var innerException = exception.InnerException ?? exception;
            // Exact type comparison: subclasses of CustomException are still logged.
            if (innerException.GetType() != typeof(Exceptions.CustomException))
                ErrorLogging.LogToFile(innerException);

            jsReturn.Error = true;
            jsReturn.Emsg = innerException.Message;
        }
        // Stays null only if Load returned null; then the page renders normally.
        if (jsReturn != null)
        {

            // Clearing drops any buffered output so the body holds only the JSON.
            pageObject.Response.Clear();
            pageObject.Response.Write(jsReturn.GetJson());
        }
    }
}
