/*
 * Adds the lookup of allowed sites by NetBIOS domain.
 */
using System.Collections.Generic;

namespace PrineMex.BL
{
    public partial interface IScanConfig
    {
        List<string> GetAllowedSites(string netbiosDomain);
    }
}
