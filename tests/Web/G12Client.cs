using System.Collections.Generic;
using System.Net.Http;

namespace Tests.Web
{
    /// <summary>Posts to the configuration pages' actions handlers as their scripts do.</summary>
    public static class G12Client
    {
        /// <summary>Posts name, value, name, value ... (a table row from ConfigTable.js, or a dialog's form with its __VIEWSTATE) and answers the reply.</summary>
        public static string Post(HttpClient client, string url, params string[] fields)
        {
            var form = new List<KeyValuePair<string, string>>();
            for (int i = 0; i < fields.Length; i += 2) form.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            return client.PostAsync(url, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result.Trim();
        }

        public static HttpClient Admin(WebConsole site)
        {
            HttpClient client = site.NewClient();
            WebConsole.LogIn(client, "admin", "admin");
            return client;
        }
    }
}
