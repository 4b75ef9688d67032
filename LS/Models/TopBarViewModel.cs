/*
 * Builds the top bar's model in one static call. It first records whether a cloud configuration
 * exists. Linking is offered only when none exists and a scanning server is available. When the
 * license grants access to its features, the license fields stay null and the bar shows no
 * warning. Otherwise the call sets a warning icon, a link to the configuration pages and texts
 * chosen by the license status.
 */
using LS.Controllers;
using LS.DAL;

namespace LS.Models
{
    /// <summary>What the top bar (MainMaster/TopBar.aspx) shows: the license message and the state of the cloud link.</summary>
    public class TopBarViewModel
    {
        public string LicenseText { get; set; }
        public string Icon { get; set; }
        public string LicenseMessage { get; set; }
        public string LicenseActionText { get; set; }
        public string LicenseActionLink { get; set; }
        public string LicenseButtonText { get; set; }
        public string LicenseButtonLink { get; set; }
        public bool HasCloudConfig { get; set; }
        public bool ReadyToCloudSync { get; set; }

        public static TopBarViewModel GetViewModel()
        {
            var model = new TopBarViewModel { HasCloudConfig = new CloudConfigurationController(new CloudConfigurationRepository()).GetHasCloudConfiguration() };
            // linking needs a scan server to sync through
            model.ReadyToCloudSync = !model.HasCloudConfig && General.ScanServerAvailable();
            License license = License.Current();
            if (license.HasAccessToFeatures()) return model;
            model.Icon = "warning.png";
            // The action link is the same for every license status.
            model.LicenseActionLink = General.PathPrefix() + "Configuration/";
            switch (license.Status)
            {
                // NoKey is the only status that also sets the button text.
                case LicenseStatus.NoKey:
                    model.LicenseText = "No license key";
                    model.LicenseActionText = "Add key";
                    model.LicenseMessage = "This installation has no license key. Add one to use the features of your license.";
                    model.LicenseButtonText = "Add your license key";
                    break;
                case LicenseStatus.Expired:
                    model.LicenseText = "License expired";
                    model.LicenseActionText = "Renew";
                    model.LicenseMessage = "Your license has expired. Renew it to keep using its features.";
                    break;
                // Every status other than NoKey and Expired is shown as an invalid key.
                default:
                    model.LicenseText = "Invalid license key";
                    model.LicenseActionText = "Replace";
                    model.LicenseMessage = "The license key of this installation is not valid. Replace it with a valid key.";
                    break;
            }
            return model;
        }
    }
}
