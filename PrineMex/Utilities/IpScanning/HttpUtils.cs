using System;
using System.IO;
using System.Net;

namespace PrineMex.Utilities.IpScanning
{
    /// <summary>
    /// Reads a page of a device's web server.
    /// </summary>
    public static class HttpUtils
    {
        /// <summary>
        /// The body of the page, or empty when the device does not answer it within 5 seconds.
        /// </summary>
        public static string DownloadString(string url)
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Timeout = 5000;
                request.ReadWriteTimeout = 5000;
                using (var response = request.GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                {
                    return reader.ReadToEnd();
                }
            }
            catch (Exception ex) when (ex is WebException || ex is IOException || ex is NotSupportedException || ex is UriFormatException)
            {
                return string.Empty;
            }
        }
    }
}
