/*
 * Keeps the session alive by storing the current time under "Heartbeat". If the request carries a
 * non-empty "aqb" value, it also refreshes that id in both stores, then writes "success".
 */
using System;
using System.Web;
using System.Web.SessionState;
using LS;
using Ralvorix.FeatureToggles;
using Ralvorix;

public class SessionHeartbeat : IHttpHandler, IRequiresSessionState
{
    public void ProcessRequest(HttpContext context)
    {
        context.Session["Heartbeat"] = DateTime.Now;

        var w = HttpContext.Current.Request["aqb"];
        if (!string.IsNullOrEmpty(w)) {
            LS.User.Current().AqbIdStore.KeepAqbAlive(w);
            ActiveQueryBuilder.Web.Server.QueryBuilderStore.Get(w);
        }

        context.Response.Write("success");

    }

    /// <summary>
    /// Returning false means the handler instance is not reused across requests.
    /// </summary>
    public bool IsReusable
    {
        get { return false; }
    }
}
