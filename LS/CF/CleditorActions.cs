using System;
using System.Web;

namespace LS.CF
{
    /// <summary>
    /// The editor's actions (cleditor/CleditorActions.aspx): the image that its upload form (action=imgupload, the file
    /// under the name given as "in") posts, answered as a data URL, as the editors hold the images dropped into them.
    /// A post without the page's token against cross-site request forgery is refused.
    /// </summary>
    public static class CleditorActions
    {
        public static void Load()
        {
            HttpContext context = HttpContext.Current;
            HttpRequest request = context.Request;
            if (request.HttpMethod != "POST" || request["action"] != "imgupload") return;
            if (request.Form[General.CsrfField] == null || request.Form[General.CsrfField] != context.Session[General.CsrfField] as string)
                throw new HttpException(403, Tr.Do("The form has expired, please try again"));
            HttpPostedFile file = request.Files[request["in"] ?? ""] ?? (request.Files.Count > 0 ? request.Files[0] : null);
            if (file == null || file.ContentLength == 0 || !(file.ContentType ?? "").StartsWith("image/"))
            {
                context.Response.Write(Tr.Do("Please choose an image"));
                context.Response.End();
            }
            var data = new byte[file.ContentLength];
            file.InputStream.Read(data, 0, data.Length);
            context.Response.Write("data:" + file.ContentType + ";base64," + Convert.ToBase64String(data));
            context.Response.End();
        }
    }
}
