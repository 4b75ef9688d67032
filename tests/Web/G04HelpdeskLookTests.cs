/*
 * Drives the helpdesk look actions handler, the ticket import page and the rich editor's image
 * upload over HTTP with one client per test, and asserts on the markup and JSON text that comes
 * back. Upload builds a multipart body from name/value pairs plus a fixed eight-byte file and
 * returns the response body. Field pulls a hidden input's value out of a fetched form so it can be
 * posted back with the next request. The look test changes settings and the logo, reads
 * HeaderExample.aspx to see them, and sets customheader back to 0 at the end.
 */
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests.Web
{
    /// <summary>The helpdesk look (configuration/HelpdeskLook/, G04), the ticket import page and the editor's image upload.</summary>
    [Collection("Web")]
    public class G04HelpdeskLookTests
    {
        /// <summary>
        /// Every action is appended to this query string, so Actions + "hdlogo" gives
        /// ...?action=hdlogo, and any extra parameters follow with &amp;.
        /// </summary>
        private const string Actions = "configuration/HelpdeskLook/HelpdeskLookActions.aspx?action=";
        private readonly WebConsole site;

        public G04HelpdeskLookTests(WebConsole site)
        {
            this.site = site;
        }

        /// <summary>Posts a file with the other fields of a form (multipart, as a browser does).</summary>
        private static string Upload(HttpClient client, string url, string field, string fileName, string type, params string[] fields)
        {
            var form = new MultipartFormDataContent();
            // fields is read in pairs, name then value, so an odd count throws
            // IndexOutOfRangeException on the last name; each name is wrapped in quotes for the
            // part's Content-Disposition header.
            for (int i = 0; i < fields.Length; i += 2) form.Add(new StringContent(fields[i + 1]), "\"" + fields[i] + "\"");
            // The same eight bytes are sent whatever type or file name is given, and the editor
            // test checks the encoded form of exactly these bytes.
            var file = new ByteArrayContent(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });
            file.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(type);
            form.Add(file, "\"" + field + "\"", "\"" + fileName + "\"");
            // Blocks on .Result until the answer arrives; the status code is not checked, only the
            // body text is returned.
            return client.PostAsync(url, form).Result.Content.ReadAsStringAsync().Result;
        }

        private static string Field(string form, string name)
        {
            // Matches name="..." followed by value="..." within one tag and HTML-decodes the
            // captured value; when there is no match the result is an empty string. The name goes
            // into the pattern unescaped.
            return System.Net.WebUtility.HtmlDecode(Regex.Match(form, "name=\"" + name + "\"[^>]*value=\"([^\"]*)\"").Groups[1].Value);
        }

        [Fact]
        public void The_helpdesk_look_keeps_its_settings_and_logo_which_its_header_example_shows()
        {
            using (HttpClient client = G12Client.Admin(site))
            {
                Assert.Contains("id=\"navigationLeft\"", client.GetStringAsync("configuration/HelpdeskLook/Default.aspx").Result);   // inside Config.master
                // editlook takes the setting in id and its new value in color, so the name setting
                // becomes "Service desk", which the header example must show below.
                Assert.Contains("\"Error\":false", G12Client.Post(client, Actions + "editlook", "id", "name", "color", "Service desk"));
                // Both flags are set to 1 before the header example is read, and that page then
                // shows the logo and the name.
                G12Client.Post(client, Actions + "editlook&id=showname&color=1&description=");
                G12Client.Post(client, Actions + "editlook&id=customheader&color=1&description=");
                // A setting id the handler does not know is refused with an error message instead
                // of being written.
                Assert.Contains("\"Emsg\":\"Unknown setting\"", G12Client.Post(client, Actions + "editlook", "id", "userid", "color", "1"));

                string form = client.GetStringAsync(Actions + "hdlogo").Result;
                // The __VIEWSTATE from the GET is posted back with the button; with no file part,
                // the page answers with an error closeIframe call.
                Assert.Contains("closeIframe('error: no file selected')", G12Client.Post(client, Actions + "hdlogo", "__VIEWSTATE", Field(form, "__VIEWSTATE"), "btnOK", "Upload"));
                Assert.Contains("closeIframe('ok')", Upload(client, Actions + "hdlogo", "FileLogo", "logo.png", "image/png", "__VIEWSTATE", Field(form, "__VIEWSTATE"), "btnOK", "Upload"));
                string header = client.GetStringAsync("configuration/HelpdeskLook/HeaderExample.aspx").Result;
                Assert.Contains("helpdesk/logo/logo.png", header);
                Assert.Contains("Service desk", header);
                // Deleting the logo takes it out of the header example, and customheader is then
                // turned back to 0 for the tests that follow.
                G12Client.Post(client, Actions + "deletelogo");
                Assert.DoesNotContain("helpdesk/logo/logo.png", client.GetStringAsync("configuration/HelpdeskLook/HeaderExample.aspx").Result);
                G12Client.Post(client, Actions + "editlook&id=customheader&color=0&description=");
            }
        }

        [Fact]
        public void The_ticket_import_page_opens_and_the_editor_answers_an_uploaded_image_with_its_form_token_only()
        {
            using (HttpClient client = G12Client.Admin(site))
            {
                Assert.Contains("Import Tickets", client.GetStringAsync("configuration/TicketTransfer/TicketTransfer.aspx").Result);
                // in and bn name the file input and the submit button that the form is built with,
                // and the form is checked for an input named imgfile.
                const string editor = "cleditor/CleditorActions.aspx?action=imgupload&in=imgfile&bn=submit1";
                string form = client.GetStringAsync(editor).Result;
                Assert.Contains("name=\"imgfile\" type=\"file\"", form);
                // With the token copied from the form, the answer is the posted bytes as a base64
                // data URI; a forged token gets no data URI at all.
                Assert.StartsWith("data:image/png;base64,iVBORw0KGgo", Upload(client, editor, "imgfile", "a.png", "image/png", "__RequestVerificationToken", Field(form, "__RequestVerificationToken")));
                Assert.DoesNotContain("data:image", Upload(client, editor, "imgfile", "a.png", "image/png", "__RequestVerificationToken", "forged"));
            }
        }
    }
}
