/*
 * Builds the scanning-queue page: it adds a noindex robots meta tag to the outer master page's
 * metatags control, requires run-scan permission, then has CF.ScanningQueue.Load fill the public
 * fields by reference.
 */
using System;
using System.Data;
using System.Web;
using LS;
using CF = LS.CF;
using Permission = LS.Enums.Permission;


public class Scanning_ScanningQueue_Default : NoViewStatePage
{

    public DataTable Ipscanp;
    public int Ipscanproc;
    public string Scanserver;
    public DataRow Serverinfo;
    public DataTable Servers;
    public DataTable Windowsscanning;
    public int Windowsscanproc;
    public string license;

    protected void Page_Load(System.Object sender, EventArgs e)
    {

        var metaRobots = new System.Web.UI.HtmlControls.HtmlMeta();
        metaRobots.Name = "robots";
        metaRobots.Content = "noindex,follow";

        //add meta to head
        var masterPage = Master.Master;
        // The tag goes into the master of this page's master, so the page depends on that outer
        // master holding a control with the ID metatags.
        var head = masterPage.FindControl("metatags");
        head.Controls.Add(metaRobots);

        LS.User.Current().CheckRoleRedirect(Permission.RunScan);
        CF.ScanningQueue.Load(ref Ipscanp, ref Ipscanproc, ref Scanserver, ref Serverinfo, ref Servers, ref Windowsscanning, ref Windowsscanproc, ref license);
    }
}
