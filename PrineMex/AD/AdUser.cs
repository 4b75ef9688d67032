/*
 * Builds a user account record from a directory entry, starting from AdValues, which the base
 * ADObject has filled before this constructor runs. The constructor derives extra keys such as
 * enabled, the password flags, the "...Date" values, the SID text and joined multi-valued text,
 * and Fields maps them to tblADusers columns. Phone and extension attributes become AdProperty
 * rows through PropertyTypes. The last logon and password dates also use the domain extras passed
 * in, and userAccountControl must be read first because SetPasswordDates tests its never-expires
 * bit.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using System.Security.Principal;
using PrineMex.Domain.ActiveDirectory;
using PrineMex.Domain.Enums;
using PrineMex.IBL.DatabaseCache;
using PrineMex.Utilities.Unopinionated;

namespace PrineMex.AD
{
    /// <summary>
    /// A user account, stored in tblADusers (the address, organization and account columns that the
    /// web console's user tabs show), with its phone numbers and extension attributes as AdProperty rows. The domain extras that ActiveDirectory gathered (ExtraAdUserParameter)
    /// give the last logon over all domain controllers and the password dates; manager is its
    /// manager and its primary group counts among its groups.
    /// </summary>
    public class AdUser : ADObject
    {
        /// <summary>
        /// userAccountControl bits, each tested with a bitwise AND: 0x20 set means no password is
        /// required, 0x40 means the user cannot change it, and 0x10000 means it never expires.
        /// </summary>
        private const int PasswordNotRequired = 0x20;
        private const int PasswordCantChange = 0x40;
        private const int DontExpirePassword = 0x10000;

        /// <summary>
        /// Maps each attribute name to its AdPropertyType; extensionAttribute1 to 15 are generated,
        /// so for i = 3 the key is "extensionAttribute3" and the type is ExtensionAttribute1 + 2.
        /// This needs the fifteen enum members to be consecutive, and a duplicate key would throw
        /// when the type is first used.
        /// </summary>
        private static readonly Dictionary<string, AdPropertyType> PropertyTypes = new Dictionary<string, AdPropertyType>(StringComparer.InvariantCultureIgnoreCase)
        {
            { "telephoneNumber", AdPropertyType.Telephone }, { "homePhone", AdPropertyType.Homephone }, { "mobile", AdPropertyType.Mobile },
            { "ipPhone", AdPropertyType.IpPhone }, { "facsimileTelephoneNumber", AdPropertyType.Fax }, { "pager", AdPropertyType.Pager }
        }.Concat(Enumerable.Range(1, 15).Select(i => new KeyValuePair<string, AdPropertyType>("extensionAttribute" + i, AdPropertyType.ExtensionAttribute1 + i - 1)))
            .ToDictionary(e => e.Key, e => e.Value, StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Case-insensitive set of the attribute names to load, including every PropertyTypes key
        /// so the phone and extension values can reach AdValues and become AdProperty rows.
        /// </summary>
        private static readonly HashSet<string> Properties = new HashSet<string>(new[]
        {
            "sAMAccountName", "distinguishedName", "displayName", "givenName", "sn", "initials", "mail", "userPrincipalName", "title", "department",
            "company", "physicalDeliveryOfficeName", "streetAddress", "l", "postalCode", "co", "description", "homeDirectory", "scriptPath",
            "profilePath", "userAccountControl", "primaryGroupID", "manager", "whenCreated", "whenChanged", "lastLogon", "pwdLastSet",
            "name", "postOfficeBox", "st", "countryCode", "c", "postalAddress", "division", "employeeID", "employeeNumber", "employeeType",
            "accountExpires", "lockoutTime"
        }.Concat(PropertyTypes.Keys), StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// Each entry maps an AdValues key to a tblADusers column; an entry with a length cuts
        /// longer text to fit, and one without a length is stored unchanged. Keys such as "domain",
        /// "OU", "enabled" and the "...Date" names are not directory attributes but values added to
        /// AdValues.
        /// </summary>
        private static readonly List<AdField> Fields = new List<AdField>
        {
            new AdField("sAMAccountName", "Username", 300), new AdField("domain", "Userdomain", 300), new AdField("displayName", "Displayname", 300),
            new AdField("givenName", "Firstname", 300), new AdField("sn", "Lastname", 300), new AdField("initials", "Initials", 50),
            new AdField("mail", "email", 300), new AdField("userPrincipalName", "UPN", 300), new AdField("title", "Title", 300),
            new AdField("department", "Department", 300), new AdField("company", "Company", 300), new AdField("physicalDeliveryOfficeName", "Office", 300),
            new AdField("streetAddress", "Street", 500), new AdField("l", "City", 300), new AdField("postalCode", "Zip", 50), new AdField("co", "Country", 300),
            new AdField("description", "Description", 500), new AdField("homeDirectory", "HomeDirectory", 500), new AdField("scriptPath", "LogonScript", 500),
            new AdField("profilePath", "ProfilePath", 500), new AdField("OU", "OU", 300), new AdField("enabled", "IsEnabled"),
            new AdField("whenCreated", "WhenCreated"), new AdField("whenChanged", "WhenChanged"), new AdField("lastLogonDate", "LastLogon"),
            new AdField("pwdLastSetDate", "PasswordLastSet"), new AdField("pwdCanChangeDate", "PasswordCanChange"), new AdField("pwdExpiresDate", "PasswordExpires"),
            new AdField("name", "Name", 300), new AdField("objectSid", "ObjectSID", 150), new AdField("postOfficeBox", "PostOfficeBox", 300),
            new AdField("st", "State", 300), new AdField("countryCode", "CountryCode", 10), new AdField("c", "C", 10),
            new AdField("postalAddress", "PostalAddress", 1000), new AdField("division", "Division", 300), new AdField("employeeID", "EmployeeID", 150),
            new AdField("employeeNumber", "EmployeeNumber", 150), new AdField("employeeType", "EmployeeType", 150),
            new AdField("accountExpiresDate", "AccountExpires"), new AdField("lockoutTimeDate", "LockoutTime"), new AdField("passwordRequired", "PasswordRequired"),
            new AdField("passwordNeverExpires", "PasswordNeverExpires"), new AdField("cannotChangePassword", "CannotChangePassword")
        };

        /// <summary>
        /// serverSettings and extraParameters may both be null, since each is checked before use.
        /// </summary>
        public AdUser(DirectoryEntry directoryEntry, string domain, ITsysASServersCachedRow serverSettings, Dictionary<string, object> extraParameters) : base(directoryEntry, domain)
        {
            // A missing attribute leaves uacValue null and uac 0, so none of the four flag keys is
            // written; the 0 still reaches SetPasswordDates, where it allows an expiry date.
            var uac = AdValues.TryGetValue("userAccountControl", out var uacValue) ? Convert.ToInt32(uacValue) : 0;
            if (uacValue != null)
            {
                // Example: uac 0x10202 gives enabled false (0x2 set), passwordRequired true (0x20
                // clear), passwordNeverExpires true and cannotChangePassword false.
                AdValues["enabled"] = AdAttributeValues.IsEnabled(uac);
                AdValues["passwordRequired"] = (uac & PasswordNotRequired) == 0;
                AdValues["passwordNeverExpires"] = (uac & DontExpirePassword) != 0;
                AdValues["cannotChangePassword"] = (uac & PasswordCantChange) != 0;
            }
            // These attributes can hold several values; they are joined into one text with CRLF,
            // so the boxes "A" and "B" become "A\r\nB" in a single column.
            foreach (var multiValued in new[] { "postOfficeBox", "postalAddress" }.Where(AdValues.ContainsKey))
                AdValues[multiValued] = string.Join("\r\n", AdValues[multiValued].ObjectToEnumerable<string>());
            // The country code is stored as its text, and a null value stays null.
            if (AdValues.TryGetValue("countryCode", out var countryCode))
                AdValues["countryCode"] = countryCode?.ToString();
            // The binary SID is turned into its "S-1-..." string form, but only when the entry
            // holds it as a byte array.
            if (directoryEntry.Properties.Contains("objectSid") && directoryEntry.Properties["objectSid"].Value is byte[] sid)
                AdValues["objectSid"] = new SecurityIdentifier(sid, 0).Value;
            // Both values are file times. ToDate gives null for 0, for negative values and for
            // long.MaxValue, so "never" (for example accountExpires = long.MaxValue) leaves
            // accountExpiresDate unset.
            foreach (var time in new[] { "accountExpires", "lockoutTime" })
                if (AdAttributeValues.ToDate(AdAttributeValues.ToLong(AdValues.TryGetValue(time, out var value) ? value : null)) is DateTime date)
                    AdValues[time + "Date"] = date;
            // A manager value that is not a string counts as no manager.
            Manager = AdValues.TryGetValue("manager", out var manager) ? manager as string : null;
            // The primary group is added to Parents because the member attribute leaves it out; an
            // empty result adds nothing.
            var primaryGroup = GetPrimaryGroup(directoryEntry);
            if (!string.IsNullOrEmpty(primaryGroup))
                Parents.Add(primaryGroup);
            // Adds one row per phone or extension attribute whose value is not null, with the
            // enum's number as TypeId.
            foreach (var property in PropertyTypes.Where(p => AdValues.ContainsKey(p.Key) && AdValues[p.Key] != null))
                AdProperties.Add(new AdProperty { TypeId = (int)property.Value, Value = AdValues[property.Key].ToString() });
            // A null dictionary is replaced by an empty one, so the lookups below just miss.
            extraParameters = extraParameters ?? new Dictionary<string, object>();
            // The last logon is set only when the settings ask for it; null settings count as no.
            if (serverSettings?.ScanLastLogon == true)
                SetLastLogon(extraParameters);
            SetPasswordDates(extraParameters, uac);
        }

        protected override List<AdField> SubtypeDict => Fields;

        public override string SubtypeTableName => "tblADusers";

        protected override HashSet<string> PropertiesToLoad => Properties;

        /// <summary>
        /// lastLogon is kept per domain controller; the latest of this entry's own value and the
        /// values the other controllers gave for this name (AllLastLogons) counts.
        /// </summary>
        private void SetLastLogon(Dictionary<string, object> extraParameters)
        {
            // A missing own value counts as 0, so only the other controllers' values can give a
            // date.
            var lastLogon = AdAttributeValues.ToLong(AdValues.TryGetValue("lastLogon", out var own) ? own : null);
            // Example: an own value of 100 with other values [150, 120] gives 150. The lookup by
            // DistinguishedName uses the comparer of the dictionary that was passed in.
            if (extraParameters.TryGetValue(ExtraAdUserParameter.AllLastLogons.GetDescription(), out var all)
                && ((Dictionary<string, List<long>>)all).TryGetValue(DistinguishedName, out var values) && values.Count > 0)
                lastLogon = Math.Max(lastLogon, values.Max());
            // A result of 0 leaves lastLogonDate unset.
            var date = AdAttributeValues.ToDate(lastLogon);
            if (date.HasValue)
                AdValues["lastLogonDate"] = date.Value;
        }

        /// <summary>
        /// From pwdLastSet and the domain's password ages in days: the password can be changed
        /// minPwdAge days after it was set and expires maxPwdAge days after, unless the age is 0
        /// (no limit) or the account's password never expires.
        /// </summary>
        private void SetPasswordDates(Dictionary<string, object> extraParameters, int uac)
        {
            // When pwdLastSet is 0 (unset), ToDate gives null and none of the three password dates
            // is written.
            var pwdLastSet = AdAttributeValues.ToDate(AdAttributeValues.ToLong(AdValues.TryGetValue("pwdLastSet", out var set) ? set : null));
            if (!pwdLastSet.HasValue)
                return;
            AdValues["pwdLastSetDate"] = pwdLastSet.Value;
            // Example: a password set on day D with a minPwdAge of 1 can be changed on D + 1; an
            // age of 0 or less writes no date.
            if (extraParameters.TryGetValue(ExtraAdUserParameter.MinPwdAge.GetDescription(), out var minAge) && (int)minAge > 0)
                AdValues["pwdCanChangeDate"] = pwdLastSet.Value.AddDays((int)minAge);
            // With a maxPwdAge of 42 the password expires on D + 42 days, unless the 0x10000 bit
            // is set.
            if ((uac & DontExpirePassword) == 0 && extraParameters.TryGetValue(ExtraAdUserParameter.MaxPwdAge.GetDescription(), out var maxAge) && (int)maxAge > 0)
                AdValues["pwdExpiresDate"] = pwdLastSet.Value.AddDays((int)maxAge);
        }
    }
}
