using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LS.DAL;
using LS.Enums;
using LS.Models.ActiveDirectory;

namespace LS.Controllers
{
    /// <summary>The directory users that the user page's tabs show, found by domain and name, else e-mail address, else UPN.</summary>
    public partial class ActiveDirectoryController
    {
        /// <summary>The user with its groups and the computers it last logged on to; null where no directory user has the identifiers.</summary>
        public AdUser GetAdUser(string userdomain, string username, string email, string upn)
        {
            AdUser user = RowMapper.MapFirst<AdUser>(_repository.GetAdUser(userdomain, username, email, upn));
            if (user == null) return null;
            user.AdGroups = _repository.GetAdGroups(user.AdUserId).Rows.Cast<DataRow>().Select(x => new AdGroup
            {
                AdObjectId = (int)x["ADObjectID"],
                Name = x["Name"].ToString(),
                Description = x["Description"].ToString(),
                Type = GroupTypeName(Utils.FixDbNull<int>(x["GroupType"]))
            }).ToList();
            user.LastComputerLogons = _repository.GetLastComputerLogons(user.Userdomain, user.Username);
            return user;
        }

        public AdUserAddress GetAdUserAddress(string userdomain, string username, string email, string upn)
        {
            DataTable table = _repository.GetAdUserAddress(userdomain, username, email, upn);
            AdUserAddress address = RowMapper.MapFirst<AdUserAddress>(table);
            if (address != null && table.Rows[0]["PostalAddressLines"] != DBNull.Value)
                address.PostalAddress = table.Rows[0]["PostalAddressLines"].ToString().Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            return address;
        }

        public AdUserAudit GetAdUserAudit(string userdomain, string username, string email, string upn)
        {
            return RowMapper.MapFirst<AdUserAudit>(_repository.GetAdUserAudit(userdomain, username, email, upn));
        }

        public AdUserOrganization GetAdUserOrganization(string userdomain, string username, string email, string upn)
        {
            return RowMapper.MapFirst<AdUserOrganization>(_repository.GetAdUserOrganization(userdomain, username, email, upn));
        }

        /// <summary>The user's fifteen extension attributes, those it has.</summary>
        public List<AdProperty> GetExtensionAttributes(string userdomain, string username, string email, string upn)
        {
            return RowMapper.MapAll<AdProperty>(_repository.GetAdUserProperties(userdomain, username, email, upn,
                (int)AdPropertyType.ExtensionAttribute1, (int)AdPropertyType.ExtensionAttribute15));
        }

        /// <summary>The user's phone numbers, a type's numbers together.</summary>
        public List<AdProperty> GetPhonesList(string userdomain, string username, string email, string upn)
        {
            return RowMapper.MapAll<AdProperty>(_repository.GetAdUserProperties(userdomain, username, email, upn,
                (int)AdPropertyType.Telephone, (int)AdPropertyType.Pager));
        }

        /// <summary>The user's phone numbers as one row, a column per phone type (its numbers comma separated); no row without numbers.</summary>
        public DataTable GetPhoneUserData(string userdomain, string username, string email, string upn)
        {
            var table = new DataTable();
            List<AdProperty> phones = GetPhonesList(userdomain, username, email, upn);
            foreach (AdPropertyType type in Enumerable.Range((int)AdPropertyType.Telephone, (int)AdPropertyType.Pager).Cast<AdPropertyType>())
                table.Columns.Add(type.ToString());
            if (phones.Count > 0)
                table.Rows.Add(table.Columns.Cast<DataColumn>().Select(c => (object)string.Join(", ", phones.Where(p => p.Type.ToString() == c.ColumnName).Select(p => p.Value))).ToArray());
            return table;
        }

        /// <summary>The users whose manager the user is (Username, Userdomain, Displayname).</summary>
        public DataTable GetSubordinates(string userdomain, string username, string email, string upn)
        {
            return _repository.GetSubordinates(userdomain, username, email, upn);
        }
    }
}
