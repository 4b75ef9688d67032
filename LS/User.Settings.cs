using System;
using System.Collections.Generic;
using System.Data;
using LS.Enums;

namespace LS
{
    public partial class User
    {
        /// <summary>The date formats a user may pick on usersettings.aspx, by the key the page posts.</summary>
        public Dictionary<int, string> AcceptedDateFormats
        {
            get { return new Dictionary<int, string> { { 1, "dd/MM/yyyy" }, { 2, "MM/dd/yyyy" }, { 3, "yyyy-MM-dd" }, { 4, "dd.MM.yyyy" }, { 5, "yyyy/MM/dd" } }; }
        }

        /// <summary>The user wants no helpdesk e-mails as a user (htblusers.nomailasuser).</summary>
        public bool NoMailAsUser;

        /// <summary>The agent's default sort of the ticket list, as usersettings.aspx posts it (htblusers.ticketssort).</summary>
        public string TicketsSort = "";

        /// <summary>The settings of usersettings.aspx that the user's htblusers row keeps.</summary>
        private void LoadUserSettings(DataRow row)
        {
            DateFormat = row["dateformat"].ToString();
            Lang = (Language)Convert.ToInt32(row["language"]);
            TicketsSort = row["ticketssort"].ToString();
            NoMailAsUser = Convert.ToBoolean(row["nomailasuser"]);
        }
    }
}
