using System.Collections.Generic;
using LS.DAL;
using LS.Models.Citrix;

namespace LS.Controllers.Citrix
{
    public static partial class CitrixHostController
    {
        /// <summary>The kinds of extra information of a XenServer host (tsysCitrixHostExtraInfoTypes), the host page's menu.</summary>
        public static List<CitrixHostExtraInfoType> GetExtraInfoTypes() => RowMapper.MapAll<CitrixHostExtraInfoType>(DB.ExecuteDataset("SELECT * FROM tsysCitrixHostExtraInfoTypes ORDER BY InfoTypeID"));

        /// <summary>The icon of a kind of extra information, or null.</summary>
        public static string GetExtraInfoTypeIcon(int infoTypeId) => GetExtraInfoTypes().Find(x => x.InfoTypeId == infoTypeId)?.ExtraInfoTypeIcon16;
    }
}
