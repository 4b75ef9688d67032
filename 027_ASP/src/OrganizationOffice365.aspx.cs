/*
 * Copies the master page's organization into the public Organization field during load, but only
 * when the request carries a non-empty tenantid and the cached license grants ODMT; otherwise
 * Page_Load leaves it unassigned.
 */
using System;
using System.Web;
using System.Web.UI;
using LS;
using LS.Controllers;
using LS.Enums;
using LS.Models.Office365;

public partial class Software_OrganizationOffice365 : System.Web.UI.Page
{
    void Page_Load(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(Request["tenantid"]))
        {
            var license = CacheController.GetFromCache<License>(CacheItem.License);

            // Check office 365 feature
            if (license.HasAccessToFeatures(FeatureType.ODMT))
            {
                // The master page must be a Software_Software, or this cast throws.
                Organization = ((Software_Software)Master).Organization;
            }
        }
    }

    public Office365Organization Organization;
}
