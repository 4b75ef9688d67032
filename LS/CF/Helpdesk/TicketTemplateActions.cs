using System.Data;
using System.Web;

namespace LS.CF.Helpdesk
{
    /// <summary>The ticket templates' actions (helpdesk/TicketTemplateActions.aspx): an image of a template's text.</summary>
    public static class TicketTemplateActions
    {
        /// <summary>Answers the file of a template's attachment (id: the template, cid: the content id its text names).</summary>
        public static void Load()
        {
            HttpContext context = HttpContext.Current;
            DataTable file = DB.ExecuteDataset(@"SELECT htblfiles.data, htbltemplateattachements.filename FROM htbltemplateattachements
                INNER JOIN htblfiles ON htblfiles.fileid = htbltemplateattachements.fileid WHERE htbltemplateattachements.templateid = @id AND htbltemplateattachements.contentid = @cid",
                DB.NewDBParameter("@id", int.Parse(context.Request["id"] ?? "0")), DB.NewDBParameter("@cid", context.Request["cid"] ?? ""));
            if (file.Rows.Count == 0) throw new HttpException(404, Tr.Do("File not found"));
            context.Response.ContentType = MimeMapping.GetMimeMapping(file.Rows[0]["filename"].ToString());
            context.Response.BinaryWrite((byte[])file.Rows[0]["data"]);
            context.Response.End();
        }

        /// <summary>A template's text whose inline images (src="cid:...") link to their files here, so that an editor shows them.</summary>
        public static string ParseImagesInText(string text, int templateId)
        {
            return text.Replace("src=\"cid:", "src=\"" + General.PathPrefix() + "helpdesk/TicketTemplateActions.aspx?id=" + templateId + "&cid=");
        }
    }
}
