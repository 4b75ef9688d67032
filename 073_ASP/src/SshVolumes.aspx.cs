/*
 * Loads the disk partitions of one asset by running web50hwlinuxDiskpartition with its AssetID,
 * but only when the request's passed flag equals 1; otherwise the public table stays empty.
 */
using System;
using System.Data;
using System.Web.Profile;
using LS;

public partial class Asset_Summary_SshVolumes : NoViewStatePage
{
  public DataTable DsSSHvolumes = new DataTable();

  protected DefaultProfile Profile { get { return (DefaultProfile)Context.Profile; } }
  protected ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)(Context.ApplicationInstance); } }

  protected void Page_Load(object sender, EventArgs e)
  {
    LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.View);

    int assetID = int.Parse(Request["AssetID"]);
    int type = int.Parse(Request["type"]);
    // Any passed value other than 1 counts as not scanned, while a missing or non-numeric value
    // makes int.Parse throw.
    var passed = int.Parse(Request["passed"]) == 1; //Asset has passed scan

    if (passed)
    {
      DsSSHvolumes = LS.DB.ExecuteObject("web50hwlinuxDiskpartition", true, LS.DB.NewDBParameter("@AssetID", assetID));
    }
  } //EndPage_Load 
}
