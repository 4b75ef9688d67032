/*
 * Reads the maindet and subdet request values and picks the matching page settings
 * case-insensitively: first the main entry, then its sub entry. Separately, it builds HTML table
 * rows describing a keyboard layout, with each row's shading chosen by a running row count.
 */
using LS;
using LS.Controllers;
using LS.Models;
using LS.Models.Assets.Hardware;
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;

public partial class hardware : NoViewStatePage
{
    /// <summary>
    /// Stays null when either lookup in Page_Load finds no match.
    /// </summary>
    public HardwarePageSettings PageSettings { get; set; }
    public string MainDet { get; set; }
    public string SubDet { get; set; }
    /// <summary>
    /// Static, so one controller instance is shared by every request to this page.
    /// </summary>
    public static readonly KeyboardLayoutController keyboardLayoutController = new KeyboardLayoutController();
    /// <summary>
    /// LongRowFull puts this cell before each row's header and data cells and LongRowFiller after
    /// them.
    /// </summary>
    private const string LongRowPreface = "<td align=\"right\" valign=\"top\" class=\"stippel\" width=\"24\" style=\"white-space: nowrap\">&nbsp;&nbsp;&nbsp;</td>";
    private const string LongRowFiller = "</td><td valign=\"top\" class=\"stippel\" width=\"100%\">&nbsp;</td>";

    protected void Page_Load(object sender, EventArgs e)
    {
        // Missing values become empty strings, so the ToLowerInvariant calls below never see null.
        MainDet = Request["maindet"] ?? "";
        SubDet = Request["subdet"] ?? "";

        var hardwareSettings = GetHardwareWindowsSettings().Find(x => x.MainDet.ToLowerInvariant() == MainDet.ToLowerInvariant());

        if (hardwareSettings != null)
        {
            // Searched only when a main entry matched; Find returns the first match or null.
            PageSettings = hardwareSettings.SubDetSettings.Find(x => x.SubDet.ToLowerInvariant() == SubDet.ToLowerInvariant());
        }
    }

    private List<HardwareSettings> GetHardwareWindowsSettings()
    {
        var settings = new List<HardwareSettings>();

        return settings;
    }

    /// <summary>
    /// Gets the extra keyboard related details.
    /// </summary>
    /// <param name="identifier">The identifier.</param>
    /// <param name="rowCount">The number of rows in the table already.</param>
    /// <returns></returns>
    public string ExtraKeyboardLayout(string identifier, int rowCount)
    {
        // When no layout is found, an empty string is returned and no rows are added.
        KeyboardLayout keyboardLayout = keyboardLayoutController.GetKeyboardLayout(identifier);

        StringBuilder keyboardDataBuilder = new StringBuilder();

        if (keyboardLayout != null)
        {
            // The display name is encoded here and encode is false so the link markup survives;
            // the row is never empty because the link is always appended.
            keyboardDataBuilder.AppendLine(LongRowFull("Layout name", HttpUtility.HtmlEncode(keyboardLayout.DisplayName) + "<a href=\"https://kbdlayout.info/" + keyboardLayout.FileName + "\" target=\"_blank\"><img src=\"" + LS.General.PathPrefix() + "images/link.gif\" alt=\"link\" width=\"26\" height=\"12\"/></a>", rowCount, false));
            // Advancing the count gives the variant row the opposite shading, e.g. 4 then 5.
            rowCount++;
            keyboardDataBuilder.AppendLine(LongRowFull("Layout variant", keyboardLayout.Variant, rowCount));
        }

        return keyboardDataBuilder.ToString();
    }

    private string LongRowHeader(string name)
    {
        return "<td align=\"right\" valign=\"top\" class=\"stippel\" style=\"white-space: nowrap\"><b>" + HttpUtility.HtmlEncode(name) + ":&nbsp;</b></td>";
    }

    private string LongRowData(string data, bool encode = true)
    {
        return "<td valign=\"top\" class=\"stippel\" style=\"white-space: nowrap\">" + (encode ? HttpUtility.HtmlEncode(data) : data) + "</td>";
    }

    private string LongRowFull(string title, string data, int rowCount, bool encode = true)
    {
        // Empty data produces no row, though callers may already have advanced their count.
        if (String.IsNullOrEmpty(data))
        {
            return string.Empty;
        }

        // Even counts get the "ne" class and odd counts none: 4 gives "ne", 5 gives "".
        string rowColor = (rowCount % 2 == 0 ? "ne" : string.Empty);

        return "<tr class=\"" + rowColor + "\">" + LongRowPreface + LongRowHeader(title) + LongRowData(data, encode) + LongRowFiller + "</tr>";
    }
}
