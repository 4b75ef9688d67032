/*
 * Tests that the recognition manager copies device recognition data for a MAC address onto a
 * scanned asset and its stored rows. Device seeds one asset, a custom row with a locked model, and
 * a recognition row for the MAC. Each test then calls ReplaceFieldsFromRecognition and reads the
 * stored columns back with Value. One test checks that an empty field is filled, that the locked
 * model is kept and that the change is logged with AiRecognition as its source; the other checks
 * the Linux OS fields.
 */
using System;
using System.Data;
using Microsoft.Extensions.DependencyInjection;
using PrineMex;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain.Enums;
using PrineMex.Domain.Scanning;
using PrineMex.Recognition;
using PrineMex.Utilities.BaseClasses;
using Xunit;

namespace Tests.Service
{
    public class RecognitionTests
    {
        private const string Mac = "00:11:22:33:44:55";

        /// <summary>
        /// Reads a single scalar on its own connection, which is disposed once the value is read.
        /// </summary>
        private static object Value(string sql)
        {
            using (IDbConnection connection = DB.Instance.NewDbConnection())
            {
                return DB.Instance.ExecuteScalar(connection, sql);
            }
        }

        /// <summary>
        /// A stored asset (id 1) of the type, with a custom row whose model is locked, and what recognition knows of its MAC.
        /// </summary>
        private static ScanningAsset Device(AssetTypes type, string osName)
        {
            // This must be the first asset inserted so that it gets AssetID 1, which the queries
            // in this class use.
            DB.Instance.ExecuteNonQuery("INSERT INTO tblAssets (AssetUnique, AssetName, Assettype) VALUES ('dev1', 'dev1', @type)", DB.Instance.NewDBParameter("@type", (int)type));
            // Modellock 1 protects the model "Mine"; Manufacturer is left empty, so recognition
            // has a field to fill.
            DB.Instance.ExecuteNonQuery("INSERT INTO tblAssetCustom (AssetID, Model, Modellock) VALUES (1, 'Mine', 1)");
            // The recognition row for the MAC: brand Acme, model "Theirs" (which the lock must
            // keep out), the given OS name, and version 22.04.
            DB.Instance.ExecuteNonQuery("INSERT INTO tblDeviceRecognition (MacAddress, Type, Brand, Model, OsName, OsVersion) VALUES (@mac, @type, 'Acme', 'Theirs', @os, '22.04')",
                DB.Instance.NewDBParameter("@mac", Mac), DB.Instance.NewDBParameter("@type", (int)type), DB.Instance.NewDBParameter("@os", osName));
            // The scanned asset carries only its unique name, type and MAC address; recognition
            // fills in the rest.
            var device = new ScanningAsset { AssetUnique = "dev1", AssetType = type };
            device.MacAddresses.AddLast(Mac);
            return device;
        }

        /// <summary>
        /// Recognition fills the empty manufacturer of the scanned and the stored asset, logged as its change, and keeps the locked model.
        /// </summary>
        [Fact]
        public void RecognitionFillsAnEmptyFieldAndKeepsALockedOne()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                ServiceDatabase.Start(provider);
                ScanningAsset device = Device(AssetTypes.Network, null);

                var changes = provider.GetRequiredService<IScannedAssetRecognitionManager>().ReplaceFieldsFromRecognition(device);

                Assert.Equal("Acme", device.Manufacturer);
                Assert.Equal("Acme", Value("SELECT Manufacturer FROM tblAssetCustom WHERE AssetID = 1"));
                Assert.Equal("Mine", Value("SELECT Model FROM tblAssetCustom WHERE AssetID = 1"));
                // A locked field gets no entry in the returned changes.
                Assert.False(changes.ContainsKey(AssetField.Model));
                Assert.Equal(AssetChangeSource.AiRecognition, changes[AssetField.Manufacturer]);
                Assert.Equal((int)AssetChangeSource.AiRecognition, Convert.ToInt32(Value("SELECT Source FROM tblAssetChangeLog WHERE AssetID = 1 AND ColumnName = 'Manufacturer'")));
            }
        }

        /// <summary>
        /// A recognized Linux OS on a Linux asset names its release in the asset's OS name and Linux row.
        /// </summary>
        [Fact]
        public void RecognizedLinuxFillsTheOsNameAndTheLinuxRow()
        {
            using (ServiceProvider provider = ServiceRegistration.Build(ServiceRegistration.Create()))
            {
                ServiceDatabase.Start(provider);
                ScanningAsset device = Device(AssetTypes.Linux, "Ubuntu");

                provider.GetRequiredService<IScannedAssetRecognitionManager>().ReplaceFieldsFromRecognition(device);

                Assert.Equal("Ubuntu", Value("SELECT OScode FROM tblAssets WHERE AssetID = 1"));
                // The release joins the recognized OS name and version with a space: "Ubuntu" and
                // "22.04" become "Ubuntu 22.04".
                Assert.Equal("Ubuntu 22.04", Value("SELECT OsRelease FROM tblLinuxSystem WHERE AssetID = 1"));
            }
        }
    }
}
