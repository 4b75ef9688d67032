/*
 * Three pages show cached helpdesk entries as plain text. Each one sets its master page and turns
 * off view state in PreInit, then in Page_Load hooks RenderContent onto the master's placeholder,
 * so the content comes from code rather than markup. RenderContent reads the id request value.
 * Zero or no value lists every cached entry, each followed by a rule line. Any other value writes
 * the matching entry, or "Item not found".
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Cache_KBCategory : System.Web.UI.Page
{
    protected void Page_PreInit(object sender, EventArgs e)
    {
        // The master page can only be set in PreInit or earlier, because ASP.NET throws
        // InvalidOperationException if it is assigned later in the lifecycle.
        MasterPageFile = "Cache.master";
        EnableViewState = false;
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        // The render delegate takes over the placeholder's rendering, so RenderContent supplies
        // its output.
        Master.FindControl("ContentPlaceHolder1").SetRenderMethodDelegate(RenderContent);
    }

    private void RenderContent(HtmlTextWriter writer, Control container)
    {
        writer.Write("\n    ");
        // A missing id becomes "0" and so lists everything. For example, id=5 looks up key 5,
        // while id=abc makes int.Parse throw FormatException.
        int id = int.Parse(Request["id"] ?? "0");
        var kbCategories = LS.Controllers.Helpdesk.KBCategoryController.GetClonedCachedKbCategories();

        if (id == 0) {
            foreach (var item in kbCategories.Values)
            {
                // Encoding happens before the newline replacement, so the entry's own text is
                // escaped but the inserted break tags stay as markup.
                Response.Write(HttpUtility.HtmlEncode(item).Replace("\n", "</br>"));
                Response.Write("__________________________________");
                Response.Write("</br></br>");
            }
        } else {
            // Checking the key first avoids indexing an id that is not cached and shows a message
            // instead.
            if (kbCategories.ContainsKey(id)) {
                Response.Write(HttpUtility.HtmlEncode(kbCategories[id]).Replace("\n", "</br>"));
            } else {
                Response.Write("Item not found");
            }
        }
    }
}

public partial class Cache_KBArticle : System.Web.UI.Page
{
    protected void Page_PreInit(object sender, EventArgs e)
    {
        // As in the category page, this must run in PreInit for the master page assignment to be
        // accepted.
        MasterPageFile = "Cache.master";
        EnableViewState = false;
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Master.FindControl("ContentPlaceHolder1").SetRenderMethodDelegate(RenderContent);
    }

    private void RenderContent(HtmlTextWriter writer, Control container)
    {
        writer.Write("\n    ");
        // Parsing works the same way as for categories: absent means list all, and non-numeric
        // input throws.
        int id = int.Parse(Request["id"] ?? "0");
        var kbArticles = LS.Controllers.Helpdesk.KBArticleController.GetClonedCachedArticles();

        if (id == 0)
        {
            foreach (var item in kbArticles.Values)
            {
                Response.Write(HttpUtility.HtmlEncode(item).Replace("\n", "</br>"));
                Response.Write("__________________________________");
                Response.Write("</br></br>");
            }
        }
        else
        {
            if (kbArticles.ContainsKey(id))
            {
                Response.Write(HttpUtility.HtmlEncode(kbArticles[id]).Replace("\n", "</br>"));
            }
            else
            {
                Response.Write("Item not found");
            }
        }
    }
}

public partial class Cache_HDReport : System.Web.UI.Page
{
    protected void Page_PreInit(object sender, EventArgs e)
    {
        MasterPageFile = "Cache.master";
        EnableViewState = false;
    }

    protected void Page_Load(object sender, EventArgs e)
    {
        Master.FindControl("ContentPlaceHolder1").SetRenderMethodDelegate(RenderContent);
    }

    private void RenderContent(HtmlTextWriter writer, Control container)
    {
        writer.Write("\n    ");
        // The id handling matches the other two pages, but the lookups go to the cached reports.
        int id = int.Parse(Request["id"] ?? "0");
        var reports = LS.Controllers.Helpdesk.HDReportController.GetClonedCachedReports();

        if (id == 0)
        {
            foreach (var item in reports.Values)
            {
                Response.Write(HttpUtility.HtmlEncode(item).Replace("\n", "</br>"));
                Response.Write("__________________________________");
                Response.Write("</br></br>");
            }
        }
        else
        {
            if (reports.ContainsKey(id))
            {
                // Encoding before replacing newlines keeps the report text escaped while the break
                // tags still render.
                Response.Write(HttpUtility.HtmlEncode(reports[id]).Replace("\n", "</br>"));
            }
            else
            {
                Response.Write("Item not found");
            }
        }
    }
}
