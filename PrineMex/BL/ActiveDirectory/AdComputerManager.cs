/*
 * Finds or creates the tblAssets row of a non-Windows device and returns its AssetID. A MAC
 * address, when one is given, is the lookup key and the AssetUnique; otherwise the IP address is
 * used, matched only among rows without a MAC. Both the lookup and the insert are handed to
 * GetUniqueKey, and the row is created with an unknown asset type and this scan server.
 */
using System;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.Utilities.BaseClasses;
using PrineMex.IBL.ActiveDirectory;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL.ActiveDirectory
{
    public class AdComputerManager : IAdComputerManager
    {
        private readonly IScanConfig scanConfig;
        private readonly IDB db;

        public AdComputerManager(IScanConfig scanConfig, IDB db)
        {
            // Both dependencies are required, and a null one throws at construction.
            this.scanConfig = scanConfig ?? throw new ArgumentNullException(nameof(scanConfig));
            this.db = db ?? throw new ArgumentNullException(nameof(db));
        }

        public int AddNonWindowsComputer(string ipAddress, string macAddress, string netbiosName, string domain, IDbContext context)
        {
            bool byMac = !string.IsNullOrEmpty(macAddress);
            // Example: with no MAC, a device at an IP address already held by a row that has a MAC
            // is not matched to that row.
            string select = byMac ? "SELECT AssetID FROM tblAssets WHERE Mac = @mac" : "SELECT AssetID FROM tblAssets WHERE IPAddress = @ip AND (Mac IS NULL OR Mac = '')";
            // A null MAC is stored as an empty string, which matches the "Mac = ''" test of the IP
            // lookup later.
            return db.GetUniqueKey(context.Connection, select,
                "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, Domain, IPAddress, Mac, Scanserver, Firstseen, Lastseen) VALUES (@unique, @name, @type, @domain, @ip, @mac, @server, GETDATE(), GETDATE())",
                db.NewDBParameter("@unique", byMac ? macAddress : ipAddress),
                db.NewDBParameter("@name", netbiosName),
                db.NewDBParameter("@type", (int)AssetTypes.Unknown),
                db.NewDBParameter("@domain", domain),
                db.NewDBParameter("@ip", ipAddress),
                db.NewDBParameter("@mac", macAddress ?? string.Empty),
                db.NewDBParameter("@server", scanConfig.ThisServer));
        }
    }
}
