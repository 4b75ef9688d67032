/*
 * Renders the BitLocker recovery key panel as raw HTML table rows, and only for users holding the
 * ViewBitLockerRecoveryKeys permission. Render writes a header row with the last AD scan time or a
 * "Not scanned yet." note, then one row per entry in Keys, or a "No information found." message
 * when Keys is empty. LastScan and Keys must already hold their values when Render runs. OnPreInit
 * turns off view state and validates request input before the page lifecycle goes on.
 */
#region

using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using LS;
using LS.Controllers.ActiveDirectory;
using LS.DAL;
using LS.DAL.ActiveDirectory;
using LS.Enums;
using LS.Helpers;
using LS.Models.ActiveDirectory;

#endregion

public partial class Asset_Bitlocker
{

    protected override void OnPreInit(EventArgs e)
    {
        // No view state is kept, so nothing rendered here is round-tripped in a hidden field.
        EnableViewState = false;
        Request.ValidateInput();
        base.OnPreInit(e);
    }

    protected override void Render(HtmlTextWriter writer)
    {
        // Without the permission the method writes nothing at all, not even the header row, so the
        // panel vanishes from the page.
        if (!LS.User.Current().IsInRole(Permission.ViewBitLockerRecoveryKeys))
        {
            return;
        }

        writer.Write("\n    <tr>\n        <td class=\"mhead\">\n            <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\n                <tr>\n                    <td>\n");
        if (LastScan.HasValue)
        {
            writer.Write("                            Last AD scan at ");
            // The scan time uses the current user's DateTimeFormat and is HTML-encoded, so format
            // text cannot inject markup.
            writer.Write(HttpUtility.HtmlEncode(LastScan.Value.ToString(LS.User.Current().DateTimeFormat)));
            writer.Write("\n");
        }
        else
        {
            writer.Write("                            Not scanned yet.\n");
        }
        writer.Write("                    </td>\n                </tr>\n            </table>\n        </td>\n    </tr>\n    <tr>\n        <td>\n");

        if (Keys.Count > 0)
        {
            writer.Write("                <table width=\"100%\" cellspacing=\"0\" cellpadding=\"1\" border=\"0\">\n                    <tbody>\n");
            // Counting starts at 1, so the first key row is plain and rows 2, 4, 6 get the "ne"
            // shading class.
            int row = 1;
            foreach (BitLockerRecoveryKey key in Keys)
            {
                writer.Write("                            <tr ");
                if (row % 2 == 0)
                {
                    writer.Write("class=\"ne\"");
                }
                writer.Write(">\n                                <td width=\"16\">\n                                    <img src=\"");
                writer.Write(General.PathPrefix());
                writer.Write("images/key.png\" alt=\"\" width=\"16\" height=\"16\" align=\"absbottom\"/>\n                                </td>\n                                <td>\n                                    ");
                // Recovery key text is encoded before it is written into the cell.
                writer.Write(HttpUtility.HtmlEncode(key.RecoveryKey));
                writer.Write("\n                                </td>\n                            </tr>\n");
                row++;
            }
            writer.Write("                    </tbody>\n                </table>\n");
        }
        else
        {
            writer.Write("                <div style=\"margin: 15px 5px;\">\n                    No information found.\n                </div>\n");
        }
        writer.Write("        </td>\n    </tr>\n");
    }
}
