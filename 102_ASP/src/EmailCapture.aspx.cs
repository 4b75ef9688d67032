/*
 * Builds a Base64 string from the cached license's order details plus the session's asset count,
 * for the page markup to read.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

public class EmailCapture : LS.NoViewStatePage
{
    public string Querystring;
    protected void Page_Load(object sender, EventArgs e)
    {
        var license = (LS.License)LS.Controllers.CacheController.GetFromCache(LS.Enums.CacheItem.License);
        // Without a cached license or an `assetcount` session entry, `Querystring` stays null.
        if (license != null && LS.User.Current().SessionObjects.ContainsKey("assetcount"))
        {
            var querystringbytes = Encoding.UTF8.GetBytes("pid=" + license.OrderReference + "&email=" + license.Orderedby + "&licensetype=" + license.Edition + "&assetlimit=" + license.Assets + "&assetcount=" + LS.User.Current().SessionObjects["assetcount"]);
            // The text is UTF-8 encoded before Base64, so non-ASCII characters survive.
            Querystring = Convert.ToBase64String(querystringbytes);
        }
    }
}
