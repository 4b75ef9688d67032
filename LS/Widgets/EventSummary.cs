/*
 * Saves or loads the event summary settings (domain, days and computer role), then counts the
 * events per source and type, keeping the ten largest counts. Before any settings are saved,
 * result stays an empty table.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Xml.Linq;

namespace LS.Widgets
{
    /// <summary>
    /// The event summary widget (Controls/eventsummary.aspx): the events of the last days (0: all) by source and type,
    /// of the servers, the workstations or all computers, of one domain or all. Its settings are its state.
    /// </summary>
    public static class EventSummary
    {
        public static void Load(object sender, EventArgs e, ref HtmlForm WidgetForm, ref int dayss, ref string displaydomainrole, ref string domain, ref DataTable result,
            ref int thedomainrole, ref TextBox txtdomain, ref TextBox days, ref DropDownList domainrole)
        {
            var page = (BaseControl)sender;
            HttpRequest request = HttpContext.Current.Request;
            WidgetForm.Action = page.FormAction;
            // The item values are the role codes read back below: 0 for all, 2 for servers, 3 for
            // workstations.
            domainrole.Items.Add(new ListItem(Tr.Do("All computers"), "0"));
            domainrole.Items.Add(new ListItem(Tr.Do("Servers"), "2"));
            domainrole.Items.Add(new ListItem(Tr.Do("Workstations"), "3"));
            if (page.IsSaveState())
            {
                int posted;
                // Days falls back to 7 unless it is a non-negative number, so 0 is kept and later
                // means no date limit. The role falls back to 0 unless the posted value is one of
                // the three items.
                page.State = new XElement("state", new XElement("domain", (request[txtdomain.UniqueID] ?? "").Trim()),
                    new XElement("days", int.TryParse(request[days.UniqueID], out posted) && posted >= 0 ? posted : 7),
                    new XElement("domainrole", domainrole.Items.FindByValue(request[domainrole.UniqueID] ?? "") != null ? request[domainrole.UniqueID] : "0"));
                page.SaveState();
            }
            else
                page.LoadState();
            result = new DataTable();
            if (page.State == null) return;   // not set up yet
            txtdomain.Text = (string)page.State.Element("domain");
            dayss = (int)page.State.Element("days");
            days.Text = dayss.ToString();
            domainrole.SelectedValue = (string)page.State.Element("domainrole");
            thedomainrole = int.Parse(domainrole.SelectedValue);
            // For all computers the role label is empty, and an empty domain is shown as All
            // Domains.
            displaydomainrole = thedomainrole == 0 ? "" : domainrole.SelectedItem.Text;
            domain = txtdomain.Text == "" ? "All Domains" : txtdomain.Text;
            // Servers are Domainrole 2 and up, and workstations are below 2. A computer without a
            // tblComputersystem row has a null Domainrole, so it is counted only under all
            // computers.
            string role = thedomainrole == 2 ? " AND tblComputersystem.Domainrole >= 2" : thedomainrole == 3 ? " AND tblComputersystem.Domainrole < 2" : "";
            // @days = 0 skips the date test; otherwise, with 7 days, only events from the last
            // seven days before now count. An empty @domain skips the domain test.
            result = DB.ExecuteDataset(@"SELECT TOP 10 tblNtlogSource.Sourcename, tblNtlog.SourcenameID, tblNtlog.Eventtype, COUNT(tblNtlog.EventlogID) AS Total FROM tblNtlog
                INNER JOIN tblAssets ON tblAssets.AssetID = tblNtlog.AssetID
                INNER JOIN tblNtlogSource ON tblNtlogSource.SourcenameID = tblNtlog.SourcenameID
                LEFT OUTER JOIN tblComputersystem ON tblComputersystem.AssetID = tblNtlog.AssetID
                WHERE (@days = 0 OR tblNtlog.TimeGenerated >= @since) AND (@domain = '' OR tblAssets.Domain = @domain)" + role + @"
                GROUP BY tblNtlogSource.Sourcename, tblNtlog.SourcenameID, tblNtlog.Eventtype ORDER BY COUNT(tblNtlog.EventlogID) DESC",
                DB.NewDBParameter("@days", dayss), DB.NewDBParameter("@since", DateTime.Now.AddDays(-dayss)), DB.NewDBParameter("@domain", txtdomain.Text));
        }
    }
}
