/*
 * Builds the asset error page entirely in code. OnPreInit attaches the page to the asset.master
 * master page and fills its two content placeholders: "assethead" stays empty and "assetdetail" is
 * drawn by RenderDetail. RenderDetail checks website access, loads the errors for the asset id in
 * the request through AssetErrorController and AssetErrorRepository, and writes a table with one
 * row per error. A help box linking to a troubleshooting guide follows. Every error field is
 * HTML-encoded before output.
 */
#region

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Web;
using System.Web.UI;
using LS;
using LS.Controllers;
using LS.DAL;
using LS.Models.Assets;

#endregion

public class Asset_errors : System.Web.UI.Page
{
    protected override void OnPreInit(EventArgs e)
    {
        ContentType = "text/html";
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
        // The master page path is relative to this page's folder, one level up.
        MasterPageFile = "..\\asset.master";
        // Turns on request validation, so query, form and cookie values are checked for markup
        // when they are read.
        Request.ValidateInput();

        // An empty template, so the master's head placeholder renders nothing for this page.
        AddContentTemplate("assethead", new CompiledTemplateBuilder(container => { }));
        AddContentTemplate("assetdetail",
            new CompiledTemplateBuilder(container => container.SetRenderMethodDelegate(RenderDetail)));

        base.OnPreInit(e);
    }

    private void RenderDetail(HtmlTextWriter writer, Control container)
    {
        writer.Write("\n");
        // Access is checked before any asset data is fetched.
        General.CheckWebsiteAccess();
        // int.Parse throws when assetid is missing or not an integer, so the page needs a numeric
        // assetid in the query, form or cookies.
        List<AssetError> errors =
            new AssetErrorController(new AssetErrorRepository()).GetAll(int.Parse(Request["assetid"]));
        // The user's date format is read once and reused for every row.
        string dateFormat = LS.User.Current().DateTimeFormat;

        writer.Write("\n<table width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"0\" class=\"boxg\">\n    <tr>\n        <td>\n");
        writer.Write("            <table width=\"100%\" border=\"0\" cellpadding=\"1\" cellspacing=\"0\" bgcolor=\"#FFFFFF\" >\n");
        writer.Write("                <tr>\n");
        writer.Write("                    <td class=\"tblcell\">&nbsp;</td>\n");
        writer.Write("                    <td align=\"left\" class=\"tblcell\">Type</td>\n");
        writer.Write("                    <td align=\"left\" class=\"tblcell\">Item</td>\n");
        writer.Write("                    <td align=\"left\" class=\"tblcell\">Message</td>\n");
        writer.Write("                    <td align=\"left\" class=\"tblcell\">Time </td>\n");
        writer.Write("                    <td align=\"left\" class=\"tblcell\">&nbsp;</td>\n");
        writer.Write("                </tr>\n");

        // Counting starts at 0 here, so the first error row gets the "ne" class, the opposite of
        // the BitLocker panel.
        int row = 0;
        // With no errors only the header row is written, and no empty-list message is shown.
        foreach (AssetError error in errors)
        {
            writer.Write("                    <tr ");
            if (row % 2 == 0)
            {
                writer.Write("class=\"ne\"");
            }
            writer.Write(">\n");
            writer.Write("                        <td width=\"16\" align=\"center\" valign=\"middle\" class=\"stippel\"><img src=\"");
            writer.Write(General.PathPrefix());
            writer.Write("images/warning-orange16.png\" width=\"12\" height=\"12\" alt=\"\" /></td>\n");
            writer.Write("                        <td align=\"left\" class=\"stippel\" style=\"width: 200px;\">");
            // ErrorMsg fills the Type column, CfgName the Item column and ErrorText the Message
            // column.
            writer.Write(HttpUtility.HtmlEncode(error.ErrorMsg));
            writer.Write("</td>\n                        <td align=\"left\" class=\"lef\" style=\"width: 150px;\">");
            writer.Write(HttpUtility.HtmlEncode(error.CfgName));
            writer.Write("</td>\n                        <td class=\"lef\" style=\"word-break: break-word; width: 500px;\" >");
            writer.Write(HttpUtility.HtmlEncode(error.ErrorText));
            writer.Write("</td>\n                        <td align=\"right\" class=\"left\" style=\"white-space: nowrap\">\n                            ");
            // Invariant culture keeps month and day names the same whatever the server culture is.
            writer.Write(HttpUtility.HtmlEncode(error.LastChanged.ToString(dateFormat, CultureInfo.InvariantCulture)));
            writer.Write("\n                        </td>\n                        <td align=\"right\" class=\"lef\">&nbsp;</td>\n                    </tr>\n");
            row++;
        }

        writer.Write("            </table>\n        </td>\n    </tr>\n    </table>\n");
        // The help box is a separate left-aligned table written after the error table closes.
        writer.Write("    <table border=\"0\" align=\"left\" cellpadding=\"4\" cellspacing=\"4\">\n        <tr>\n            <td>\n                <img src=\"");
        writer.Write(General.PathPrefix());
        writer.Write("images/hand.png\" width=\"16\" height=\"16\" align=\"absbottom\" />&nbsp;\n");
        writer.Write("                Find solutions to common problems in the <a href=\"https://community.example/scanning-troubleshooting-guide\" style=\"color: #f88f00; font-weight: bold;\" target=\"_blank\">troubleshooting guide</a>.\n");
        writer.Write("            </td>\n        </tr>\n    </table>\n");
    }
}
