/*
 * Looks up an asset's warranties at its maker's warranty site, through the client that the
 * scanner factory holds for the maker, with the proxy that SetProxy set. A site that fails is
 * reported as a ScrapingException.
 */
using System;
using System.Collections.Generic;
using System.Net;
using PrineMex.BL;
using PrineMex.Domain.Scanning;
using PrineMex.Interfaces;
using PrineMex.Utilities;
using PrineMex.WarrantyScanning.Helper;
using Ralvorix.WarrantyScanning;

namespace PrineMex.WarrantyScanning
{
    public class WarrantyScraper : IWarrantyScraper
    {
        private readonly IDateTimeService dateTimeService;

        private readonly IWarrantyScannerFactory warrantyScannerFactory;

        public WarrantyScraper(IDateTimeService dateTimeService, IWarrantyScannerFactory warrantyScannerFactory)
        {
            this.dateTimeService = dateTimeService;
            this.warrantyScannerFactory = warrantyScannerFactory;
        }

        public IWebProxy Proxy { get; private set; }

        /// <summary>
        /// Stays 100000 until SetProxy replaces it with proxyTimeout; it is handed to every scanner
        /// call in Lookup.
        /// </summary>
        public int TimeOut { get; private set; } = 100000;

        public static bool SupportedManufacturer(IScanningAsset asset)
        {
            return GetManufacturer(asset) != null;
        }

        /// <summary>
        /// Only names classed as Hp qualify; HPE names are caught by the earlier Hpe test in
        /// GetManufacturer and so never count as batch-supported.
        /// </summary>
        public static bool BatchSupportedManufacturer(IScanningAsset asset)
        {
            return GetManufacturer(asset) == WarrantyManufacturer.Hp;
        }

        /// <summary>
        /// HPE assets are excluded here too, since GetManufacturer gives them Hpe rather than Hp.
        /// </summary>
        public static bool SupportedMonitorManufacturer(IScanningAsset asset)
        {
            var manufacturer = GetManufacturer(asset);
            return manufacturer == WarrantyManufacturer.Hp || manufacturer == WarrantyManufacturer.Lenovo;
        }

        public void SetProxy(string proxyAddress, int proxyPort, int proxyTimeout, string login = null, string password = null, string domain = null)
        {
            // The timeout is stored before the empty-address check, so a call that clears the
            // proxy still changes TimeOut.
            this.TimeOut = proxyTimeout;
            if (string.IsNullOrEmpty(proxyAddress))
            {
                this.Proxy = null;
                return;
            }

            var proxy = new WebProxy(proxyAddress, proxyPort);
            // Credentials are attached only when a login is given; password and domain go in as
            // passed, null included.
            if (login != null)
            {
                proxy.Credentials = new NetworkCredential(login, password, domain);
            }

            this.Proxy = proxy;
        }

        public List<Warranty> GetWarranty(NormalWarranty assetWarranty, IScanConfig scanConfig, bool forceManufacturer = false)
        {
            // With forceManufacturer the asset's own manufacturer name is ignored and the Hpe
            // scanner is used.
            var manufacturer = forceManufacturer ? WarrantyManufacturer.Hpe : GetManufacturer(assetWarranty.ScanningAsset);
            return this.Lookup(manufacturer, assetWarranty.ScanningAsset);
        }

        public Dictionary<string, AssetWarranty> GetWarrantyHp(List<IScanningAsset> assetList, string instanceId)
        {
            // Keys compare AssetUnique case-insensitively, so two assets whose keys differ only in
            // case leave just the later one; each asset is looked up singly as Hp whatever its
            // manufacturer, and a ScrapingException from any of them ends the loop with no partial
            // result.
            var result = new Dictionary<string, AssetWarranty>(StringComparer.InvariantCultureIgnoreCase);
            foreach (var asset in assetList)
            {
                result[asset.AssetUnique] = new AssetWarranty { ScanningAsset = asset, Warranties = this.Lookup(WarrantyManufacturer.Hp, asset) };
            }

            return result;
        }

        private List<Warranty> Lookup(WarrantyManufacturer? manufacturer, IScanningAsset asset)
        {
            // A null manufacturer and a factory that has no scanner for it end the same way: a
            // ScrapingException that is neither incomplete nor to be logged, quoting the asset's
            // manufacturer text.
            var scanner = manufacturer == null ? null : this.warrantyScannerFactory.GetWarrantyScanner(manufacturer.Value);
            if (scanner == null)
            {
                throw new ScrapingException($"No warranty lookup for manufacturer '{asset.Manufacturer}'.", null, false, false);
            }

            try
            {
                return scanner.GetWarranties(asset, this.Proxy, this.TimeOut);
            }
            catch (WebException ex)
            {
                // Only WebException is wrapped, and flagged for logging; any other exception from
                // the scanner passes through unchanged.
                throw new ScrapingException(ex.Message, ex, false, true);
            }
        }

        private static WarrantyManufacturer? GetManufacturer(IScanningAsset asset)
        {
            // Tests run in order: "hewlett packard enterprise" also contains "hewlett", so the Hpe
            // test must come first; "Hewlett-Packard" and "HP Inc" give Hp, "HPE" gives Hpe,
            // "LENOVO" gives Lenovo, and anything else gives null.
            var name = (asset.Manufacturer ?? string.Empty).Trim().ToLowerInvariant();
            if (name.Contains("hewlett packard enterprise") || name == "hpe")
            {
                return WarrantyManufacturer.Hpe;
            }

            if (name.Contains("hewlett") || name == "hp" || name.StartsWith("hp "))
            {
                return WarrantyManufacturer.Hp;
            }

            if (name.Contains("lenovo"))
            {
                return WarrantyManufacturer.Lenovo;
            }

            return null;
        }

        /// <summary>
        /// A warranty lookup that failed; Incomplete when the site answered only part, LogException
        /// when the failure is worth a log entry.
        /// </summary>
        public class ScrapingException : Exception
        {
            public ScrapingException(string message, Exception innerException, bool incomplete, bool logException)
                : base(message, innerException)
            {
                this.Incomplete = incomplete;
                this.LogException = logException;
            }

            public bool Incomplete { get; }

            public bool LogException { get; }
        }
    }
}
