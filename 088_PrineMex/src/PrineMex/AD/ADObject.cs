/*
 * Models one directory entry (group, computer or user) and mirrors it into the inventory database.
 * The constructor reads the entry's attributes, OU, memberships and managed objects into in-memory
 * lists. WriteToDb then stores the object row, the type-specific subtype row, extra properties
 * and, for computers, recovery keys, in that order, because each later step needs the object id
 * from the first. WriteRelationsToDb then resolves the stored distinguished names into database
 * ids through FindRelatives, across domains with stored credentials. It diffs those ids against
 * static caches shared by all instances, which are touched only while holding
 * DatabaseRelationsCacheLocker.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.DirectoryServices;
using System.Linq;
using System.Text;
using PrineMex.Helper;
using PrineMex.BL.ActiveDirectory;
using PrineMex.BL.DatabaseCache;
using PrineMex.DL;
using PrineMex.DL.Infrastructure;
using PrineMex.DL.Repositories.ActiveDirectory;
using PrineMex.DL.Toolkit;
using PrineMex.Domain;
using PrineMex.Domain.ActiveDirectory;
using PrineMex.IBL.ActiveDirectory;
using PrineMex.IBL.DatabaseCache;
using PrineMex.Logging;
using PrineMex.Utilities;
using PrineMex.Utilities.Credentials;
using PrineMex.Utilities.Strings;
using PrineMex.Utilities.Unopinionated;

// ReSharper disable once CheckNamespace
namespace PrineMex.AD
{
    /// <summary>
    /// Subclasses supply the attributes to read (PropertiesToLoad), the attribute-to-column map
    /// (SubtypeDict) and the table those columns live in (SubtypeTableName).
    /// </summary>
    [System.CLSCompliant(false)]
    public abstract class ADObject
    {
        /// <summary>
        /// Raw attribute values keyed case-insensitively, so "SAMAccountName" and "sAMAccountName"
        /// hit the same entry; also holds the synthetic "domain" and "OU" keys added by the
        /// constructor.
        /// </summary>
        protected readonly Dictionary<string, object> AdValues;
        /// <summary>
        /// Distinguished names of the groups this object is a member of, taken from memberOf;
        /// resolved to ids and stored as parent relations in WriteRelationsToDb.
        /// </summary>
        protected readonly List<string> Parents;
        /// <summary>
        /// Distinguished names of this object's members, taken from member; these become child
        /// relations.
        /// </summary>
        protected readonly List<string> Children;
        /// <summary>
        /// Distinguished names of objects that name this object as their manager, from
        /// managedObjects and directReports combined.
        /// </summary>
        protected readonly List<string> Managed;
        private string _manager;
        private readonly string _domain;
        /// <summary>
        /// -1 means no database row is known yet; set from WriteObject, FindObjectId or
        /// EnsureObjectId.
        /// </summary>
        private int _objectId;

        protected abstract List<AdField> SubtypeDict { get; }

        public abstract string SubtypeTableName { get; }

        protected abstract HashSet<string> PropertiesToLoad { get; }

        /// <summary>
        /// Extra properties diffed against the stored ones by TypeId in SaveAdProperties.
        /// </summary>
        internal List<AdProperty> AdProperties = new List<AdProperty>();
        protected readonly AdPropertyManager _adPropertyManager = new AdPropertyManager(new AdPropertyRepository(new DbContextFactory()), new DbContextFactory());
        /// <summary>
        /// Recovery keys saved only for AdComputer; SaveBitlockerRecoveryKeys replaces the stored
        /// set with this list.
        /// </summary>
        protected readonly List<BitLockerRecoveryKey> _bitLockerRecoveryKeys = new List<BitLockerRecoveryKey>();
        protected readonly BitLockerRecoveryKeyRepository _bitLockerRecoveryKeyRepository = new BitLockerRecoveryKeyRepository(new DbContextFactory());

        /// <summary>
        /// PropertiesToLoad is read through a virtual call before any subclass constructor body
        /// runs, so an override must not depend on state that body sets.
        /// </summary>
        protected ADObject(DirectoryEntry directoryEntry, string domain)
        {
            AdValues = new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);
            LoadProperties(directoryEntry);
            _domain = domain;
            AdValues["domain"] = domain;
            // The OU comes from the parent entry's distinguishedName; if the parent can't be read
            // or has none, it is cut from this entry's own distinguishedName below.
            string ou;
            try
            {
                var parentProperties = directoryEntry.Parent.Properties;
                ou = parentProperties.Contains("distinguishedName") ? parentProperties["distinguishedName"].Value.ToString() : String.Empty;
            }
            catch
            {
                ou = String.Empty;
            }
            try
            {
                if (string.IsNullOrWhiteSpace(ou))
                {
                    //we can use the distinguishedName from this entry then
                    if (AdValues.ContainsKey("distinguishedName"))
                    {
                        var objName = AdValues["distinguishedName"].ToString();
                        int namePartIndex = objName.IndexOf(',');
                        // Drops the first RDN: "CN=X,OU=Y,DC=Z" has its first comma at index 3, so
                        // the OU becomes "OU=Y,DC=Z". A name with no comma, or ending in one,
                        // leaves the OU empty.
                        if (namePartIndex > 0 && namePartIndex + 1 < objName.Length)
                        {
                            //skip first part (name of object), take the ou from the other parts
                            ou = objName.Substring(namePartIndex + 1);
                        }
                    }
                }
            }
            catch
            {
                ou = String.Empty;
            }
            AdValues["OU"] = ou;
            // ObjectToEnumerable makes single-valued and multi-valued attributes both come out as
            // a sequence; absent attributes give empty lists, never null.
            Parents = directoryEntry.Properties.Contains("memberOf") ? directoryEntry.Properties["memberOf"].Value.ObjectToEnumerable<string>().ToList() : new List<string>();
            Children = directoryEntry.Properties.Contains("member") ? directoryEntry.Properties["member"].Value.ObjectToEnumerable<string>().ToList() : new List<string>();
            var managed = new List<string>();
            if (directoryEntry.Properties.Contains("managedObjects"))
                managed.AddRange(directoryEntry.Properties["managedObjects"].Value.ObjectToEnumerable<string>());
            if (directoryEntry.Properties.Contains("directReports"))
                managed.AddRange(directoryEntry.Properties["directReports"].Value.ObjectToEnumerable<string>());
            Managed = managed;

            // Marks the object as not yet stored; WriteToDb or FindObjectId replaces this.
            ObjectId = -1;
        }

        /// <summary>
        /// AD attribute name to tblADObjects column name; WriteObject copies each key onto the
        /// object row, writing null when the value is absent.
        /// </summary>
        protected static readonly Dictionary<string, string> ObjectAdToDbTranslation = new Dictionary<string, string>
        {
            {"sAMAccountName", "sAMAccountName"}, {"domain", "domain"}
        };

        protected string Manager
        {
            get { return _manager; }
            set { _manager = value; }
        }

        #region Relation caching

        protected static readonly object DatabaseRelationsCacheLocker = new object();
        /// <summary>
        /// Object ids whose relations and manager link have been loaded from the database into the
        /// caches below; stops a second load for the same id.
        /// </summary>
        protected static readonly List<int> DatabaseRelationsCached = new List<int>();
        /// <summary>
        /// Child/parent id pairs known to be stored in the database.
        /// </summary>
        protected static readonly RelationCache<int> DatabaseChildParentCache = new RelationCache<int>();
        /// <summary>
        /// Managed object id to manager object id, mirroring the ManagerADObjectId columns.
        /// </summary>
        protected static readonly Dictionary<int, int> DatabaseManagedManagerCache = new Dictionary<int, int>();

        #endregion

        public string DistinguishedName
        {
            get
            {
                if (!AdValues.ContainsKey("distinguishedName"))
                    return string.Empty;
                return AdValues["distinguishedName"].ToString();
            }
        }

        public string SAMAccountName
        {
            get
            {
                if (!AdValues.ContainsKey("sAMAccountName"))
                    return string.Empty;
                return AdValues["sAMAccountName"].ToString();
            }
        }

        /// <summary>
        /// An entry without an "enabled" value counts as enabled.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                if (!AdValues.ContainsKey("enabled"))
                    return true;
                return (bool)AdValues["enabled"];
            }
        }

        public string Domain
        {
            get { return _domain; }
        }

        public int ObjectId
        {
            get { return _objectId; }
            private set { _objectId = value; }
        }
        /// <summary>
        /// Returns null for unknown classes and for accounts whose name starts with IWAM_ or IUSR_.
        /// Group is tested before computer and computer before user, because a computer's
        /// objectClass list also contains "user".
        /// </summary>
        public static ADObject CreateAdObject(DirectoryEntry objDe, string domain, ITsysASServersCachedRow serverSettings, Dictionary<string, object> extraParameters = null)
        {
            var types = objDe.Properties["objectClass"].Value.ObjectToEnumerable<string>().ToList();
            if (types.Contains("group", StringComparer.InvariantCultureIgnoreCase))
                return new AdGroup(objDe, domain);
            if (types.Contains("computer", StringComparer.InvariantCultureIgnoreCase))
                return new AdComputer(objDe, domain, string.Empty);
            if (types.Contains("user", StringComparer.InvariantCultureIgnoreCase))
            {
                var adUser = new AdUser(objDe, domain, serverSettings, extraParameters);
                if (adUser.SAMAccountName.StartsWith("IWAM_", StringComparison.InvariantCultureIgnoreCase) ||
                    adUser.SAMAccountName.StartsWith("IUSR_", StringComparison.InvariantCultureIgnoreCase))
                {
                    Logger.LogSection(LogSection.ScanADSystem, LogLevel.Trace, "Skipped, Accountname starts with 'IWAM' or 'IUSR'");
                    return null;
                }
                return adUser;
            }

            return null;
        }

        public static ADObject CreateAdComputer(DirectoryEntry objDe, string domain, string assetId)
        {
            return new AdComputer(objDe, domain, assetId);
        }

        /// <summary>
        /// Only attributes that are present are copied, so a missing attribute never becomes a key
        /// in AdValues. A read error whose message contains the listed code is logged at trace
        /// level and skipped; any other error escapes the constructor.
        /// </summary>
        private void LoadProperties(DirectoryEntry directoryEntry)
        {
            foreach (var propertyName in PropertiesToLoad)
            {
                try
                {
                    if (directoryEntry.Properties.Contains(propertyName))
                        AdValues[propertyName] = directoryEntry.Properties[propertyName].Value;
                }
                catch (Exception ex)
                {
                    if (ex.Message.Contains("0x8000500c"))
                        Logger.LogSection(LogSection.CoreLib, LogLevel.Trace, ex, "Could not retrieve value for " + propertyName + " on object " + directoryEntry.Name);//log as silent failure
                    else
                        throw;
                }
            }
        }
        /// <summary>
        /// Builds the escaped binary SID of this object's primary group and searches for it from
        /// the domain root. If primaryGroupID is absent, the cast or lookup throws, the error is
        /// logged, and the method returns null.
        /// </summary>
        protected string GetPrimaryGroup(DirectoryEntry directoryEntry)
        {
            int pos;
            string path;
            var oldPath = directoryEntry.Path;
            try
            {
                var objSid = directoryEntry.Properties.Contains("objectSid") ? directoryEntry.Properties["objectSid"].Value.ObjectToEnumerable<byte>().ToList() : new List<byte>(0);
                var rid = (int)AdValues["primaryGroupID"];
                // The object's SID minus its last four bytes is the domain part; the primary
                // group's RID is appended in their place.
                if (objSid != null && objSid.Count >= 4 && rid > 0)
                {

                    StringBuilder parentStringSid = new StringBuilder();
                    for (int i = 0; i < objSid.Count - 4; i++)
                        parentStringSid.AppendFormat("\\{0:x2}", objSid[i]);
                    // RID is written least significant byte first: rid 513 (0x201) gives
                    // "\01\02\00\00".
                    for (int i = 0; i < 4; i++)
                    {
                        parentStringSid.AppendFormat("\\{0:x2}", (rid & 0xff));
                        rid >>= 8;
                    }
                    using (var adSearcher = new DirectorySearcher())
                    {
                        path = directoryEntry.Path;
                        pos = path.IndexOf("://", StringComparison.Ordinal);
                        pos = pos < 0 ? 0 : pos + 3;
                        path = path.Substring(pos);
                        pos = path.IndexOf("/", StringComparison.Ordinal);
                        pos = pos < 0 ? path.Length : pos;
                        path = path.Remove(pos);
                        directoryEntry.Path = "LDAP://" + path;
                        adSearcher.SearchRoot = directoryEntry;
                        adSearcher.Filter = "(&(objectCategory=Group)(objectSID=" + parentStringSid + "))";
                        adSearcher.PropertiesToLoad.Add("distinguishedName");
                        return (string)adSearcher.FindOne()?.Properties["distinguishedName"][0];
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.DBG(ex, "ADObject get primary group for " + this.DistinguishedName);
            }
            finally
            {
                // The caller's entry is rebased for the search, so its original path is always put
                // back, even after an error.
                directoryEntry.Path = oldPath;
            }

            return null;
        }

        /// <summary>
        /// Lists the distinguished names of every object whose primaryGroupID equals this group's
        /// RID. Such members are not listed in the member attribute. Any failure, such as a missing
        /// objectSid making the indexing throw, is logged and gives an empty list.
        /// </summary>
        protected IEnumerable<string> GetPrimaryMembers(DirectoryEntry directoryEntry)
        {
            int pos;
            string path;
            var oldPath = directoryEntry.Path;
            var retVal = new List<string>();
            try
            {
                var objSid = directoryEntry.Properties.Contains("objectSid") ? directoryEntry.Properties["objectSid"].Value.ObjectToEnumerable<byte>().ToList() : new List<byte>();
                var rid = 0;
                // Reads the last four SID bytes as a little-endian RID: trailing bytes 01 02 00 00
                // give ((0x00<<8|0x00)<<8|0x02)<<8|0x01 = 513.
                for (int i = 1; i <= 4; i++)
                {
                    rid = (rid << 8) + objSid[objSid.Count - i];
                }
                if (rid > 0)
                {
                    using (var adSearcher = new DirectorySearcher())
                    {
                        // Same server-only rebasing as in GetPrimaryGroup; the original path is
                        // restored in finally.
                        path = directoryEntry.Path;
                        pos = path.IndexOf("://", StringComparison.Ordinal);
                        pos = pos < 0 ? 0 : pos + 3;
                        path = path.Substring(pos);
                        pos = path.IndexOf("/", StringComparison.Ordinal);
                        pos = pos < 0 ? path.Length : pos;
                        path = path.Remove(pos);
                        directoryEntry.Path = "LDAP://" + path;
                        adSearcher.SearchRoot = directoryEntry;
                        adSearcher.Filter = "(primaryGroupID=" + rid + ")";
                        adSearcher.PropertiesToLoad.Add("distinguishedName");
                        using (var items = adSearcher.FindAll())
                        {
                            foreach (SearchResult result in items)
                                retVal.Add((string)result.Properties["distinguishedName"][0]);
                        }
                        return retVal;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.DBG(ex, "ADObject get primary group for " + this.DistinguishedName);
            }
            finally
            {
                directoryEntry.Path = oldPath;
            }

            return retVal;
        }

        /// <summary>
        /// Leaves ObjectId untouched (still -1) unless the repository reports a positive id for
        /// this account and domain.
        /// </summary>
        protected void FindObjectId(IDbConnection sqlConnection)
        {
            var newObjectId = ServiceStart.ScanConfig.SqlRepository.GetAdObjectId(DB.Instance, sqlConnection, this.AdValues["sAMAccountName"].ToString(), this.Domain);

            if (newObjectId > 0)
            {
                this._objectId = newObjectId;
            }
        }

        /// <summary>
        /// The order matters: the object row supplies the id the subtype row, properties and
        /// recovery keys are keyed on. Recovery keys are saved only when the runtime type is
        /// exactly AdComputer. Returns -1 when IsValid fails; otherwise returns ObjectId, which
        /// stays negative if the object row could not be written.
        /// </summary>
        public int WriteToDb(IDbConnection sqlConnection, DateTime scanTime, ref bool missingAttributes)
        {
            if (!IsValid())
                return -1;
            _objectId = WriteObject(sqlConnection, scanTime);
            WriteSubtype(sqlConnection, ref missingAttributes);
            SaveAdProperties(sqlConnection, scanTime);
            if (this.GetType() == typeof(AdComputer))
                SaveBitlockerRecoveryKeys(sqlConnection);
            AdRelative.AddToCache(this);
            return ObjectId;
        }

        /// <summary>
        /// GetUniqueKey is given a lookup query and an insert query for the (sAMAccountName,
        /// Domain) pair and returns its id. The row is then re-read, the translated columns are
        /// updated, and its last-scanned mark is set. Returns -1 and logs the reason when the
        /// account name is null or the domain is blank.
        /// </summary>
        protected int WriteObject(IDbConnection sqlConnection, DateTime scanTime)
        {
            DbDataAdapter subtypeDataAdapter = DB.Instance.NewDbDataAdapter();
            int objectId = -1;
            try
            {
                if (AdValues?["sAMAccountName"] != null && !string.IsNullOrWhiteSpace(Domain))
                {
                    objectId = DB.Instance.GetUniqueKey(sqlConnection, "SELECT ADObjectID FROM tblADObjects WHERE sAMAccountName=@sAMAccountName AND Domain=@Domain", "INSERT INTO tblADObjects (sAMAccountName,Domain) VALUES (@sAMAccountName, @Domain)",
                        new[]
                        {
                            DB.Instance.NewDBParameter("@sAMAccountName", AdValues["sAMAccountName"].ToString()), DB.Instance.NewDBParameter("@Domain", Domain)
                        });
                    using (var dataTable = new DataTable())
                    {
                        subtypeDataAdapter.SelectCommand = DB.Instance.NewDbCommand("select * from tblADObjects where ADObjectID=@id", sqlConnection);
                        DB.Instance.AddParameterWithValue(subtypeDataAdapter.SelectCommand, "@id", objectId);
                        subtypeDataAdapter.Fill(dataTable);
                        // The row exists here because GetUniqueKey just found or inserted it for
                        // this id.
                        DataRow workdata = dataTable.Rows[0];
                        workdata.BeginEdit();
                        foreach (string key in ObjectAdToDbTranslation.Keys)
                        {
                            if (AdValues.ContainsKey(key))
                                workdata[ObjectAdToDbTranslation[key]] = AdValues[key];
                            else
                                workdata[ObjectAdToDbTranslation[key]] = null;
                        }
                        workdata.EndEdit();
                        DataTableUpdater.UpdateTable(subtypeDataAdapter, "ADObjects", dataTable, sqlConnection, false, null);
                        ServiceStart.ScanConfig.SqlRepository.UpdateAdObjectLastScanned(DB.Instance, sqlConnection, objectId);
                    }
                }
                else
                {
                    string errorDetails =
                        AdValues?["sAMAccountName"] != null
                            ? $"sAMAccountName: {AdValues["sAMAccountName"]}"
                            : "sAMAccountName is empty";
                    errorDetails += string.IsNullOrWhiteSpace(Domain)
                        ? " - Domain is empty"
                        : " - Domain: " + Domain;
                    Logger.DBG("Cannot write AD Object: " + errorDetails);
                }
            }
            finally
            {
                subtypeDataAdapter.Dispose();
            }
            return objectId;
        }

        /// <summary>
        /// Inserts or updates this object's row in SubtypeTableName, filling every mapped column
        /// that has both a value in AdValues and a column in the table. Nothing is written when
        /// ObjectId is still negative.
        /// </summary>
        protected virtual void WriteSubtype(IDbConnection sqlConnection, ref bool missingAttributes)
        {
            if (this.ObjectId < 0)
                return;
            var subtypeDataAdapter = DB.Instance.NewDbDataAdapter();
            try
            {
                using (var dataTable = new DataTable())
                {
                    subtypeDataAdapter.SelectCommand = DB.Instance.NewDbCommand("select * from " + SubtypeTableName + " where ADObjectID=@ADObjectID", sqlConnection);
                    DB.Instance.AddParameterWithValue(subtypeDataAdapter.SelectCommand, "@ADObjectID", ObjectId);
                    subtypeDataAdapter.Fill(dataTable);
                    if (dataTable.Rows.Count == 0)
                    {
                        var newRow = dataTable.NewRow();
                        newRow["ADObjectID"] = ObjectId;
                        // Only fields that have a value and whose column exists are set; others
                        // stay DBNull on the new row.
                        foreach (AdField adField in SubtypeDict.Where((e) => AdValues.ContainsKey(e.ADName)).Where((AdField e) => dataTable.Columns.Contains(e.SQLName)))
                            newRow[adField.SQLName] = adField.Trim(AdValues[adField.ADName]);
                        // A missing enabled state is stored as true, and the caller is told
                        // through missingAttributes.
                        if (dataTable.Columns.Contains("IsEnabled") && newRow["IsEnabled"] == DBNull.Value)
                        {
                            missingAttributes = true;
                            newRow["IsEnabled"] = true;
                        }
                        dataTable.Rows.Add(newRow);
                    }
                    else
                        SetRowValues(dataTable, ref missingAttributes);
                    DataTableUpdater.UpdateTable(subtypeDataAdapter, SubtypeTableName, dataTable, sqlConnection, false, null);
                    EnsureObjectId(sqlConnection);
                }
            }
            finally
            {
                subtypeDataAdapter.Dispose();
            }
        }

        /// <summary>
        /// Updates the single existing row. Mapped fields with no value are cleared to null, and a
        /// failure on one field is swallowed so the other fields still get written.
        /// </summary>
        private void SetRowValues(DataTable dataTable, ref bool missingAttributes)
        {
            var dataRow = dataTable.Rows[0];
            dataRow.BeginEdit();
            foreach (AdField adField in SubtypeDict)
            {
                string sqlName = adField.SQLName;
                try
                {
                    if (dataTable.Columns.Contains(sqlName))
                    {
                        if (this.AdValues.ContainsKey(adField.ADName))
                            dataRow[sqlName] = adField.Trim(AdValues[adField.ADName]);
                        else
                            dataRow[sqlName] = null;
                    }
                }
                catch (Exception)
                {
                    //ignored
                }
            }
            if (dataTable.Columns.Contains("IsEnabled") && dataRow["IsEnabled"] == DBNull.Value)
            {
                missingAttributes = true;
                dataRow["IsEnabled"] = true;
            }
            dataRow.EndEdit();
        }

        /// <summary>
        /// Takes the id from the key just generated on this connection, with separate calls for SQL
        /// Server and the compact database; only used while ObjectId is still negative.
        /// </summary>
        private void EnsureObjectId(IDbConnection sqlConnection)
        {
            if (this.ObjectId < 0)
                this._objectId =
                    DB.Instance.IsSqlServer
                        ? int.Parse(
                            DB.Instance.GetAutogeneratedKeyForTable(sqlConnection, SubtypeTableName)
                                .ToString())
                        : int.Parse(DB.Instance.GetCompactAutogeneratedKey(sqlConnection).ToString());
        }

        /// <summary>
        /// Hook for subclasses; when it returns false, WriteToDb writes nothing and returns -1.
        /// </summary>
        protected virtual bool IsValid()
        {
            return true;
        }

        public void WriteRelationsToDb(ILdapConnectionCreator ldapConnectionCreator, string username, string pass, ITsysASServersCachedRow serverSettings, IDbConnection conn, LogSection logSection)
        {
            WriteRelationsToDb(new[] { this }, ldapConnectionCreator, username, pass, serverSettings, conn, logSection);
        }

        /// <summary>
        /// For each object: loads its stored relations and manager into the shared caches once per
        /// id, resolves current members, groups, manager and managed objects to ids, and writes
        /// only the differences. The whole loop runs under the cache lock, so concurrent callers
        /// are serialized. Relatives that can't be resolved to a positive id are ignored and never
        /// create rows.
        /// </summary>
        public static void WriteRelationsToDb(IEnumerable<ADObject> objects, ILdapConnectionCreator ldapConnectionCreator, string username, string pass, ITsysASServersCachedRow serverSettings, IDbConnection conn, LogSection logSection)
        {
            lock (DatabaseRelationsCacheLocker)
            {
                foreach (var adObject in objects)
                {
                    if (!DatabaseRelationsCached.Contains(adObject.ObjectId))
                    {
                        using (var data = ServiceStart.ScanConfig.SqlRepository.GetAdObjectRelations(DB.Instance, conn, adObject.ObjectId))
                        {
                            LoadDatabaseRelations(data);
                        }
                        using (var data = ServiceStart.ScanConfig.SqlRepository.GetAdObject(DB.Instance, conn, adObject.ObjectId))
                        {
                            LoadDatabaseManagers(data);
                        }
                        DatabaseRelationsCached.Add(adObject.ObjectId);
                    }
                    IEnumerable<AdRelative> allChildren = adObject.FindRelatives(adObject.Children, ldapConnectionCreator, username, pass, serverSettings, conn, logSection);
                    IEnumerable<AdRelative> allParents = adObject.FindRelatives(adObject.Parents, ldapConnectionCreator, username, pass, serverSettings, conn, logSection);
                    // Child/parent pairs: members become (member, this) and groups become (this,
                    // group). After the merge, the first list is deleted from the database and the
                    // second inserted.
                    var addChildParents = new List<Relation<int>>(DatabaseChildParentCache.GetRelations(adObject.ObjectId));
                    var contemporaryChildParent = new List<Relation<int>>(allChildren.Where((e) => e.ObjectId > 0).Select((AdRelative e) => new Relation<int>(e.ObjectId, adObject.ObjectId)));
                    contemporaryChildParent.AddRange(allParents.Where((e) => e.ObjectId > 0).Select((AdRelative e) => new Relation<int>(adObject.ObjectId, e.ObjectId)));
                    SoftwareMerger.MergeSortedLists(addChildParents, contemporaryChildParent);
                    RemoveDeletedRelations(conn, addChildParents);
                    AddNewRelations(conn, contemporaryChildParent);
                    // No manager in the directory: clear the stored manager only if the cache says
                    // one is set, avoiding an update per object.
                    if (string.IsNullOrWhiteSpace(adObject.Manager))
                    {
                        if (DatabaseManagedManagerCache.ContainsKey(adObject.ObjectId))
                        {
                            DB.Instance.ExecuteNonQuery(conn, "UPDATE " + adObject.SubtypeTableName + " SET ManagerADObjectId=null WHERE ADObjectId=@ADObjectId",
                                new[]
                                {
                                    DB.Instance.NewDBParameter("@ADObjectId", adObject.ObjectId)
                                });
                            DatabaseManagedManagerCache.Remove(adObject.ObjectId);
                        }
                    }
                    else
                    {
                        var manager = adObject.FindRelatives(new[] { adObject.Manager }, ldapConnectionCreator, username, pass, serverSettings, conn, logSection).FirstOrDefault();
                        if (manager != null && manager.ObjectId > 0)
                        {
                            // Writes only when the cached manager differs, so an unchanged manager
                            // costs no update.
                            if (!DatabaseManagedManagerCache.ContainsKey(adObject.ObjectId) || DatabaseManagedManagerCache[adObject.ObjectId] != manager.ObjectId)
                            {
                                DB.Instance.ExecuteNonQuery(conn, "UPDATE " + adObject.SubtypeTableName + " SET ManagerADObjectId=@ManagerADObjectId WHERE ADObjectId=@ADObjectId",
                                    new[]
                                    {
                                        DB.Instance.NewDBParameter("@ADObjectId", adObject.ObjectId), DB.Instance.NewDBParameter("@ManagerADObjectId", manager.ObjectId)
                                    });
                                DatabaseManagedManagerCache[adObject.ObjectId] = manager.ObjectId;
                            }
                        }
                    }
                    // Objects the cache says this object manages are compared with the ones the
                    // directory lists. After the merge, the first list loses its manager link and
                    // the second is pointed at this object.
                    var addManagedManager = new List<int>(DatabaseManagedManagerCache.Where((e) => e.Value == adObject.ObjectId).Select((e) => e.Key));
                    var contemporaryManagedManager = new List<AdRelative>(adObject.FindRelatives(adObject.Managed, ldapConnectionCreator, username, pass, serverSettings, conn, logSection).Where((e) => e.ObjectId > 0));
                    SoftwareMerger.MergeSortedLists(addManagedManager, contemporaryManagedManager, new RelationKeyComparer());
                    RemoveManagers(conn, addManagedManager);
                    AddManagers(conn, contemporaryManagedManager, adObject);
                }
            }
        }

        /// <summary>
        /// Each managed relative carries its own SubtypeTableName, so the update targets the right
        /// table.
        /// </summary>
        private static void AddManagers(IDbConnection conn, List<AdRelative> addManagedManager, ADObject adObject)
        {
            foreach (var m in addManagedManager)
            {
                DB.Instance.ExecuteNonQuery(conn, "UPDATE " + m.SubtypeTableName + " SET ManagerADObjectId=@ManagerADObjectId WHERE ADObjectId=@ADObjectId", new[]
                {
                    DB.Instance.NewDBParameter("@ADObjectId", m.ObjectId),
                    DB.Instance.NewDBParameter("@ManagerADObjectId", adObject.ObjectId)
                });
                DatabaseManagedManagerCache[m.ObjectId] = adObject.ObjectId;
            }
        }

        /// <summary>
        /// Only an id is known here, not the object's type, so the manager column is cleared in all
        /// three subtype tables; rows of other types just match nothing.
        /// </summary>
        private static void RemoveManagers(IDbConnection conn, List<int> removeManagedManager)
        {
            foreach (int m in removeManagedManager)
            {
                DB.Instance.ExecuteNonQuery(conn, "UPDATE tblADUsers     SET ManagerADObjectId=NULL WHERE ADObjectId=@ADObjectId", new[] { DB.Instance.NewDBParameter("@ADObjectId", m) });
                DB.Instance.ExecuteNonQuery(conn, "UPDATE tblADGroups    SET ManagerADObjectId=NULL WHERE ADObjectId=@ADObjectId", new[] { DB.Instance.NewDBParameter("@ADObjectId", m) });
                DB.Instance.ExecuteNonQuery(conn, "UPDATE tblADComputers SET ManagerADObjectId=NULL WHERE ADObjectId=@ADObjectId", new[] { DB.Instance.NewDBParameter("@ADObjectId", m) });
                DatabaseManagedManagerCache.Remove(m);
            }
        }

        /// <summary>
        /// Deleting before inserting keeps a single row per pair even if the pair is already
        /// stored.
        /// </summary>
        private static void AddNewRelations(IDbConnection conn, List<Relation<int>> addChildParent)
        {
            foreach (Relation<int> cr in addChildParent)
            {
                ServiceStart.ScanConfig.SqlRepository.DeleteAdObjectRelation(DB.Instance, conn, cr.Parent, cr.Child);
                ServiceStart.ScanConfig.SqlRepository.InsertAdObjectRelation(DB.Instance, conn, cr.Parent, cr.Child);
                DatabaseChildParentCache.Add(cr);
            }
        }

        private static void RemoveDeletedRelations(IDbConnection conn, List<Relation<int>> removeChildParent)
        {
            foreach (Relation<int> cr in removeChildParent)
            {
                ServiceStart.ScanConfig.SqlRepository.DeleteAdObjectRelation(DB.Instance, conn, cr.Parent, cr.Child);
                DatabaseChildParentCache.Remove(cr);
            }
        }

        /// <summary>
        /// Fills the managed-to-manager map from the stored rows; a later row for the same id
        /// overwrites an earlier one.
        /// </summary>
        private static void LoadDatabaseManagers(DataTable data)
        {
            foreach (DataRow dr in data.Rows)
                DatabaseManagedManagerCache[(int)dr["ADObjectID"]] = (int)dr["ManagerADObjectId"];
        }

        /// <summary>
        /// Pairs are built as (child, parent) to match the order used in WriteRelationsToDb;
        /// duplicates are skipped.
        /// </summary>
        private static void LoadDatabaseRelations(DataTable data)
        {
            foreach (DataRow dr in data.Rows)
            {
                var r = new Relation<int>((int)dr["ChildAdObjectID"], (int)dr["ParentAdObjectID"]);
                if (!DatabaseChildParentCache.Contains(r))
                    DatabaseChildParentCache.Add(r);
            }
        }

        /// <summary>
        /// Resolves distinguished names to AdRelative entries, cache first, and returns each
        /// relative at most once with no nulls. Blank names are skipped. credentialsForDomains
        /// lives only for this call, so a credential found for a domain (or a null marking failure)
        /// is reused for later names here. Names that can't be resolved are dropped.
        /// </summary>
        protected IEnumerable<AdRelative> FindRelatives(IEnumerable<string> relatives, ILdapConnectionCreator ldapConnectionCreator, string username, string pass, ITsysASServersCachedRow serverSettings, IDbConnection conn, LogSection logSection)
        {
            var credentialsForDomains = new Dictionary<string, ICredential>(StringComparer.OrdinalIgnoreCase);
            var retVal = new List<AdRelative>();
            foreach (var relative in relatives.Where(rel => !String.IsNullOrWhiteSpace(rel)))
            {
                var relativeObjectId = AdRelative.GetFromCache(relative);
                if (relativeObjectId != null)
                {
                    if (!retVal.Contains(relativeObjectId))
                        retVal.Add(relativeObjectId);
                    continue;
                }
                var sysCredentials = new SystemCredential { Username = username, Password = pass };
                relativeObjectId = FindRelative(relative, ldapConnectionCreator, sysCredentials, serverSettings, conn, logSection, credentialsForDomains);
                if (relativeObjectId != null && !retVal.Contains(relativeObjectId))
                    retVal.Add(relativeObjectId);
            }
            return retVal;
        }

        /// <summary>
        /// Binds to one relative and turns it into an AdRelative with a database id, caching the
        /// result by distinguished name. Returns null when the domain can't be bound, no credential
        /// works, or the object isn't a group, computer or user.
        /// </summary>
        private AdRelative FindRelative(string relative, ILdapConnectionCreator ldapConnectionCreator, SystemCredential sysCredential, ITsysASServersCachedRow serverSettings, IDbConnection conn, LogSection logSection, Dictionary<string, ICredential> credentialsPerDomain)
        {
            DirectoryEntry directoryEntry = null;
            AdRelative retVal = null;
            try
            {
                //determine the domain of the relative
                string domainDn = null;
                // The domain part runs from the first "dc=" onward, lowercased to match the keys
                // built by GetDomainAdsiToNetbios: "CN=X,OU=Y,DC=corp,DC=local" gives
                // "dc=corp,dc=local".
                int dDnPos = relative.IndexOf("dc=", StringComparison.OrdinalIgnoreCase);
                if (dDnPos >= 0)
                {
                    domainDn = relative.Substring(dDnPos).ToLowerInvariant();
                }
                string relativeDomainNetbios = DomainAdsiToNetbios.GetDomainNetBios(domainDn);

                if (string.IsNullOrWhiteSpace(relativeDomainNetbios))
                {
                    //if we can't determine the domain, most likely the relation is in the same domain as the object itself
                    relativeDomainNetbios = this.Domain;
                }


                TsysDomainControllersCachedRow domainController = ServiceStart.ScanConfig.TsysDomainControllers.GetData(relativeDomainNetbios);

                // Prefers the configured domain controller for that domain; otherwise the host is
                // derived from the path itself.
                string host = domainController != null ? domainController.DomainControllerDns : relative.GetDnsDomainFromAdsiPath();
                // A slash separates parts of an ADsPath, so slashes inside the distinguished name
                // are escaped before binding.
                string fullLdapPath = relative.Replace("/", "\\/");
                string netbios = relativeDomainNetbios;
                ADObject adObject = null;

                if ((netbios != null))
                {
                    // Same domain as the object being scanned: bind with the credential the caller
                    // passed in.
                    if (this.Domain.Equals(netbios, StringComparison.InvariantCultureIgnoreCase))
                    {
                        directoryEntry = ldapConnectionCreator.GetDirectoryEntry(logSection, host, relativeDomainNetbios, sysCredential.Username, sysCredential.Password, fullLdapPath);
                        adObject = CreateAdObject(directoryEntry, relativeDomainNetbios, serverSettings);
                    }
                    else
                    {
                        string dns = netbios;
                        // A credential cached earlier in this call is reused; a cached null means
                        // every credential already failed for that domain, so the lookup stops at
                        // once.
                        if (credentialsPerDomain.ContainsKey(dns))
                        {
                            ICredential credential = credentialsPerDomain[relativeDomainNetbios];
                            if ((credential != null))
                            {
                                directoryEntry = ldapConnectionCreator.GetDirectoryEntry(logSection, host, relativeDomainNetbios, credential.Username, credential.Password.SecureStringToString(), fullLdapPath);
                                adObject = CreateAdObject(directoryEntry, relativeDomainNetbios, serverSettings);
                            }
                            else
                                throw new ArgumentException("No correct credentials for domain " + relativeDomainNetbios);
                        }
                        else
                        {
                            // First relative from this domain: try each stored directory
                            // credential until one binds. Remember the failure as null so later
                            // relatives in the same call skip the retries.
                            var credentials = ServiceStart.ScanConfig.CredentialManager.GetAllCredentialsForDomain(relativeDomainNetbios);
                            directoryEntry = ListenForRelations(directoryEntry, host, ref adObject, out var correctCredentials, logSection, ldapConnectionCreator, serverSettings, relativeDomainNetbios, fullLdapPath, credentials, credentialsPerDomain);
                            if (!correctCredentials)
                            {
                                credentialsPerDomain[relativeDomainNetbios] = null;
                                throw new ArgumentException("No correct credentials for domain " + relativeDomainNetbios);
                            }
                        }
                    }
                }
                else
                {
                    adObject = null;
                    var credentials = ServiceStart.ScanConfig.CredentialManager.GetAllCredentialsForDomain(relativeDomainNetbios);

                    bool correctCredentials = false;
                    directoryEntry = ListenForRelations(directoryEntry, host, ref adObject, out correctCredentials, logSection, ldapConnectionCreator, serverSettings, relativeDomainNetbios, fullLdapPath, credentials, credentialsPerDomain);
                    if (!correctCredentials)
                    {
                        credentialsPerDomain[relativeDomainNetbios] = null;
                        throw new ArgumentException("No correct credentials for domain " + relativeDomainNetbios);
                    }
                }

                if (adObject != null)
                {
                    // Unknown groups are written to the database so relations can point at them,
                    // unless the DisableADUnknownGroupCreation app setting is "1". Unknown users
                    // and computers keep a non-positive id and are filtered out by the callers.
                    adObject.FindObjectId(conn);
                    //Add if relevant (type = group)
                    if (adObject.ObjectId <= 0 && adObject.SubtypeTableName == "tblADGroups" && System.Configuration.ConfigurationManager.AppSettings["DisableADUnknownGroupCreation"] != "1")
                    {
                        var irrelevant = false;
                        adObject._objectId = adObject.WriteToDb(conn, DateTime.UtcNow, ref irrelevant);
                    }
                    retVal = new AdRelative(adObject);
                    AdRelative.AddToCache(relative, retVal);
                }
            }
            catch (System.Runtime.InteropServices.COMException cex)
            {
                ListenForRelativeLoadErrors(cex, relative);
            }
            catch (Exception ex)
            {
                Logger.DBG(ex, "ADObject.search: Could not find relative " + relative + " of object " + DistinguishedName);
            }
            finally
            {
                directoryEntry?.Dispose();
            }

            return retVal;
        }

        /// <summary>
        /// The logon-failure code is dropped without logging; every other COM error is logged. In
        /// both cases FindRelative returns null.
        /// </summary>
        private void ListenForRelativeLoadErrors(System.Runtime.InteropServices.COMException cex, string relative)
        {
            if (cex.ErrorCode != -2147016646 /*-2147016646: Logon failure: unknown user name or bad password*/)
                Logger.DBG(cex, "ADObject.search: Could not find relative " + relative + " of object " + DistinguishedName);
        }

        /// <summary>
        /// Tries each directory credential in the key ring in order. The first one that binds and
        /// builds an object is stored for the domain, and correctCredential is set. The
        /// bad-password code moves on to the next credential; any other COM error propagates to
        /// FindRelative.
        /// </summary>
        private static DirectoryEntry ListenForRelations(DirectoryEntry retVal, string host, ref ADObject adObject, out bool correctCredential, LogSection logSection, ILdapConnectionCreator ldapConnectionCreator, ITsysASServersCachedRow serverSettings, string relativeDomainNetbios, string fullLdapPath, KeyRing keyRing, Dictionary<string, ICredential> credentialsPerDomain)
        {
            correctCredential = false;
            foreach (var credential in keyRing.Get(CredentialFamily.ActiveDirectory))
            {
                try
                {
                    retVal = ldapConnectionCreator.GetDirectoryEntry(logSection, host, relativeDomainNetbios, credential.Username, credential.Password.SecureStringToString(),
                        fullLdapPath);
                    adObject = CreateAdObject(retVal, relativeDomainNetbios, serverSettings);
                    correctCredential = true;
                    credentialsPerDomain[relativeDomainNetbios] = credential;
                    break;
                }
                catch (System.Runtime.InteropServices.COMException cex)
                {
                    //-2147023570 - bad username/password
                    if (cex.ErrorCode != -2147023570)
                        throw;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Maps the lowercased "dc=" suffix of every scan target to its NetBIOS domain. Targets
        /// without "dc=" are skipped, and on a duplicate suffix the user-schedule row wins because
        /// it is read second.
        /// </summary>
        public static Dictionary<string, string> GetDomainAdsiToNetbios()
        {
            var retVal = new Dictionary<string, string>();

            foreach (TsysAdsiScheduleCachedRow row in ServiceStart.ScanConfig.TsysAdsiSchedule.GetData())
            {
                string netbios = row.ScanTarget;
                int pathPos = netbios.IndexOf("dc=", StringComparison.OrdinalIgnoreCase);
                if (pathPos >= 0)
                {
                    netbios = netbios.Substring(pathPos).ToLowerInvariant();
                    retVal[netbios] = row.NetbiosDomain;
                }
            }
            foreach (TsysUserScheduleCachedRow row in ServiceStart.ScanConfig.TsysUserSchedule.GetData())
            {
                string netbios = row.ScanTarget;
                int pathPos = netbios.IndexOf("dc=", StringComparison.OrdinalIgnoreCase);
                if (pathPos >= 0)
                {
                    netbios = netbios.Substring(pathPos).ToLowerInvariant();
                    retVal[netbios] = row.NetbiosDomain;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Equal only for the same runtime type and the same case-insensitive distinguished name;
        /// an object with a blank name is never equal to anything, itself included.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
                return false;
            return !string.IsNullOrWhiteSpace(DistinguishedName) && DistinguishedName.Equals(((ADObject)obj).DistinguishedName, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Lowercases the name so objects that Equals treats as equal also hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return DistinguishedName.ToLowerInvariant().GetHashCode();
        }

        /// <summary>
        /// Diffs AdProperties against the stored properties by TypeId: new types are added with
        /// LastChanged set to scanTime, changed values are updated, and stored types no longer
        /// present are removed. Value comparison ignores case, so "Yes" replacing "yes" is not
        /// written. Skipped when the object has no database id.
        /// </summary>
        protected void SaveAdProperties(IDbConnection sqlConnection, DateTime scanTime)
        {
            if (ObjectId <= 0)
                return;
            var dbContext = new DatabaseContext(sqlConnection);
            try
            {
                List<AdProperty> oldProperties = _adPropertyManager.GetAllByAdObjectId(ObjectId, dbContext);
                var addProperties = new List<AdProperty>();
                foreach (var newProperty in AdProperties)
                {
                    AdProperty oldProperty = oldProperties.Find(e => e.TypeId == newProperty.TypeId);
                    if (oldProperty == null)
                    {
                        newProperty.AdObjectId = this.ObjectId;
                        newProperty.LastChanged = scanTime;
                        addProperties.Add(newProperty);
                        continue;
                    }
                    if (!String.Equals(oldProperty.Value, newProperty.Value, StringComparison.InvariantCultureIgnoreCase))
                    {
                        oldProperty.Value = newProperty.Value;
                        oldProperty.LastChanged = scanTime;
                        _adPropertyManager.UpdateAndSave(oldProperty, dbContext);
                    }
                }
                _adPropertyManager.AddAndSave(addProperties, dbContext);
                int[] newKeys = AdProperties.Select(e => e.TypeId).ToArray();
                List<AdProperty> deleted = oldProperties.Where(e => !newKeys.Contains(e.TypeId)).ToList();
                _adPropertyManager.RemoveAndSave(deleted, dbContext);
            }
            finally
            {
                dbContext.Dispose();
            }
        }

        /// <summary>
        /// Replaces the stored keys wholesale: every list entry is stamped with this object's id,
        /// all stored keys for the id are deleted, and the current list is added. An empty list
        /// just clears the stored keys.
        /// </summary>
        protected void SaveBitlockerRecoveryKeys(IDbConnection sqlConnection)
        {
            if (ObjectId <= 0)
                return;
            foreach (var bitLockerRecoveryKey in _bitLockerRecoveryKeys)
                bitLockerRecoveryKey.AdObjectId = ObjectId;
            var dbContext = new DatabaseContext(sqlConnection);
            try
            {
                Logger.LogSection(LogSection.CoreLib, LogLevel.Trace, "Removing old BitLocker recovery keys.");
                _bitLockerRecoveryKeyRepository.RemoveByAdObjectId(ObjectId, dbContext);
                Logger.LogSection(LogSection.CoreLib, LogLevel.Trace, "Saving new BitLocker recovery keys.");
                _bitLockerRecoveryKeyRepository.AddAndSave(_bitLockerRecoveryKeys, dbContext);
            }
            finally
            {
                dbContext.Dispose();
            }
        }

        /// <summary>
        /// Lets the merge in WriteRelationsToDb compare a cached managed-object id with an
        /// AdRelative by its ObjectId, in either argument order.
        /// </summary>
        private sealed class RelationKeyComparer : SoftwareMerger.IPairComparer<int, AdRelative>
        {
            public int Compare222(int objectId, AdRelative relative)
            {
                return objectId.CompareTo(relative.ObjectId);
            }

            public int Compare222(AdRelative relative, int objectId)
            {
                return relative.ObjectId.CompareTo(objectId);
            }
        }
    }
}
