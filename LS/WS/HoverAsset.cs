/*
 * Builds the hover card for one popup reference taken from the "comp" request value. Load splits
 * the value on "||" and picks one builder by the number of parts and the prefix. That builder
 * fills the model's title, icon, link and label/value rows from a database query, a cache or a
 * controller lookup. Add keeps only rows that have text, and Date formats dates in the current
 * user's format. A value no branch matches, or a record that can't be found, gives back an empty
 * model.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using LS.Controllers;
using LS.Controllers.Helpdesk;
using LS.DAL;
using LS.Enums;
using LS.Models.AzureAd;
using LS.Models.Helpdesk;
using LS.Models.ViewModels;

namespace LS.WS
{
    /// <summary>
    /// hoverasset.aspx?comp=: the hover card of ralvorix.js's popups (their <c>rel</c>): an asset (its id), a
    /// directory user (<c>u||domain||name</c>), a helpdesk user (<c>hdu||userid</c>), a ticket (<c>hdi||ticketid</c>), an Entra ID
    /// user (<c>upn||upn</c>) or a calendar event (<c>cal||scheduleid</c>). The help texts (<c>hpt||n</c>) get no card: their texts
    /// are not among the files.
    /// </summary>
    public static class HoverAsset
    {
        public static HoverAssetViewModel Load()
        {
            // StringSplitOptions.None keeps empty parts, so "u||CORP||" still has three parts,
            // with an empty name. A missing value becomes "", which splits to one empty part; that
            // part fails TryParse and matches no branch.
            string[] rel = (HttpContext.Current.Request["comp"] ?? "").Split(new[] { "||" }, StringSplitOptions.None);
            var model = new HoverAssetViewModel();
            int id;
            // A bare number is an asset id. For example, "1234" splits to one part and goes to
            // Asset(model, 1234), while "hdi||42" splits to two parts and goes to Ticket.
            if (rel.Length == 1 && int.TryParse(rel[0], out id)) Asset(model, id);
            else if (rel.Length == 3 && rel[0] == "u") DirectoryUser(model, rel[1], rel[2]);
            else if (rel.Length == 2 && rel[0] == "hdu" && int.TryParse(rel[1], out id)) HelpdeskUser(model, id);
            else if (rel.Length == 2 && rel[0] == "hdi" && int.TryParse(rel[1], out id)) Ticket(model, id);
            else if (rel.Length == 2 && rel[0] == "upn") AzureAdUser(model, Uri.UnescapeDataString(rel[1])); // most callers url-encode the upn in rel
            else if (rel.Length == 2 && rel[0] == "cal" && int.TryParse(rel[1], out id)) CalendarEvent(model, id);
            // The model is returned even when nothing was filled in, so the caller gets an empty
            // card and not an error.
            return model;
        }

        private static void Asset(HoverAssetViewModel model, int id)
        {
            // Asset types are joined with an inner join, so an asset whose type has no row gets no
            // card. Custom data, state and OS are left joins, so missing values come back as
            // DBNull, and Add drops those rows.
            DataTable asset = DB.ExecuteDataset(@"SELECT tblAssets.AssetID, tblAssets.AssetName, tsysAssetTypes.AssetTypename, tsysAssetTypes.AssetTypeIcon16,
    tblAssets.IPAddress, tblAssets.Domain, tblAssets.Description, tsysOS.OSname, tblAssetCustom.Manufacturer, tblAssetCustom.Model,
    tblAssetCustom.Serialnumber, tblState.Statename, tblAssets.Username, tblAssets.Userdomain, tblAssets.Lastseen
FROM tblAssets INNER JOIN tsysAssetTypes ON tsysAssetTypes.AssetType = tblAssets.Assettype
    LEFT OUTER JOIN tblAssetCustom ON tblAssetCustom.AssetID = tblAssets.AssetID LEFT OUTER JOIN tblState ON tblState.State = tblAssetCustom.State
    LEFT OUTER JOIN tsysOS ON tsysOS.OScode = tblAssets.OScode
WHERE tblAssets.AssetID = @id", DB.NewDBParameter("@id", id));
            // When no row is found, the model stays untouched.
            if (asset.Rows.Count == 0) return;
            DataRow row = asset.Rows[0];
            model.Title = row["AssetName"].ToString();
            model.Icon = "images/" + row["AssetTypeIcon16"];
            model.Link = "asset.aspx?AssetID=" + id;
            Add(model, "Type", row["AssetTypename"]);
            Add(model, "IP address", row["IPAddress"]);
            Add(model, "Domain", row["Domain"]);
            Add(model, "Description", row["Description"]);
            Add(model, "OS", row["OSname"]);
            Add(model, "Manufacturer", row["Manufacturer"]);
            Add(model, "Model", row["Model"]);
            Add(model, "Serial number", row["Serialnumber"]);
            Add(model, "State", row["Statename"]);
            // Joins the domain and user name, for example "CORP" and "jdoe" give "CORP\jdoe". An
            // empty or DBNull user name yields "", so Add leaves the row out.
            Add(model, "Last user", row["Username"].ToString() == "" ? "" : row["Userdomain"] + "\\" + row["Username"]);
            // A DBNull Lastseen is not a DateTime, so Date returns "" and the row is dropped.
            Add(model, "Last seen", Date(row["Lastseen"]));
        }

        private static void DirectoryUser(HoverAssetViewModel model, string domain, string name)
        {
            DataTable user = DB.ExecuteDataset("SELECT Displayname, Title, Department, Company, Office, email FROM tblADusers WHERE Userdomain = @domain AND Username = @name",
                DB.NewDBParameter("@domain", domain), DB.NewDBParameter("@name", name));
            // Title, icon and link are set before the row check, so a name that is not in
            // tblADusers still gets a card that links to the user page, only without detail rows.
            model.Title = domain + "\\" + name;
            model.Icon = "images/user.png";
            model.Link = "user.aspx?username=" + HttpUtility.UrlEncode(name) + "&userdomain=" + HttpUtility.UrlEncode(domain);
            if (user.Rows.Count == 0) return;
            // The column names also serve as the row labels.
            foreach (string column in new[] { "Displayname", "Title", "Department", "Company", "Office" }) Add(model, column, user.Rows[0][column]);
            Add(model, "E-mail", user.Rows[0]["email"]);
        }

        private static void HelpdeskUser(HoverAssetViewModel model, int id)
        {
            DataTable user = DB.ExecuteDataset("SELECT username, userdomain, name, email, telephone, mobile, company, department FROM htblusers WHERE userid = @id",
                DB.NewDBParameter("@id", id));
            if (user.Rows.Count == 0) return;
            DataRow row = user.Rows[0];
            // Uses the user name as the title when the display name is empty.
            model.Title = row["name"].ToString() == "" ? row["username"].ToString() : row["name"].ToString();
            model.Icon = "images/user.png";
            model.Link = "hduser.aspx?uid=" + id;
            Add(model, "User", row["userdomain"].ToString() == "" ? row["username"] : row["userdomain"] + "\\" + row["username"]);
            Add(model, "E-mail", row["email"]);
            Add(model, "Telephone", row["telephone"]);
            Add(model, "Mobile", row["mobile"]);
            Add(model, "Company", row["company"]);
            Add(model, "Department", row["department"]);
        }

        private static void Ticket(HoverAssetViewModel model, int id)
        {
            // Tickets marked deleted are filtered out and get no card. The reporting user and the
            // agent come from left joins, so a ticket without them still shows, with those values
            // as DBNull.
            DataTable ticket = DB.ExecuteDataset(@"SELECT htblticket.subject, htblticket.tickettypeid, htblticket.ticketstateid, htblticket.priority, htblticket.[date],
    htblticket.lastchanged, fromuser.name AS fromname, fromuser.username AS fromusername, agentuser.name AS agentname
FROM htblticket LEFT OUTER JOIN htblusers AS fromuser ON fromuser.userid = htblticket.fromuserid
    LEFT OUTER JOIN htblagents ON htblagents.agentid = htblticket.agentid LEFT OUTER JOIN htblusers AS agentuser ON agentuser.userid = htblagents.userid
WHERE htblticket.ticketid = @id AND htblticket.deleted = 0", DB.NewDBParameter("@id", id));
            if (ticket.Rows.Count == 0) return;
            DataRow row = ticket.Rows[0];
            // For example, ticket 42 with the subject "Printer broken" gets the title "#42:
            // Printer broken".
            model.Title = "#" + id + ": " + row["subject"];
            // The type id, as a string, is the cache key for both the icon URL and, further down,
            // the type name. State and priority are looked up the same way in their own cache
            // items.
            model.Icon = CacheController.GetItemFromCache(CacheItem.HelpdeskTicketTypes, TranslationAttribute.IconUrl, row["tickettypeid"].ToString());
            model.Link = "helpdesk/ticket.aspx?tid=" + id;
            Add(model, "Type", CacheController.GetItemFromCache(CacheItem.HelpdeskTicketTypes, TranslationAttribute.Name, row["tickettypeid"].ToString()));
            Add(model, "State", CacheController.GetItemFromCache(CacheItem.HelpdeskTicketStates, TranslationAttribute.Name, row["ticketstateid"].ToString()));
            Add(model, "Priority", CacheController.GetItemFromCache(CacheItem.TicketPriority, TranslationAttribute.Name, row["priority"].ToString()));
            // Convert.ToString turns a DBNull name from the left join into "", so the card falls
            // back to the user name.
            Add(model, "From", Convert.ToString(row["fromname"]) == "" ? row["fromusername"] : row["fromname"]);
            Add(model, "Agent", row["agentname"]);
            Add(model, "Date", Date(row["date"]));
            Add(model, "Last changed", Date(row["lastchanged"]));
        }

        private static void AzureAdUser(HoverAssetViewModel model, string upn)
        {
            // When no user is found for the UPN, the card stays empty.
            AzureAdUser user = new AzureAdController(new AzureAdRepository()).GetAzureAdUserByUpn(upn);
            if (user == null) return;
            model.Title = string.IsNullOrEmpty(user.DisplayName) ? user.UserPrincipalName : user.DisplayName;
            model.Icon = "images/azureAd16.png";
            // The link is built from the UPN on the returned record, URL-encoded.
            model.Link = "user.aspx?upn=" + HttpUtility.UrlEncode(user.UserPrincipalName);
            Add(model, "User principal name", user.UserPrincipalName);
            Add(model, "Job title", user.JobTitle);
            Add(model, "Department", user.Department);
            Add(model, "Company", user.CompanyName);
            Add(model, "E-mail", user.Mail);
            Add(model, "Mobile", user.MobilePhone);
            // A user with no manager gives "", so that row is dropped.
            Add(model, "Manager", user.Manager == null ? "" : user.Manager.DisplayName);
        }

        private static void CalendarEvent(HoverAssetViewModel model, int id)
        {
            // Events that are missing from the cache or flagged Deleted get no card.
            Event ev = EventController.GetCachedEvent(id);
            if (ev == null || ev.Deleted) return;
            model.Title = ev.Title;
            // A repeating event gets "images/date_repeat.png", any other event gets
            // "images/date.png".
            model.Icon = "images/date" + (ev.IsRepeating ? "_repeat" : "") + ".png";
            model.Link = "Calendar/Default.aspx?eid=" + id;
            Add(model, "Start", Date(ev.Start));
            Add(model, "End", Date(ev.End));
            Add(model, "Repeat", ev.Summary);
            Add(model, "Created by", ev.Creator == null ? "" : ev.Creator.Client.Name);
        }

        private static string Date(object value)
        {
            // Anything that is not a DateTime, such as DBNull or null, gives "", which Add then
            // drops.
            return value is DateTime ? ((DateTime)value).ToString(User.Current().DateTimeFormat) : "";
        }

        /// <summary>A row of the card; one without a value is left out.</summary>
        private static void Add(HoverAssetViewModel model, string label, object value)
        {
            // Convert.ToString returns "" for both null and DBNull, so database gaps and missing
            // properties are skipped alike. Rows appear in the order Add is called.
            string text = Convert.ToString(value);
            if (text != "") model.Rows.Add(new KeyValuePair<string, string>(label, text));
        }
    }
}
