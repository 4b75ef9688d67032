/*
 * Handles scanning-queue actions for users with run-scan permission, handing loading to
 * CF.ScanningQueueActions and, for a clearQueue action, clearing the named server's queue of the
 * given type.
 */
using System;
using System.Web;
using LS;
using CF = LS.CF;
using Permission = LS.Enums.Permission;

public class Scanning_ScanningQueue_ScanningQueueActions : NoViewStatePage
{

    protected void Page_Load(System.Object sender, EventArgs e)
    {
        // Without a signed-in user the response is emptied and ended, so the request gets no
        // content.
        if (LS.User.Current() == null)
        {
            Response.Clear();
            Response.End();
            return;
        }

        LS.User.Current().CheckRoleRedirect(Permission.RunScan);
        CF.ScanningQueueActions.Load(sender, e);

        if (Request["action"] != null && Request["action"].Equals("clearQueue"))
        {
            var serverName = Request["serverName"];
            // The type parameter must be an integer string, since int.Parse throws on anything
            // else.
            var type = int.Parse(Request["type"]);
            const string errorText = "";

            CF.ScanningQueueActions.ClearQueue(serverName, type, errorText);
        }
    }
}
