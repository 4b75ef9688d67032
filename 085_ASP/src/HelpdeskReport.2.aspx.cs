/*
 * Sets up a helpdesk report widget page during Page_Init. It registers the widget's translation
 * file and stores a caret-joined string of translated button labels in session. On the first
 * request it fills the report drop-down with translated report names, then restores any saved
 * selection, height, top and title from State.
 */
using LS;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class Widgets_HelpdeskReport : System.Web.UI.Page
{
    
    protected void Page_Init(object sender, EventArgs e)
    {
        string className = "widgets.helpdeskreport.translations";
        string fileName = Server.MapPath(LS.General.PathPrefix() + "widgets/helpdeskreport.translations.txt");
        // Registration must come before the Tr.Do calls below so the labels resolve from this
        // file.
        LS.Tr.RegisterTranslationsIfNeeded(className, fileName);
        Tr.TranslationEncoding encoding = Tr.TranslationEncoding.Html;

        // Every label is followed by a caret, so the stored string also ends with one.
        var tag = new System.Text.StringBuilder();
        tag.Append(LS.Tr.Do("New Report",Tr.TranslationEncoding.Attribute)).Append("^")
            .Append(LS.Tr.Do("Edit Report",Tr.TranslationEncoding.Attribute)).Append("^")
            .Append(LS.Tr.Do("Delete Report",Tr.TranslationEncoding.Attribute)).Append("^")
            .Append(LS.Tr.Do("Report type description",LS.Tr.TranslationEncoding.Attribute)).Append("^")
            .Append(LS.Tr.Do("Find",LS.Tr.TranslationEncoding.Attribute)).Append("^")
            .Append(LS.Tr.Do("Search",LS.Tr.TranslationEncoding.Attribute)).Append("^")
            .Append(LS.Tr.Do("Copy",LS.Tr.TranslationEncoding.Attribute)).Append("^");
        Session["tag"] = tag.ToString();

        // The list is filled only on the first request; postbacks keep the items already in the
        // control.
        if (!IsPostBack)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            string[] reports = { "Created by", "Assigned to", "Opened by", "Open tickets", "Modified tickets", "Closed tickets", "Assigned tickets", "New tickets", "Worked on tickets" };
            // Sorting uses the untranslated names, so the list follows their order, not the order
            // of the translated text.
            Array.Sort(reports);

            report.AppendDataBoundItems = true;
            foreach (string rep in reports)
            {
                // dict maps each translated name back to its untranslated name, which is also that
                // item's value.
                dict.Add(LS.Tr.Do(rep, encoding), rep);
                report.Items.Add(new ListItem(LS.Tr.Do(rep, encoding), rep));
            }

            //check for saved state of the widget
            if (State != null)
            {
                if (State.ReportState != null)
                {
                    try
                    {
                        // State.ReportState is looked up as translated text. A missing key throws,
                        // and the catch selects "Created by" instead.
                        report.SelectedValue = dict[State.ReportState];
                    }
                    catch
                    {
                        report.SelectedValue = "Created by";
                    }
                }
                if (State.HeightState != null) txtheight.Text = State.HeightState;
                if (State.TopState != null) txtTop.Text = State.TopState;
                if (State.TitleState != null) title = State.TitleState;
            }
        }
    }
}
