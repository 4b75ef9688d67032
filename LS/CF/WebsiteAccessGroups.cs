using System;
using System.Data;
using System.Linq;
using System.Web;
using LS.Models.ViewModels;

namespace LS.CF
{
    /// <summary>
    /// The Windows users and groups that may open the website (tsysWebsiteAccessGroups): the AD groups that the
    /// scanning service read (tblADGroups, copied by the WebUsers page's refreshadgroups) and custom names.
    /// An empty list of groups with access lets everyone in.
    /// </summary>
    public static class WebsiteAccessGroups
    {
        public static WebsiteAccessGroupsViewModel Load()
        {
            HttpRequest request = HttpContext.Current.Request;
            var model = new WebsiteAccessGroupsViewModel
            {
                IncludeWebsiteAccess = request["includewebsiteaccess"] != "0",
                Sort = request["sort"] == "found" ? "found" : "name",
                Order = request["order"] == "desc" ? "desc" : "asc",
                NameFilter = request["namefilter"] ?? "",
                FoundFilter = request["foundfilter"] ?? "-1"
            };
            int.TryParse(request["page"], out model.Page);
            string where = "WHERE WebsiteAccess = @access AND Name LIKE @name"
                + (model.FoundFilter == "1" ? " AND Found = 1" : model.FoundFilter == "0" ? " AND Found = 0" : "");
            var parameters = new Func<IDbDataParameter[]>(() => new[] { DB.NewDBParameter("@access", model.IncludeWebsiteAccess), DB.NewDBParameter("@name", "%" + model.NameFilter + "%") });
            model.Amount = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM tsysWebsiteAccessGroups " + where, parameters()));
            model.Groups = DB.ExecuteDataset("SELECT GroupId, Name, Found, Custom FROM tsysWebsiteAccessGroups " + where
                + " ORDER BY " + (model.Sort == "found" ? "Found" : "Name") + " " + model.Order, parameters());
            var shown = model.Groups.Clone();
            foreach (DataRow row in model.Groups.Rows.Cast<DataRow>().Skip(model.Page * WebsiteAccessGroupsViewModel.PageSize).Take(WebsiteAccessGroupsViewModel.PageSize))
                shown.ImportRow(row);
            model.Groups = shown;
            return model;
        }
    }
}
