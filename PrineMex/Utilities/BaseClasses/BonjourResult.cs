/*
 * Turns the service names and DNS records of one device's DNS-SD answer into a BonjourResult. TXT
 * strings become a key/value map that fills maker, model, serial number and MACs, the first SRV
 * target becomes the host name, and the offered services choose the asset type. From is the only
 * code that fills the fields, so a result made with new keeps empty strings and Linux.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrineMex.Utilities.BaseClasses
{
    /// <summary>
    /// What a device's DNS-SD records tell: its type by the services it offers, its host name and
    /// the maker, model, serial number and MACs of its TXT records.
    /// </summary>
    public class BonjourResult
    {
        /// <summary>
        /// These are matched as prefixes, so a full name such as _ipp._tcp.local also counts as a
        /// print service.
        /// </summary>
        private static readonly string[] PrinterServices = { "_ipp._tcp", "_ipps._tcp", "_printer._tcp", "_pdl-datastream._tcp" };
        private AssetTypes assetType = AssetTypes.Linux;
        private string hostname = string.Empty;
        private string manufacturer = string.Empty;
        private string model = string.Empty;
        private string serialNumber = string.Empty;
        private List<string> macAddresses = new List<string>();

        /// <summary>
        /// A printer where it offers a print service, a Mac where its device info names one, else Linux.
        /// </summary>
        public AssetTypes GetAssetType() => this.assetType;

        public string GetHostname() => this.hostname;

        public string GetManufacturer() => this.manufacturer;

        public string GetModel() => this.model;

        public string GetSerialNumber() => this.serialNumber;

        public List<string> GetMacAddresses() => this.macAddresses;

        public static BonjourResult From(List<string> services, List<DnsRecord> records)
        {
            // Only strings containing '=' are kept. Keys are split at the first '=' and
            // lowercased, and for a repeated key the first string wins: MDL=Laser=X followed by
            // mdl=Y gives mdl the value Laser=X.
            var txt = records.Where(r => r.Type == DnsRecord.Txt).SelectMany(r => r.Strings)
                .Where(s => s.Contains('='))
                .GroupBy(s => s.Substring(0, s.IndexOf('=')).ToLowerInvariant())
                .ToDictionary(g => g.Key, g => g.First().Substring(g.First().IndexOf('=') + 1));
            // Tries the keys in order and takes the first non-blank value, else an empty string.
            // With usb_mfg blank and mfg set to HP, the manufacturer is HP.
            string First(params string[] keys) => keys.Select(k => txt.TryGetValue(k, out var v) ? v : null).FirstOrDefault(v => !string.IsNullOrWhiteSpace(v)) ?? string.Empty;
            // MACs are kept only with exactly five colons, so 00:11:22:33:44:55 stays and
            // 001122334455 is dropped. Duplicates are removed case-sensitively.
            var result = new BonjourResult
            {
                hostname = (records.Where(r => r.Type == DnsRecord.Srv).Select(r => r.Target).FirstOrDefault() ?? string.Empty).TrimEnd('.'),
                manufacturer = First("usb_mfg", "mfg", "manufacturer", "vendor"),
                model = First("usb_mdl", "mdl", "ty", "model", "md", "product"),
                serialNumber = First("serialnumber", "sn", "serial"),
                macAddresses = txt.Where(p => p.Key == "deviceid" || p.Key == "macaddress" || p.Key == "mac")
                    .Select(p => p.Value).Where(v => v.Count(c => c == ':') == 5).Distinct().ToList()
            };
            // The trailing dots are already trimmed, so printer.local. becomes printer here.
            if (result.hostname.EndsWith(".local", StringComparison.OrdinalIgnoreCase))
            {
                result.hostname = result.hostname.Substring(0, result.hostname.Length - ".local".Length);
            }

            // The printer test comes first, so a device that offers a print service is a Printer
            // even if its model contains mac.
            if (services.Any(s => PrinterServices.Any(p => s.StartsWith(p, StringComparison.OrdinalIgnoreCase))))
            {
                result.assetType = AssetTypes.Printer;
            }
            else if (services.Any(s => s.StartsWith("_device-info._tcp", StringComparison.OrdinalIgnoreCase)) && result.model.IndexOf("mac", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                result.assetType = AssetTypes.Mac;
            }

            return result;
        }
    }
}
