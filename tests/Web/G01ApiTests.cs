/*
 * Tests the helpdesk API, called with a key and without signing in. Each test inserts the key,
 * makes calls through Call, which puts the key in front of every query, and checks the JSON text
 * of each answer. It then deletes the tickets, notes, users, custom fields and key it made in
 * finally, so that the shared database is left clean for the other tests.
 */
using System;
using System.Net.Http;
using Xunit;

namespace Tests.Web
{
    /// <summary>The helpdesk API (api.aspx) as configuration/Api/HelpdeskApi.aspx documents it, called with a key and no sign-in.</summary>
    [Collection("Web")]
    public class G01ApiTests
    {
        private readonly WebConsole site;

        public G01ApiTests(WebConsole site)
        {
            this.site = site;
        }

        private static string Call(HttpClient client, string query)
        {
            return client.GetStringAsync("api.aspx?Key=g01-api-key&" + query).Result;
        }

        [Fact]
        public void A_ticket_is_made_answered_linked_to_an_asset_found_and_closed()
        {
            Sql.Execute(site.Database, "INSERT INTO tsysApiKeys (description, [key]) VALUES ('G01', 'g01-api-key')");
            Sql.Execute(site.Database, "INSERT INTO tblAssets (AssetUnique, AssetName, Assettype, IPAddress) VALUES ('API-PC', 'API-PC', -1, '10.9.8.7')");
            // The ticket id stays 0 if the ticket is never made. The cleanup then deletes no
            // ticket or notes.
            int ticket = 0;
            try
            {
                using (HttpClient client = site.NewClient())
                {
                    // The requester is named only by e-mail and display name. The API creates the
                    // user, as the User field in the answer shows.
                    string made = Call(client, "Action=AddTicket&Subject=Printer%20jam&Description=Tray%202&Email=g01api@corp.example&Displayname=Earl%20Api&Priority=High");
                    Assert.Contains("\"Success\":true,\"Message\":\"The creation was successful.\"", made);
                    // MAX(ticketid) gives the ticket just made, and its id is then checked in the
                    // answer.
                    ticket = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(ticketid) FROM htblticket"));
                    Assert.Contains("\"TicketID\":" + ticket + ",\"Subject\":\"Printer jam\",\"Description\":\"Tray 2\"", made);
                    Assert.Contains("\"Priority\":\"High\",\"State\":\"Open\"", made);
                    Assert.Contains("\"User\":\"Earl Api\"", made);                    // made from the e-mail and display name

                    // A note added with only the e-mail is credited to the user made for the
                    // ticket.
                    Assert.Contains("\"Text\":\"Any news\",\"User\":\"Earl Api\"", Call(client, "Action=AddNote&TicketID=" + ticket + "&Text=Any%20news&Email=g01api@corp.example"));
                    string notes = Call(client, "Action=GetNotes&TicketID=" + ticket);
                    Assert.Contains("{\"NoteID\":", notes);
                    // The ticket's description is stored as its first note, next to the note added
                    // above.
                    Assert.Contains("\"Text\":\"Tray 2\"", notes);                     // the description is its first note
                    Assert.Contains("\"Text\":\"Any news\"", notes);

                    // The asset is found by its IP address when it is added, and it is removed by
                    // its name.
                    Assert.Contains("\"Message\":\"The asset was added.\"", Call(client, "Action=AddAsset&TicketID=" + ticket + "&IPAddress=10.9.8.7"));
                    Assert.Contains("\"AssetName\":\"API-PC\",\"IPAddress\":\"10.9.8.7\"}]", Call(client, "Action=GetAssets&TicketID=" + ticket));
                    Assert.Contains("\"Message\":\"The asset was removed.\"", Call(client, "Action=RemoveAsset&TicketID=" + ticket + "&AssetName=API-PC"));
                    Assert.Contains("\"Assets\":[]", Call(client, "Action=GetAssets&TicketID=" + ticket));

                    Assert.Contains("\"Priority\":\"Low\",\"State\":\"Closed\"", Call(client, "Action=EditTicket&TicketID=" + ticket + "&State=Closed&Priority=Low"));
                    // The search by state and subject returns ticket ids only.
                    Assert.Contains("\"Tickets\":[" + ticket + "]", Call(client, "Action=SearchTickets&State=Closed&Subject=Printer%20jam"));
                    // A partial e-mail is enough to find the user.
                    Assert.Contains("\"Name\":\"Earl Api\"", Call(client, "Action=SearchUsers&Email=g01api@"));
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM htblnotes WHERE ticketid = @p0", ticket);
                Sql.Execute(site.Database, "DELETE FROM htblticket WHERE ticketid = @p0", ticket);
                Sql.Execute(site.Database, "DELETE FROM htblusers WHERE email = 'g01api@corp.example'");
                Sql.Execute(site.Database, "DELETE FROM tsysApiKeys WHERE [key] = 'g01-api-key'");
            }
        }

        [Fact]
        public void A_call_without_a_known_key_or_with_missing_values_is_refused()
        {
            Sql.Execute(site.Database, "INSERT INTO tsysApiKeys (description, [key]) VALUES ('G01', 'g01-api-key')");
            try
            {
                using (HttpClient client = site.NewClient())
                {
                    // A wrong key is refused before the action is looked at, so this call's ticket
                    // id is never checked.
                    Assert.Equal("{\"Success\":false,\"Message\":\"Invalid API key.\"}", client.GetStringAsync("api.aspx?Key=wrong&Action=GetTicket&TicketID=1").Result);
                    Assert.Equal("{\"Success\":false,\"Message\":\"The ticket doesn't exist.\"}", Call(client, "Action=GetTicket&TicketID=0"));
                    // Without an e-mail, no user can be found or made, so the ticket is refused. A
                    // subject and a description are given to rule out the other refusal.
                    Assert.Equal("{\"Success\":false,\"Message\":\"No user was found or could be created.\"}", Call(client, "Action=AddTicket&Subject=x&Description=y"));
                    Assert.Equal("{\"Success\":false,\"Message\":\"The priority 'Urgent' doesn't exist.\"}", Call(client, "Action=AddTicket&Subject=x&Description=y&Email=a@b.example&Priority=Urgent"));
                    // The description is missing while an e-mail is given, so the missing value is
                    // the only cause of this refusal.
                    Assert.Equal("{\"Success\":false,\"Message\":\"A subject and a description are required.\"}", Call(client, "Action=AddTicket&Subject=x&Email=a@b.example"));
                    Assert.Equal("{\"Success\":false,\"Message\":\"Unknown action.\"}", Call(client, "Action=Nothing"));
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM htblusers WHERE email = 'a@b.example'");
                Sql.Execute(site.Database, "DELETE FROM tsysApiKeys WHERE [key] = 'g01-api-key'");
            }
        }

        [Fact]
        public void A_tickets_custom_fields_are_set_with_it_edited_and_cleared()
        {
            Sql.Execute(site.Database, "INSERT INTO tsysApiKeys (description, [key]) VALUES ('G01', 'g01-api-key')");
            // One field of type 1 with a single value and one of type 5 with several values. The
            // g01 prefix lets the cleanup remove both with one LIKE.
            Sql.Execute(site.Database, "INSERT INTO htblcustomfields (name, type) VALUES ('g01error', 1)");
            Sql.Execute(site.Database, "INSERT INTO htblcustomfields (name, type) VALUES ('g01systems', 5)");
            int ticket = 0;
            try
            {
                using (HttpClient client = site.NewClient())
                {
                    // The custom fields go in as URL-escaped JSON. Traced: the "values" array
                    // ["a","b"] of the second field comes back as the single value "a,b".
                    string fields = Uri.EscapeDataString("{\"customFields\":[{\"name\":\"g01error\",\"value\":\"confirmed\"},{\"name\":\"g01systems\",\"values\":[\"a\",\"b\"]}]}");
                    Assert.Contains("\"CustomFields\":[{\"name\":\"g01error\",\"value\":\"confirmed\"},{\"name\":\"g01systems\",\"value\":\"a,b\"}]",
                        Call(client, "Action=AddTicket&Subject=Fields&Description=d&Email=g01cf@corp.example&CustomFields=" + fields));
                    ticket = Convert.ToInt32(Sql.Scalar(site.Database, "SELECT MAX(ticketid) FROM htblticket"));
                    // CustomFieldValues=e,f replaces the multi-valued field's value with "e,f".
                    Assert.Contains("\"CustomFieldName\":\"g01systems\",\"CustomFieldValue\":\"e,f\"", Call(client, "Action=EditTicketCustomField&TicketID=" + ticket + "&CustomFieldName=g01systems&CustomFieldValues=e,f"));
                    // After the first field is deleted, only the second field's row is left,
                    // holding "e,f".
                    Assert.Contains("\"Success\":true", Call(client, "Action=DeleteTicketCustomField&TicketID=" + ticket + "&CustomFieldName=g01error"));
                    Assert.Equal("e,f", Sql.Scalar(site.Database, "SELECT value FROM htblticketcustomfields WHERE ticketid = @p0", ticket));
                    Assert.Equal(1, Convert.ToInt32(Sql.Scalar(site.Database, "SELECT COUNT(*) FROM htblticketcustomfields WHERE ticketid = @p0", ticket)));
                    // An unknown field name is refused, and the message names the field.
                    Assert.Equal("{\"Success\":false,\"Message\":\"The custom field 'nofield' doesn't exist.\"}", Call(client, "Action=EditTicketCustomField&TicketID=" + ticket + "&CustomFieldName=nofield&CustomFieldValue=1"));
                }
            }
            finally
            {
                Sql.Execute(site.Database, "DELETE FROM htblticketcustomfields WHERE ticketid = @p0", ticket);
                Sql.Execute(site.Database, "DELETE FROM htblnotes WHERE ticketid = @p0", ticket);
                Sql.Execute(site.Database, "DELETE FROM htblticket WHERE ticketid = @p0", ticket);
                Sql.Execute(site.Database, "DELETE FROM htblusers WHERE email = 'g01cf@corp.example'");
                Sql.Execute(site.Database, "DELETE FROM htblcustomfields WHERE name LIKE 'g01%'");
                Sql.Execute(site.Database, "DELETE FROM tsysApiKeys WHERE [key] = 'g01-api-key'");
            }
        }
    }
}
