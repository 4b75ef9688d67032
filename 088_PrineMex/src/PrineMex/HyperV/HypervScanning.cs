/*
 * Inventories the guest machines of one virtualization host over WMI and saves them against that
 * host's record. ScanHyperV connects to the host's virtualization namespace and builds a list of
 * guests, then adds memory and MAC addresses from two further queries. It hands the list to
 * UpdateAsset, which matches each guest to an existing asset or creates one and merges the guest
 * and guest-network tables. UpdateAsset then marks the guests as found and active and rewrites
 * their discovery timestamps. The scan start time is read from the database clock first and
 * carried through, so the recorded duration covers the whole run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Management;
using JetBrains.Annotations;
using PrineMex.Database;
using PrineMex.Interfaces;
using Ralvorix.EF.Toolkit;
using Ralvorix.Scanning.Extensions;
using PrineMex.BL;
using PrineMex.DL;
using PrineMex.Domain;
using PrineMex.Domain.Enums;
using PrineMex.Domain.HyperV;
using PrineMex.Domain.Scanning;
using PrineMex.IBL;
using PrineMex.IDL;
using PrineMex.Logging;
using PrineMex.Utilities;
using PrineMex.Utilities.ELinq;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.Data;
using Microsoft.Extensions.DependencyInjection;

namespace PrineMex.HyperV
{
	[CLSCompliant(isCompliant: false)]
	public class HypervScanning : IHypervScanning
	{
		/// <summary>
		/// Supplies the MAC blacklist filter, the asset type exclusions, this server's identity and
		/// its make-active settings.
		/// </summary>
		private readonly IScanConfig _conf;

		private readonly IDB _db;

		private readonly IAssetManager _assetManager;

		private readonly IAssetCustomManager _assetCustomManager;

		private readonly IAssetMacAddressManager _assetMacAddressManager;

		/// <summary>
		/// Each guest lookup, and the final scan-date update, opens its own context on the caller's
		/// connection instead of sharing one.
		/// </summary>
		private readonly IDbContextFactory _dbContextFactory;

		private readonly IDateTimeService _dateTimeService;

		private readonly IIndirectScanRepository _indirectScanRepository;

		/// <summary>
		/// Resolved once through the static container when the type is first used, not through the
		/// provider given to the constructor, so every instance shares it.
		/// </summary>
		private static readonly ILastScanRepository LAST_SCAN_REPOSITORY = DiContainer.GetInstance<ILastScanRepository>();

		public HypervScanning([NotNull] IServiceProvider serviceProvider)
		{
			if (serviceProvider == null)
			{
				throw new ArgumentNullException(nameof(serviceProvider));
			}
			
			// GetRequiredService throws if a service is not registered, so a missing registration
			// stops construction instead of failing later during a scan.
			_conf = serviceProvider.GetRequiredService<IScanConfig>();
			_db = serviceProvider.GetRequiredService<IDB>();
			_assetManager = serviceProvider.GetRequiredService<IAssetManager>();
			_assetCustomManager = serviceProvider.GetRequiredService<IAssetCustomManager>();
			_assetMacAddressManager = serviceProvider.GetRequiredService<IAssetMacAddressManager>();
			_dbContextFactory = serviceProvider.GetRequiredService<IDbContextFactory>();
			_dateTimeService = serviceProvider.GetRequiredService<IDateTimeService>();
			_indirectScanRepository = serviceProvider.GetRequiredService<IIndirectScanRepository>();
		}

		/// <summary>
		/// Returns true once the WMI connection succeeds, even if a later step throws; it returns
		/// false when the asset may not be scanned or the connection fails.
		/// </summary>
		public bool ScanHyperV(ScanningAsset myScanningAsset, IDbConnection dbConnection)
		{
			if (!myScanningAsset.OkToScan("HYPERV"))
			{
				return false;
			}

			var gotValidConnection = false;
			Logger.LogSection(LogSection.HYPERV, LogLevel.MINIMAL, myScanningAsset, "HyperV scan started");
			
			// Taken from the database clock before any WMI work, so UpdateDetailScanDates measures
			// the whole scan, including network time.
			var startScanTime = new DateTime?(this._dateTimeService.GetDatabaseDateTime());
			try
			{
				// For a scan destination of "srv01" this builds \\srv01\root\virtualization, and
				// hosts at or above the 2008 server version get \v2 added.
				string namespacePath = "\\\\" + myScanningAsset.ScanDestination + "\\root\\virtualization";
				if (myScanningAsset.WindowsVersion >= WindowsVersions.MicrosoftWindowsServer2008)
				{
					namespacePath += "\\v2";
				}
				Logger.LogSection(LogSection.HYPERV, LogLevel.MINIMAL, myScanningAsset, "Namespace: " + namespacePath);
				using (var scope = new ManagementScopeDisposer(namespacePath, myScanningAsset.WmiInfo.Options))
				{
					if (scope.Error)
					{
						// An invalid namespace or class means virtualization is not installed on
						// the host; any other code is logged as a general connection error.
						string msg = ((scope.ErrorCode == ManagementStatus.InvalidNamespace) || (scope.ErrorCode == ManagementStatus.InvalidClass)) ? $"Can't connect to {namespacePath}: Asset does not have Hyper-V enabled" : $"Can't connect to {namespacePath}: Error connecting to WMI namespace";
						Logger.LogSection(LogSection.HYPERV, LogLevel.MINIMAL, msg);
					}
					else
					{
						scope.Scope.Connect();
						gotValidConnection = true;
						// Order matters: memory and MAC lookups fill in the objects that GetVms
						// returned, and UpdateAsset needs the MACs to match guests to assets.
						var vmInfos = GetVms(myScanningAsset, scope.Scope);
						GetGuestVmMemoryInfo(myScanningAsset, vmInfos, scope.Scope);
						GetMacAddresses(myScanningAsset, vmInfos, scope.Scope);
						UpdateAsset(myScanningAsset, dbConnection, vmInfos, startScanTime);
					}
				}
			}
			catch (ManagementException ex)
			{
				if ((ex.ErrorCode == ManagementStatus.InvalidNamespace) || (ex.ErrorCode == ManagementStatus.InvalidClass))
				{
					Logger.LogSection(LogSection.HYPERV, LogLevel.MINIMAL, "Asset does not have Hyper-V enabled");
				}
				else
				{
					Logger.LogSection(LogSection.HYPERV, LogLevel.MINIMAL, myScanningAsset, ex);
				}
				// Releases the WMI error object carried by the exception once it has been logged.
				ex.ErrorInformation?.Dispose();
			}
			catch (Exception ex)
			{
				Logger.DBG(myScanningAsset, ex);
			}

			Logger.LogSection(LogSection.HYPERV, LogLevel.MINIMAL, myScanningAsset, "HyperV scan done");
			return gotValidConnection;
		}

		/// <summary>
		/// Each helper catches its own errors and returns what it collected so far, so a failed
		/// query gives an empty or partial list instead of ending the scan.
		/// </summary>
		private static List<HyperVVmInfo> GetVms(IScanningAsset myScanningAsset, ManagementScope scope)
		{
			var vmsInfoList = new List<HyperVVmInfo>();

			using var mor = new ManagementObjectDisposer();
			try
			{
				// Only computer-system rows whose element name differs from their name are read;
				// element name becomes the display name, and name is the identifier that the
				// settings queries match against.
				foreach (var managementObject in mor.Get("SELECT elementname,enabledstate,healthstate,name FROM Msvm_ComputerSystem where elementname <> name", scope, ManagementObjectDisposer.DefaultEnumerationSettings))
				{
					var vmInfo = new HyperVVmInfo
					{
						Name = managementObject["elementname"].ToString(),
						SystemName = managementObject["name"].ToString(),
						Healthstate = Convert.ToInt32(managementObject["healthstate"]),
						Enabledstate = Convert.ToInt32(managementObject["enabledstate"])
					};

					Logger.LogSection(LogSection.HYPERV, LogLevel.MINIMAL, myScanningAsset, "Found VM: " + vmInfo.Name);
					vmsInfoList.Add(vmInfo);
				}
			}
			catch (ManagementException ex)
			{
				if ((ex.ErrorCode != ManagementStatus.InvalidNamespace) && (ex.ErrorCode != ManagementStatus.InvalidClass))
				{
					Logger.DBG(myScanningAsset, ex);
					ex.ErrorInformation?.Dispose();
				}
				else
				{
					Logger.LogSection(LogSection.HYPERV, LogLevel.MINIMAL, myScanningAsset, ex);
				}

			}
			catch (Exception ex)
			{
				Logger.DBG(myScanningAsset, ex);
			}

			return vmsInfoList;
		}

		/// <summary>
		/// A settings row is given to every guest whose SystemName appears anywhere in its
		/// InstanceID, and a guest with several adapters collects all their addresses in query
		/// order.
		/// </summary>
		private static void GetMacAddresses(IScanningAsset myScanningAsset, IReadOnlyCollection<HyperVVmInfo> vmsInfoList, ManagementScope scope)
		{
			using var mor = new ManagementObjectDisposer();
			try
			{
				foreach (var mo in mor.Get("SELECT Address, InstanceID FROM Msvm_SyntheticEthernetPortSettingData", scope , ManagementObjectDisposer.DefaultEnumerationSettings))
				{
					foreach (var hyperVvmInfo in vmsInfoList.Where(vmInfo => mo["InstanceID"].ToString().Contains(vmInfo.SystemName)))
					{
						// The address is formatted twice, once for the list and once for the log,
						// and both calls give the same result.
						hyperVvmInfo.MacAddresses.Add(DesignMacAdress(mo["Address"].ToString()));
						Logger.LogSection(LogSection.HYPERV, LogLevel.MINIMAL, myScanningAsset, hyperVvmInfo.Name + " has MAC address " + DesignMacAdress(mo["Address"].ToString()));
					}
				}
			}
			catch (ManagementException ex)
			{
				if ((ex.ErrorCode != ManagementStatus.InvalidNamespace) && (ex.ErrorCode != ManagementStatus.InvalidClass))
				{
					Logger.DBG(myScanningAsset, ex);
					ex.ErrorInformation?.Dispose();
				}
				else
				{
					Logger.LogSection(LogSection.HYPERV, LogLevel.MINIMAL, myScanningAsset, ex);
				}

			}
			catch (Exception ex)
			{
				Logger.DBG(myScanningAsset, ex);
			}
		}

		/// <summary>
		/// Plain assignment is used, so when several memory rows match one guest the last row
		/// returned wins; a guest with no match keeps a null TotalMemory.
		/// </summary>
		private static void GetGuestVmMemoryInfo(IScanningAsset myScanningAsset, IReadOnlyCollection<HyperVVmInfo> vmsInfoList, ManagementScope scope)
		{
			using var mor = new ManagementObjectDisposer();
			try
			{
				foreach (var mo in mor.Get("SELECT VirtualQuantity, InstanceID FROM Msvm_MemorySettingData", scope, ManagementObjectDisposer.DefaultEnumerationSettings))
				{
					foreach (var hyperVvmInfo in vmsInfoList.Where(vmInfo => mo["InstanceID"].ToString().Contains(vmInfo.SystemName)))
					{
						hyperVvmInfo.TotalMemory = mo["VirtualQuantity"].ToString();
						Logger.LogSection(LogSection.HYPERV, LogLevel.MINIMAL, myScanningAsset, hyperVvmInfo.Name + " has " + hyperVvmInfo.TotalMemory + " memory");
					}
				}
			}
			catch (ManagementException ex)
			{
				if ((ex.ErrorCode != ManagementStatus.InvalidNamespace) && (ex.ErrorCode != ManagementStatus.InvalidClass))
				{
					Logger.DBG(myScanningAsset, ex);
				}
				else
				{
					Logger.LogSection(LogSection.HYPERV, LogLevel.MINIMAL, myScanningAsset, ex);
				}
				ex.ErrorInformation?.Dispose();
			}
			catch (Exception ex)
			{
				Logger.DBG(myScanningAsset, ex);
			}
		}

		/// <summary>
		/// Compares the stored guest rows for this host with the new scan, writes the differences,
		/// and then does the same for each guest's MAC rows. The guest table must be written before
		/// the network step, because that step looks up each guest's stored key by host and
		/// InstanceID.
		/// </summary>
		public void UpdateAsset(ScanningAsset hostScanningAsset, IDbConnection dbConnection, List<HyperVVmInfo> hypervGuestVmsInfo, DateTime? startCurrentHyperScan)
		{
			using var original = new DataTable();
			using var adapter = _db.NewDbDataAdapter();
			using var selectCommand = adapter.SelectCommand = _db.NewDbCommand("select * from tblHyperVGuest where AssetID = @assetid", dbConnection);
			_db.AddParameterWithValue(adapter.SelectCommand, "@assetid", hostScanningAsset.AssetIdNumeric);
			adapter.Fill(original);
			// The new rows never set lastchanged, so the cloned schema must accept null there.
			original.Columns["lastchanged"].AllowDBNull = true;
			using var newScan = original.Clone();

			//build new scan datatable
			List<int> updatedAssetIds = [hostScanningAsset.AssetIdNumeric];
			foreach (var vm in hypervGuestVmsInfo)
			{
				// May create a new asset as a side effect; it returns null when the
				// virtual-machine type is excluded in the configuration.
				var vmAsset = GetHyperVGuestAsset(hostScanningAsset, vm, dbConnection);
				var row = newScan.NewRow();
				row["AssetID"] = hostScanningAsset.AssetIdNumeric;
				row["Name"] = vm.Name;
				row["Enabledstate"] = vm.Enabledstate;
				row["Healthstate"] = vm.Healthstate;
				// A guest whose memory query found nothing is stored as a database null instead of
				// an empty string.
				row["Memory"] = (object)vm.TotalMemory ?? DBNull.Value;
				row["instanceID"] = vm.SystemName;
				if (vmAsset != null)
				{
					row["GuestAssetId"] = vmAsset.Id;
					// The list starts with the host's own id, and duplicates are skipped so each
					// asset gets one last-scan record.
					if (!updatedAssetIds.Contains(vmAsset.Id))
					{
						updatedAssetIds.Add(vmAsset.Id);
					}
				}
				newScan.Rows.Add(row);
			}

			Logger.LogSection(LogSection.HYPERV, LogLevel.MINIMAL, hostScanningAsset, $"{original.Rows.Count} existing Vms, {newScan.Rows.Count} scanned");
			var compareDataSet = new CompareDataSetsModel
			{
				Section = "HYPERV", RstOriginal = original, RstNewScan = newScan, Table = "tblHyperVGuest", MyScanningAsset = hostScanningAsset, SqlCon = dbConnection, KeyColumns = ["AssetID", "Name", "GuestAssetId"]
			};
			SoftwareMerger.CompareDatasets(compareDataSet);
			DataTableUpdater.UpdateTable(adapter, "WMItblHyperVGuest", original, dbConnection, false, null);

			//mark as actively found & make active
			using (var dbContext = new DatabaseContext(dbConnection))
			{
				foreach (DataRow row in newScan.Rows)
				{
					// Rows without a matched asset hold DBNull here, which turns into an empty
					// string and is skipped.
					if (!string.IsNullOrEmpty(row["GuestAssetId"].ToString()))
					{
						_indirectScanRepository.AddOrUpdateAndSave((int)row["GuestAssetId"], ScannedBy.Indirect, dbContext);
						// The first non-null setting wins: MAKEACTIVE if set, otherwise
						// MAKEACTIVEINDIRECT, and if neither is available the guest is made
						// active.
						if (_conf.TsysAsServersCache?.ThisServer?.MAKEACTIVE ?? _conf.TsysAsServersCache?.ThisServer?.MAKEACTIVEINDIRECT ?? true)
						{
							Logger.LogSection(LogSection.HYPERV, LogLevel.MINIMAL, "Setting asset as active through indirect scan.");
							_assetCustomManager.SetAssetCustomState((int)row["GuestAssetId"], AssetCustomStateEnum.Active, dbContext);
						}
					}
				}
			}

			//scan network datatables
			foreach (var vm in hypervGuestVmsInfo)
			{
				using var original2 = new DataTable();
				using var adapter2 = _db.NewDbDataAdapter();
				using var selectCommand2 = adapter2.SelectCommand = _db.NewDbCommand("select * from tblHyperVGuestNetwork where hypervguestid = @id", dbConnection);
				// Reads back the key that the guest merge above just stored, matching on host
				// asset and the guest's InstanceID.
				var newVmId = Utils.FixDbNullInt(_db.ExecuteScalar(dbConnection, "select hypervguestid from tblhypervguest where assetid = @assetid and InstanceID = @id", _db.NewDBParameter("@assetid", hostScanningAsset.AssetIdNumeric), _db.NewDBParameter("@id", vm.SystemName)));
				_db.AddParameterWithValue(adapter2.SelectCommand, "@id", newVmId);
				adapter2.Fill(original2);
				original2.Columns["lastchanged"].AllowDBNull = true;
				using var newScan2 = original2.Clone();

				foreach (var mac in vm.MacAddresses)
				{
					var row = newScan2.NewRow();
					row["HyperVGuestID"] = newVmId;
					row["MacAddress"] = mac;
					newScan2.Rows.Add(row);
				}

				// Each guest's MAC rows are merged one guest at a time, so rows belonging to
				// guests that were not scanned are never loaded or changed here.
				SoftwareMerger.MergeSection("HYPERV", original2, newScan2, "tblHyperVGuestNetwork", hostScanningAsset, dbConnection);
				DataTableUpdater.UpdateTable(adapter2, "WMItblHyperVGuestNetwork", original2, dbConnection, false, null);
			}

			//update last scan
			using var dbContext2 = _dbContextFactory.Create(dbConnection);
			UpdateDetailScanDates(updatedAssetIds, dbContext2, startCurrentHyperScan);
		}

		/// <summary>
		/// Chooses the identity for the guest and returns the matching asset. The unique id is the
		/// first MAC, or the SystemName when there is no MAC or the first one is blacklisted. An
		/// existing asset found by MAC or by unique id is updated; otherwise a new virtual-machine
		/// asset is added.
		/// </summary>
		private Asset GetHyperVGuestAsset(IScanningAsset hostScanningAsset, HyperVVmInfo hypervGuestVmInfo, IDbConnection dbConnection)
		{
			using var dbContext = _dbContextFactory.Create(dbConnection);
			var nic = (hypervGuestVmInfo.MacAddresses != null) && (hypervGuestVmInfo.MacAddresses.Count > 0) ? hypervGuestVmInfo.MacAddresses[0] : string.Empty;
			string vmAssetUniqueId = string.Empty;
			if (hypervGuestVmInfo.MacAddresses.IsNullOrEmpty() || ((hypervGuestVmInfo.MacAddresses[0] != null) && _conf.MacAddressBlackListFilter.IsMatch(hypervGuestVmInfo.MacAddresses[0])))
			{
				vmAssetUniqueId = hypervGuestVmInfo.SystemName;
			}
			else if ((hypervGuestVmInfo.MacAddresses != null) && (hypervGuestVmInfo.MacAddresses.Count > 0) && (hypervGuestVmInfo.MacAddresses[0] != null))
			{
				vmAssetUniqueId = hypervGuestVmInfo.MacAddresses[0];
			}
			var hostAsset = _assetManager.GetAsset(hostScanningAsset.AssetIdNumeric, dbContext);
			// A host asset that cannot be found places the guest at location 0.
			var hypervGuestAssetLocation = hostAsset?.LocationID ?? 0;

			decimal? hypervGuestAssetMemory = null;
			// Memory text that does not parse as a decimal leaves the asset's memory null.
			if (!string.IsNullOrEmpty(hypervGuestVmInfo.TotalMemory) && decimal.TryParse(hypervGuestVmInfo.TotalMemory, out decimal totalMemory))
			{
				hypervGuestAssetMemory = totalMemory;
			}
			
			if (hypervGuestVmInfo.MacAddresses != null)
			{
				var asset = GetExistingAssetWithMac(hypervGuestVmInfo, nic, vmAssetUniqueId, hypervGuestAssetLocation, hypervGuestAssetMemory, dbContext);
				// Runs whether or not a match was found, so every reported MAC is stamped as seen
				// by an indirect scan.
				_assetMacAddressManager.MarkLastSeenByScanType(hypervGuestVmInfo.MacAddresses, ScannedBy.Indirect, lastChanged: true, dbContext);
				if (asset != null)
				{
					return asset;
				}
			}
			// When the exclusion lookup returns data for 92, no new asset is created and the guest
			// row is saved without a GuestAssetId.
			if (_conf.TsysAssetTypeExclude.GetData(92) != null)
			{
				return null;
			}

			var sot = new Asset
			{
				AssetName = hypervGuestVmInfo.Name,
				Firstseen = hostScanningAsset.LoggedOn,
				Mac = nic,
				AssetUnique = vmAssetUniqueId,
				LocationID = hypervGuestAssetLocation,
				Memory = hypervGuestAssetMemory,
				Assettype = AssetTypes.VIRTUALMACHINE,
				Scanserver = _conf.ThisServer,
				ScannedBy = ScannedBy.Indirect
			};
			return _assetManager.AddAndSaveHyperV(dbContext, sot, "Microsoft Corporation", "Virtual Machine");
		}

		/// <summary>
		/// The first MAC that is not blacklisted and belongs to a known asset decides the match. A
		/// missing MAC record for it is created before the update. When there are no MACs or the
		/// list is blacklisted, the lookup falls back to the SystemName that GetHyperVGuestAsset
		/// uses as the unique id in that case.
		/// </summary>
		private Asset GetExistingAssetWithMac(HyperVVmInfo hypervGuestVmInfo, string nic, string vmAssetUniqueId, int hypervGuestAssetLocation, decimal? hypervGuestAssetMemory, IDbContext dbContext)
		{
			foreach (var mac in hypervGuestVmInfo.MacAddresses)
			{
				if (!_conf.MacAddressBlackListFilter.IsMatch(mac))
				{
					var asset = _assetManager.GetAssetByMacAddress(mac, dbContext);
					if (asset != null)
					{
						var macAddressList = _assetMacAddressManager.GetAllAssetIdsByMacAddress(mac, dbContext);
						if (macAddressList.Count <= 0)
						{
							var macAddress = new AssetMacAddress
							{
								AssetID = asset.Id,
								LastChanged = _dateTimeService.GetDatabaseDateTime(),
								Mac = mac
							};
							_assetMacAddressManager.CreateMacAddress(macAddress, ScannedBy.Indirect, dbContext);
						}
						return UpdateExistingAsset(hypervGuestVmInfo, asset, nic, vmAssetUniqueId, hypervGuestAssetLocation, hypervGuestAssetMemory, dbContext);
					}
				}
			}

			if (hypervGuestVmInfo.MacAddresses.IsNullOrEmpty() || _conf.MacAddressBlackListFilter.IsMatch(hypervGuestVmInfo.MacAddresses))
			{
				var asset = _assetManager.GetAssetByAssetUnique(hypervGuestVmInfo.SystemName, dbContext);
				if (asset != null)
				{
					return UpdateExistingAsset(hypervGuestVmInfo, asset, nic, vmAssetUniqueId, hypervGuestAssetLocation, hypervGuestAssetMemory, dbContext);
				}
			}

			return null;
		}

		private Asset UpdateExistingAsset(HyperVVmInfo hypervGuestVmInfo, Asset foundAsset, string nic, string vmAssetUniqueId, int hypervGuestAssetLocation, decimal? hypervGuestAssetMemory, IDbContext dbContext)
		{
			// Only assets already typed as virtual machines have their name, MAC, unique id and
			// location replaced; other asset types keep them and only take memory, scan server,
			// custom data and the scan flag.
			if (foundAsset.Assettype == AssetTypes.VIRTUALMACHINE)
			{
				if (!(foundAsset.AssetNameLock ?? false))
				{
					foundAsset.AssetName = hypervGuestVmInfo.Name;
				}
				foundAsset.Mac = nic;
				foundAsset.AssetUnique = vmAssetUniqueId;
				foundAsset.LocationID = hypervGuestAssetLocation;
			}
			foundAsset.Memory = hypervGuestAssetMemory;
			foundAsset.Scanserver = _conf.ThisServer;
			UpdateScannedAssetMacAddress(foundAsset, nic);
			var firstAssetCustom = foundAsset.AssetCustom?.FirstOrDefault();
			if (firstAssetCustom == null)
			{
				var assetIds = _assetMacAddressManager.GetAllAssetIdsByMacAddress(nic, dbContext);
				// With no custom record, the record of the first asset sharing this MAC is reused;
				// if no asset has the MAC, a new active record with the virtual-machine model is
				// created.
				firstAssetCustom = ((assetIds.Count == 0)
					? new AssetCustom
					{
						Manufacturer = "Microsoft Corporation",
						Model = "Virtual Machine",
						State = AssetCustomState.Active
					}
					: _assetCustomManager.GetAssetCustomByAssetId(assetIds[0], dbContext));
				foundAsset.AssetCustom =
				[
					firstAssetCustom
				];
			}
			UpdateVmAssetCustom(firstAssetCustom);
			// ORs in the indirect flag and keeps any other scan types already recorded.
			foundAsset.ScannedBy |= ScannedBy.Indirect;
			_assetManager.UpdateAndSave(foundAsset, dbContext);
			return foundAsset;
        }

		/// <summary>
		/// Leaves locked manufacturer and model values alone. It reactivates an inactive record
		/// only when MAKEACTIVE is true for this server, and it stamps Lastchanged with the
		/// database time whenever it changes a field.
		/// </summary>
		private void UpdateVmAssetCustom(AssetCustom assetCustom)
		{
			if (assetCustom == null)
			{
				return;
			}
			var thisServer = _conf.TsysAsServersCache.ThisServer;
			var databaseDateTime = _dateTimeService.GetDatabaseDateTime();
			if ((thisServer?.MAKEACTIVE ?? false) && (assetCustom.State == AssetCustomState.InActive))
				{
					assetCustom.State = AssetCustomState.Active;
					assetCustom.Lastchanged = databaseDateTime;
				}
			if (!(assetCustom.ManufacturerLock ?? false))
			{
				assetCustom.Manufacturer = "Microsoft Corporation";
				assetCustom.Lastchanged = databaseDateTime;
			}
			if (assetCustom.ModelLock ?? false)
			{
				return;
			}
			assetCustom.Model = "Virtual Machine";
			assetCustom.Lastchanged = databaseDateTime;
		}

		/// <summary>
		/// Refreshes LastChanged on an existing record with the same asset and MAC; otherwise it
		/// adds one marked as found by an indirect scan. An empty or whitespace MAC does nothing.
		/// </summary>
		private void UpdateScannedAssetMacAddress(Asset sot, string nic)
		{
			if (string.IsNullOrWhiteSpace(nic))
			{
				return;
			}
			var macAddress = new AssetMacAddress
			{
				AssetID = sot.Id,
				LastChanged = _dateTimeService.GetDatabaseDateTime(),
				Mac = nic,
				FoundByLastScanTypeBitmask = ScannedBy.Indirect
			};
			bool foundMac = false;
			foreach (var assetMacAddress in sot.AssetMacAddresses)
			{
				if ((assetMacAddress != null) && (macAddress.AssetID == assetMacAddress.AssetID) && (macAddress.Mac == assetMacAddress.Mac))
				{
					foundMac = true;
					assetMacAddress.LastChanged = _dateTimeService.GetDatabaseDateTime();
				}
			}
			if (!foundMac)
			{
				sot.AssetMacAddresses.Add(macAddress);
			}
		}

		/// <summary>
		/// Splits a 12-character address into colon-separated pairs, for example "AABBCCDDEEFF"
		/// becomes "AA:BB:CC:DD:EE:FF". Input shorter than 12 characters makes AsSpan throw, and
		/// the method then returns the fixed error text instead of an address.
		/// </summary>
		private static string DesignMacAdress(string macAddress)
		{
			var designedMac = string.Empty;
			try
			{
				var sb = new System.Text.StringBuilder();
				for (int i = 0; i <= 10; i += 2)
				{
					sb.Append($"{macAddress.Substring(i, 2)}:");
				}
				designedMac = sb.ToString().TrimEnd(':');
			}
			catch (Exception ex)
			{
				designedMac = "Error retrieving value";
				Logger.Info(ex, "Error during design mac address");
			}
			return designedMac;
		}

		private void UpdateDetailScanDates(List<int> updatedAssetIds, IDbContext dbContext, DateTime? startCurrentHyperScan)
		{
			// Nothing is written without a start time or when the asset list is empty.
			if (!startCurrentHyperScan.HasValue || updatedAssetIds.Count <= 0)
			{
				return;
			}
			var asDetailsCompletedDateTime = _dateTimeService.GetDatabaseDateTime();
			// The duration is in seconds, so a scan started at 10:00:00 and completed at 10:00:45
			// stores 45.
			decimal hyperVDiscoveryDuration = Convert.ToDecimal(asDetailsCompletedDateTime.Subtract(startCurrentHyperScan.Value).TotalSeconds);

			foreach (var updatedAssetId in updatedAssetIds)
			{
				// Any earlier record with this code is removed before the new one is added, so
				// each asset keeps one current Hyper-V discovery record.
				var lastScan = LAST_SCAN_REPOSITORY.GetLastScanByAssetIdAndCode(updatedAssetId, WaitTimeType.Discovery_HyperV_InProgress, dbContext);
				if (lastScan != null)
				{
					LAST_SCAN_REPOSITORY.RemoveAndSave(lastScan, dbContext);
				}
				lastScan = new LastScan
				{
					AssetID = updatedAssetId,
					CFGcode = (int)WaitTimeType.Discovery_HyperV_InProgress,
					Lasttime = asDetailsCompletedDateTime,
					Scantime = hyperVDiscoveryDuration
				};
				LAST_SCAN_REPOSITORY.AddAndSave(lastScan, dbContext);
			}
		}
	}
}
