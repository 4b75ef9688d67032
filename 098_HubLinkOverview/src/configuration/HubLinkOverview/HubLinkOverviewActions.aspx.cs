/*
 * Answers a hub link overview request with JSON. It first checks that the current user holds the
 * hub management permission. It then passes the current HTTP context and the postback flag to a
 * HubLinkOverviewActions handler built over a repository-backed controller. Whatever that handler
 * returns is written as JSON in place of any buffered page output. Any exception instead yields a
 * JSON object with the error flag set and the exception's message, and only exceptions other than
 * CustomException are logged to file.
 */
using System;
using System.Web;
using LS;
using LS.CF;
using LS.Controllers;
using LS.Controllers.HubLinkOverview;
using LS.DAL.HubLink;
using LS.Enums;
using LS.Exceptions;
using LS.WS.Exclude;

namespace configuration.HubLinkOverview
{
    public partial class Configuration_HubLinkOverview_HubLinkOverviewActions : NoViewStatePage
    {
        public License License = (License)CacheController.GetFromCache(CacheItem.License);

        protected void Page_Load(object sender, EventArgs e)
        {
            var httpCurrentPage = (System.Web.UI.Page)HttpContext.Current.Handler;
            JsReturnObject retObj = null;
            try
            {
                LS.User.Current().CheckRoleRedirect(Permission.MANAGE_HUB);
                var pg = new HubLinkOverviewActions(new HubLinkController(new HubLinkRepository()));
                retObj = pg.Load(HttpContext.Current, httpCurrentPage.IsPostBack);
            }
            catch (Exception ex)
            {
                if (retObj == null)
                {
                    retObj = new JsReturnObject();
                }

                // Reports the inner exception when there is one, so a wrapped error shows its
                // cause rather than the wrapper.
                var excp = ex.InnerException ?? ex;
                if (excp.GetType() != typeof(CustomException))
                    ErrorLogging.LogToFile(excp);
                retObj.Error = true;
                retObj.Emsg = excp.Message;
            }

            if (retObj != null)
            {
                // Clearing first leaves only the JSON text in the response body.
                httpCurrentPage.Response.Clear();
                httpCurrentPage.Response.Write(retObj.GetJson());
            }
        }
    }
}
