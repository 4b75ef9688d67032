using System.Linq;
using System.Web;
using Newtonsoft.Json;

namespace LS.CF
{
    /// <summary>The icons that actions can show (the files in ~/actions), their names as a JSON list.</summary>
    public static class GetIcons
    {
        public static void Load()
        {
            HttpResponse response = HttpContext.Current.Response;
            response.Clear();
            response.ContentType = "application/json";
            response.Write(JsonConvert.SerializeObject(AssetPages.Icons().Where(f => f.Name != "Thumbs.db").Select(f => f.Name)));
            response.End();
        }
    }
}
