using System.Data;
using System.Linq;
using System.Web;
using LS.Models.InfoBlocks;

namespace LS.WS
{
    /// <summary>
    /// The notice that InfoBlock.aspx shows inside another page: the one of tsysInfoBlocks for the block's type (type),
    /// or the fixed one (static), as the element id, shown at once or not (display) and with the script function to
    /// call (func). None stands there for a type, or the user closed it (GlobalActions.aspx): the page shows nothing.
    /// </summary>
    public static class InfoBlockPage
    {
        public static void Load(ref InfoBlockModel InfoBlockObject, ref string ElementId, ref bool Display, ref string CallbackFunction)
        {
            HttpRequest request = HttpContext.Current.Request;
            ElementId = request["id"];
            Display = request["display"] == "1";
            CallbackFunction = request["func"];
            bool isStatic = !string.IsNullOrEmpty(request["static"]);
            int id;
            if (!int.TryParse(isStatic ? request["static"] : request["type"], out id)) return;
            DataRow row = DB.ExecuteDataset("SELECT InfoBlockId, Title, Description, Color, Icon, Url, Link, IsGlobal FROM tsysInfoBlocks WHERE " + (isStatic ? "InfoBlockId" : "Type") + @" = @id
    AND InfoBlockId NOT IN (SELECT InfoBlockId FROM tsysInfoBlocksHidden WHERE UserId IS NULL OR UserId = @userId)",
                DB.NewDBParameter("@id", id), DB.NewDBParameter("@userId", User.Current().UserId)).Rows.Cast<DataRow>().FirstOrDefault();
            if (row == null) return;
            InfoBlockObject = new InfoBlockModel
            {
                InfoBlockId = (int)row["InfoBlockId"], Title = row["Title"].ToString(), Description = row["Description"].ToString(), Color = row["Color"].ToString(),
                Icon = row["Icon"].ToString(), Url = row["Url"].ToString(), Link = row["Link"].ToString(), IsGlobal = (bool)row["IsGlobal"], IsStatic = isStatic
            };
        }
    }
}
