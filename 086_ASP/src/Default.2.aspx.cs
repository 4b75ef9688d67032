/*
 * On each page load, shows a licensing warning when one is due, then fills the view model's echo
 * asset groups, using an empty list unless the role check passes.
 */
using System;
using System.Collections.Generic;
using Ralvorix.FeatureToggles;

public partial class Scanning_Echo_Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (License.ShowNewLicensingWarning()) License.NewLicensingWarning();

        // Both branches assign EchoAssetGroups, so it is set to a list on every load.
        if (RoleHelper.Info("ViewEchoAssetGroups"))
        {
            ViewModel.EchoAssetGroups = BL.LsAgentGroup.GetLsagentGroups();
        }
        else ViewModel.EchoAssetGroups = new List<LS.Models.LsAgent.LsAgentGroup>();
    }
}
