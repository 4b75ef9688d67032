using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using LS.Enums;
using LS.WS.Exclude;

namespace LS.WS
{
    public static partial class HelpdeskActions
    {
        private static readonly string[] UserFields = { "email", "description", "address", "telephone", "mobile", "fax", "company", "department" };

        /// <summary>
        /// A ticket's user edited from the ticket (edittickclient, id: the user): the name (displayname, which the built-in
        /// admin's form does not post), the fields with their locks against scanning, the info and the picture (picture
        /// chosen, or delimg to remove it).
        /// </summary>
        private static void EditTicketUser(HttpRequest request, JsReturnObject ret)
        {
            var form = new NameValueCollectionReader(request);
            int user = form.Int("id", 0);
            if (user <= 0)
            {
                Error(ret, Tr.Do("Please select a user"));
                return;
            }
            var values = new List<System.Data.IDbDataParameter> { DB.NewDBParameter("@userId", user), DB.NewDBParameter("@info", form["info"]) };
            string set = "info = @info";
            foreach (string field in UserFields.Concat(request.Form["displayname"] != null ? new[] { "name" } : new string[0]))
            {
                set += ", " + field + " = @" + field + ", " + field + "Lock = @" + field + "Lock";
                values.Add(DB.NewDBParameter("@" + field, (field == "name" ? form["displayname"] : form[field]).Trim()));
                values.Add(DB.NewDBParameter("@" + field + "Lock", form[field + "lock"] == "on"));
            }
            if (form["delimg"] == "1" || form["picture"] != "")
            {
                set += ", img = @img";
                values.Add(DB.NewDBParameter("@img", form["delimg"] == "1" ? "" : form["picture"]));
            }
            DB.ExecuteNonQuery("UPDATE htblusers SET " + set + " WHERE userid = @userId", values.ToArray());
        }

        /// <summary>
        /// The tickets, notes and CC's of a user (id) moved to the user chosen (clientid): transferfromuser; mergewithaduser also
        /// deletes the first user, whom the Active Directory or workgroup user replaces.
        /// </summary>
        private static void TransferUser(string action, HttpRequest request, JsReturnObject ret)
        {
            int from = int.Parse(request["id"] ?? "0"), to;
            if (!int.TryParse((request.Form["clientid"] ?? "").Split(',')[0], out to) || to <= 0 || to == from)
            {
                Error(ret, Tr.Do("Please select a user"));
                return;
            }
            var ids = new[] { DB.NewDBParameter("@from", from), DB.NewDBParameter("@to", to) };
            foreach (DataRow row in DB.ExecuteDataset("SELECT ticketid FROM htblticket WHERE fromuserid = @from", DB.NewDBParameter("@from", from)).Rows)
                HelpdeskActions2.AddHistory(Convert.ToInt32(row[0]), HistoryType.UserTransfer, UserName(from), UserName(to));
            DB.ExecuteNonQuery("UPDATE htblticket SET fromuserid = @to WHERE fromuserid = @from", ids);
            DB.ExecuteNonQuery("UPDATE htblnotes SET userid = @to WHERE userid = @from", ids);
            DB.ExecuteNonQuery("UPDATE htblticketuserrelation SET userid = @to WHERE userid = @from", ids);
            foreach (string table in new[] { "htblnotehistory", "htbloldticketdata", "htbloldticketsubjects" })
                DB.ExecuteNonQuery("UPDATE " + table + " SET userid = @to WHERE userid = @from", ids);
            if (action == "mergewithaduser") DB.ExecuteNonQuery("DELETE FROM htblusers WHERE userid = @from", ids[0]);
        }

        /// <summary>The agents chosen (agentid: "3,5") as a ticket's subscribers, answered as rows of id and name.</summary>
        private static void SelectSubscribers(HttpRequest request, JsReturnObject ret)
        {
            foreach (string agent in (request.Form["agentid"] ?? "").Split(new[] { ',', '|' }, StringSplitOptions.RemoveEmptyEntries))
                ret.AddedRows.Add(new object[] { int.Parse(agent), AgentName(int.Parse(agent)) });
            if (ret.AddedRows.Count == 0) Error(ret, Tr.Do("Please select an agent"));
        }

        /// <summary>The knowledge base article chosen (kbid) for a link in a note: its id, name and the site's path.</summary>
        private static void SelectKnowledge(HttpRequest request, JsReturnObject ret)
        {
            DataTable article = DB.ExecuteDataset("SELECT kbid, name FROM htblknowledgebase WHERE kbid = @kbid", DB.NewDBParameter("@kbid", int.Parse(request.Form["kbid"] ?? "0")));
            if (article.Rows.Count == 0) Error(ret, Tr.Do("Please select an article"));
            else ret.AddedRows.Add(new object[] { article.Rows[0]["kbid"], article.Rows[0]["name"], General.PathPrefix() });
        }

        /// <summary>
        /// The e-mail address and language a user without an address submits (submitemail). The answer's first row holds 0 for no address, -1 when
        /// a user without a domain (from an e-mail) has the address, whom an administrator may merge on request, -2 when another
        /// user has it, else 1; and the address.
        /// </summary>
        private static void SubmitEmail(HttpRequest request, User user, JsReturnObject ret)
        {
            string email = (request.Form["email"] ?? "").Trim().ToLower();
            DataTable owner = DB.ExecuteDataset("SELECT userdomain FROM htblusers WHERE LOWER(email) = @email AND userid <> @userId",
                DB.NewDBParameter("@email", email), DB.NewDBParameter("@userId", user.UserId));
            int status = owner.Rows.Count == 0 ? 1 : owner.Rows[0]["userdomain"].ToString() == "" ? -1 : -2;
            if (!email.Contains("@"))
            {
                Error(ret, Tr.Do("Please fill in a valid e-mail address"));
                status = 0;
            }
            if (status == 1)
            {
                int language;
                int.TryParse(request.Form["language"], out language);
                DB.ExecuteNonQuery("UPDATE htblusers SET email = @email, language = @language WHERE userid = @userId", DB.NewDBParameter("@email", email),
                    DB.NewDBParameter("@language", language > 0 ? language : (int)user.Lang), DB.NewDBParameter("@userId", user.UserId));
                user.Lang = (Enums.Language)(language > 0 ? language : (int)user.Lang);
            }
            ret.AddedRows.Add(new object[] { status.ToString(), email });
        }
    }
}
