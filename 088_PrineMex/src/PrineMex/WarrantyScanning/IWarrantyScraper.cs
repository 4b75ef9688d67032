/*
 * Looks up warranties through a configurable proxy. One call handles a single asset with scan
 * settings, and another takes an asset list with an instance id and returns results keyed by
 * string.
 */
using System.Collections.Generic;
using PrineMex.BL;
using PrineMex.Domain.Scanning;
using Ralvorix.WarrantyScanning;
using PrineMex.WarrantyScanning.Helper;

namespace PrineMex.WarrantyScanning
{
    public interface IWarrantyScraper : IHasProxySettings
    {
        /// <summary>
        /// login, password and domain default to null, so a proxy can be set without credentials.
        /// </summary>
        void SetProxy(string proxyAddress, int proxyPort, int proxyTimeout, string login = null, string password = null, string domain = null);
        /// <summary>
        /// forceManufacturer defaults to false when omitted.
        /// </summary>
        List<Warranty> GetWarranty(NormalWarranty assetWarranty, IScanConfig scanConfig, bool forceManufacturer = false);
        Dictionary<string, AssetWarranty> GetWarrantyHp(List<IScanningAsset> assetList, string instanceId);
    }
}
