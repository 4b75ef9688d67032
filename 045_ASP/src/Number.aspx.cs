/*
 * Widget control whose Page_Load loads its view model through LS.Widgets.Number.Load and sets the
 * save button's translated caption. PossibleIcons maps icon choices to image files.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using LS;

public partial class Widgets_Number : BaseControl
{
    public LS.Models.ViewModels.Widgets.NumberViewModel Viewmodel;

    /// <summary>
    /// "None" maps to an empty string, meaning no image file.
    /// </summary>
    public static readonly Dictionary<string, string> PossibleIcons = new Dictionary<string, string>
        {
            { "None", string.Empty },
            { "Info", "Info.png" },
            { "Warning", "warning-icon.png" },
            { "Error", "Error.png" },
            { "Lightbulb", "light48.png" },
            { "Users", "usersbig.png" },
            { "Computer", "computerbig.png" }
        };

    protected void Page_Load(object sender, EventArgs e)
    {
        // WidgetForm is passed by ref, so Load may replace it.
        Viewmodel = LS.Widgets.Number.Load(ref WidgetForm);
        save.Text = Tr.Do("Save Settings");
    }
}
