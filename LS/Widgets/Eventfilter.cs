/*
 * Saves or loads the event log widget's settings and filter list, then runs one query for the
 * newest events that pass every filter. Each filter becomes an AND clause whose column and
 * operator come from the fixed Fields and Operators maps. Only the filter's value is sent, as a
 * parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;

namespace LS.Widgets
{
    /// <summary>
    /// The event log widget (Controls/EventFilter.aspx): the newest events of the scanned computers (tblNtlog) of the last
    /// days that pass its filters, each a field (selector), an operator and a value. Its settings are its state.
    /// </summary>
    public static class Eventfilter
    {
        /// <summary>The filters' fields by selector: computer, event id, type, log file, source, user, domain, message, domain role.</summary>
        private static readonly Dictionary<string, string> Fields = new Dictionary<string, string>
        {
            { "1", "tblAssets.AssetName" }, { "2", "tblNtlog.Eventcode" }, { "3", "tblNtlog.Eventtype" }, { "4", "tblNtlog.Logfileid" },
            { "5", "tblNtlog.SourcenameID" }, { "6", "tblNtlogUser.Loguser" }, { "7", "tblAssets.Domain" }, { "8", "tblNtlogMessage.Message" },
            { "9", "tblComputersystem.Domainrole" }
        };
        /// <summary>
        /// Operators by number; both LIKE forms match the value anywhere in the field.
        /// </summary>
        private static readonly Dictionary<string, string> Operators = new Dictionary<string, string> { { "1", "=" }, { "2", "<>" }, { "3", "LIKE" }, { "4", "NOT LIKE" } };

        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref DataTable domainroles, ref XElement filters, ref string height, ref DataTable ntlogfiles,
            ref DataTable result, ref DataTable sources, ref string title, ref TextBox txtdays, ref TextBox txttitle, ref TextBox txttop, ref TextBox txtheight, ref TextBox nrFilters)
        {
            var page = (BaseControl)sender;
            HttpRequest request = HttpContext.Current.Request;
            WidgetForm.Action = page.FormAction;
            // These lookup tables are handed back to the page for its filter choices and are not
            // used in the query.
            domainroles = DB.ExecuteDataset("SELECT Domainrole, Domainrolename FROM tsysDomainroles ORDER BY Domainrole");
            ntlogfiles = DB.ExecuteDataset("SELECT LogfileID, Logfile FROM tblNtlogFile ORDER BY Logfile");
            sources = DB.ExecuteDataset("SELECT SourcenameID, Sourcename FROM tblNtlogSource ORDER BY Sourcename");
            if (page.IsSaveState())
            {
                var posted = new XElement("filters");
                int count;
                int.TryParse(request[nrFilters.UniqueID], out count);
                // A posted filter is saved only if its selector and operator are keys of Fields
                // and Operators. Load depends on this, because below it indexes both maps with the
                // stored keys without checking them.
                for (int i = 1; i <= count; i++)
                    if (Fields.ContainsKey(request["selec" + i] ?? "") && Operators.ContainsKey(request["oper" + i] ?? ""))
                        posted.Add(new XElement("filter", new XElement("selector", request["selec" + i]), new XElement("operator", request["oper" + i]), new XElement("filter", request["filter" + i] ?? "")));
                // Days, height and top fall back to 7, 300 and 50 unless they are positive
                // numbers; the title is stored as posted.
                page.State = new XElement("state", new XElement("title", request[txttitle.UniqueID] ?? ""), new XElement("days", Number(request[txtdays.UniqueID], 7)),
                    new XElement("height", Number(request[txtheight.UniqueID], 300)), new XElement("top", Number(request[txttop.UniqueID], 50)), posted);
                page.SaveState();
            }
            else
                page.LoadState();
            // Without saved state, the same defaults are used, with the title Events and no
            // filters.
            XElement state = page.State ?? new XElement("state", new XElement("title", "Events"), new XElement("days", 7), new XElement("height", 300), new XElement("top", 50), new XElement("filters"));
            title = (string)state.Element("title");
            height = (string)state.Element("height");
            filters = state.Element("filters");
            txttitle.Text = title;
            txtdays.Text = (string)state.Element("days");
            txtheight.Text = height;
            txttop.Text = (string)state.Element("top");
            nrFilters.Text = filters.Elements().Count().ToString();

            // @since is parameter 0, so the filters' parameters are numbered from @f1.
            var parameters = new List<System.Data.IDbDataParameter> { DB.NewDBParameter("@since", DateTime.Now.AddDays(-(int)state.Element("days"))) };
            string where = "";
            foreach (XElement filter in filters.Elements())
            {
                // For example, selector 7, operator 3 and value corp add " AND tblAssets.Domain
                // LIKE @f1" with @f1 set to %corp%. The number comes from parameters.Count, read
                // before the Add, so the name in the clause and the parameter match.
                string op = Operators[(string)filter.Element("operator")], value = (string)filter.Element("filter");
                where += " AND " + Fields[(string)filter.Element("selector")] + " " + op + " @f" + parameters.Count;
                parameters.Add(DB.NewDBParameter("@f" + parameters.Count, op.Contains("LIKE") ? "%" + value + "%" : value));
            }
            // top is an int read from the state, so it is joined into the SQL as a number.
            result = DB.ExecuteDataset("SELECT TOP " + (int)state.Element("top") + @" tblAssets.AssetID, tblAssets.AssetName, tblNtlog.Eventtype, tblNtlog.Eventcode AS eventcode,
                tblNtlogSource.Sourcename, tblNtlogMessage.Message, tblNtlog.TimeGenerated FROM tblNtlog
                INNER JOIN tblAssets ON tblAssets.AssetID = tblNtlog.AssetID
                LEFT OUTER JOIN tblComputersystem ON tblComputersystem.AssetID = tblNtlog.AssetID
                LEFT OUTER JOIN tblNtlogSource ON tblNtlogSource.SourcenameID = tblNtlog.SourcenameID
                LEFT OUTER JOIN tblNtlogMessage ON tblNtlogMessage.MessageID = tblNtlog.MessageID
                LEFT OUTER JOIN tblNtlogUser ON tblNtlogUser.LoguserID = tblNtlog.Loguserid
                WHERE tblNtlog.TimeGenerated >= @since" + where + " ORDER BY tblAssets.AssetName, tblNtlogSource.Sourcename, tblNtlog.TimeGenerated DESC", parameters.ToArray());
        }

        /// <summary>
        /// Returns value as a number when it parses and is positive, or otherwise; for example,
        /// "0", "-3" and "abc" all give the fallback.
        /// </summary>
        private static int Number(string value, int otherwise)
        {
            int number;
            return int.TryParse(value, out number) && number > 0 ? number : otherwise;
        }
    }
}
