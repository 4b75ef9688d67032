/*
 * Writes the markup of an image-upload dialog when the request's action is imgupload: a file form
 * that posts into a hidden iframe, a URL text box and a button, with labels passed through
 * LS.Tr.Do.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class cleditor_CleditorActions : LS.NoViewStatePage
{
    /// <summary>
    /// Replaces page rendering without calling base.Render, so only the markup written here is
    /// emitted and any other action writes nothing.
    /// </summary>
    protected override void Render(HtmlTextWriter writer)
    {
        if (Request["action"] == "imgupload")
        {
            // Random.Next(0, 1000) gives 0 to 999, so number runs 1 to 1000; it is appended twice,
            // so 42 gives the iframe name __upload_iframe4242.
            double number = Math.Floor(new Random().Next(0, 1000) + 1d);
            string iframePrefix = "__upload_iframe" + number;
            string iframeName = HttpUtility.HtmlEncode(iframePrefix + number);
            // The in and bn request values become the file input's id and name and the button's
            // id, HTML-encoded before writing.
            string inputName = HttpUtility.HtmlEncode(Request["in"]);

            writer.Write("\n    <table cellpadding=\"0\" cellspacing=\"0\">\n        <tr><td>");
            writer.Write(LS.Tr.Do("Choose a File", LS.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write(":</td></tr>\n        <tr>\n            <td>\n                <form method=\"post\" enctype=\"multipart/form-data\" target=\"");
            writer.Write(iframeName);
            writer.Write("\">\n                    <input id=\"");
            writer.Write(inputName);
            writer.Write("\" name=\"");
            writer.Write(inputName);
            writer.Write("\" type=\"file\" style=\"margin-bottom: 5px; margin-top: 3px; width: 250px; height: 25px;\"/>\n                    ");
            writer.Write(LS.General.GetCsrfHtml());
            writer.Write("\n                </form>\n            </td>\n        </tr>\n        <tr><td>");
            writer.Write(LS.Tr.Do("Or enter a URL", LS.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write(":</td></tr>\n        <tr><td><input type=\"text\" size=\"40\" value=\"\" style=\"margin-bottom: 5px; margin-top: 3px; width: 250px; height: 22px;\"/></td></tr>\n        <tr><td><input type=\"button\" value=\"");
            writer.Write(LS.Tr.Do("Submit", LS.Tr.TranslationEncoding.Html, new object[0]));
            writer.Write("\" id=\"");
            writer.Write(HttpUtility.HtmlEncode(Request["bn"]));
            writer.Write("\"></td></tr>\n    </table>\n    <iframe style=\"width:0;height:0;border:0;\" name=\"");
            writer.Write(iframeName);
            writer.Write("\" />\n");
        }
    }
}
