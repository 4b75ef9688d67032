// Stand-in for the commercial ActiveQueryBuilder library's WebForms controls (not available here). The visual
// designer (tree, canvas, grid) is not rebuilt: the controls draw the frames that the report editor's script lays out
// and the status bar it writes its messages into; the script below gives the editor's SQL box to the page and sends
// its text to Handler.ashx, which keeps it in the page's query builder (QueryBuilderStore).
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using ActiveQueryBuilder.Web.Server;

namespace ActiveQueryBuilder.View.DatabaseSchemaView
{
    public enum ObjectsSortingType { None, NameAsc, NameDesc }
}

namespace ActiveQueryBuilder.Web.WebForms
{
    public class AqbControl : WebControl
    {
        public AqbControl(string cssClass) : base(HtmlTextWriterTag.Div) { CssClass = cssClass; }
    }

    public class QueryBuilderControl : AqbControl
    {
        public QueryBuilderControl() : base("qb-ui-querybuilder") { }
        public string Theme { get; set; }
        /// <summary>The id of the query builder (QueryBuilderStore) that the editor's SQL goes to.</summary>
        public string InstanceId { get; set; }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write("<script type=\"text/javascript\">window.AQB = { Web: { onApplicationReady: function (f) { $(function () { f(AQB.Web.QueryBuilder); }); },"
                + " QueryBuilder: { setEditor: function (e) { this.editor = e; $('.qb-ui-layout__bottom .qb-ui-editor').append(e.element); e.onChange(function () { AQB.Web.QueryBuilder.refreshSql(); }); },"
                + " refreshSql: function () { if (this.editor) $.ajax({ type: 'POST', url: '" + HttpUtility.JavaScriptStringEncode(ResolveUrl("~/ActiveQueryBuilder/Handler.ashx"))
                + "', data: { id: '" + HttpUtility.JavaScriptStringEncode(InstanceId) + "', sql: this.editor.getSql() }, async: false }); } } } };</script>");
        }
    }

    public class ObjectTreeView : AqbControl
    {
        public ObjectTreeView() : base("qb-ui-tree-view") { }
        public View.DatabaseSchemaView.ObjectsSortingType SortingType { get; set; }
    }

    public class SubQueryNavigationBar : AqbControl { public SubQueryNavigationBar() : base("qb-ui-subquery-navigation") { } }

    public class Canvas : AqbControl { public Canvas() : base("qb-ui-canvas") { } }

    public class Grid : AqbControl { public Grid() : base("ui-qb-grid") { } }

    public class SqlEditor : AqbControl { public SqlEditor() : base("qb-ui-editor") { } }

    public class StatusBar : AqbControl
    {
        public StatusBar() : base("qb-ui-editor-statusbar") { Style["display"] = "none"; }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.Write("<div class=\"qb-ui-editor-statusbar-message\"></div>");
        }
    }
}

namespace ActiveQueryBuilder.Web.Server
{
    /// <summary>Takes the SQL that an editor sends (id, sql) into its query builder; an unknown id answers 404.</summary>
    public class Handler : IHttpHandler
    {
        public bool IsReusable { get { return true; } }

        public void ProcessRequest(HttpContext context)
        {
            QueryBuilder builder = QueryBuilderStore.Get(context.Request.Form["id"]);
            if (builder == null)
            {
                context.Response.StatusCode = 404;
                return;
            }
            builder.SQL = context.Request.Form["sql"] ?? "";
        }
    }
}
