using Newtonsoft.Json;

namespace LS
{
    /// <summary>Values written to a page's script as JSON.</summary>
    public static class JSONHelper
    {
        public static string ToJSON(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
