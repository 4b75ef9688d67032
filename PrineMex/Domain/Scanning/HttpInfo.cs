/*
 * Describes one answer from a web endpoint: single fields for protocol, port and page details, and
 * lists for values that may repeat.
 */
using System.Collections.Generic;

namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// What one web endpoint of a device answered: server header, title, certificates, cookies.
    /// </summary>
    public class HttpInfo
    {
        public HttpProtocol HttpProtocol { get; set; }
        public int Port { get; set; }
        public string Url { get; set; }
        public string HttpServer { get; set; }
        public string HttpTitle { get; set; }
        public string FaviconMd5 { get; set; }
        /// <summary>
        /// Each list starts empty, so it can be appended to at once and is null only if a caller
        /// sets it so.
        /// </summary>
        public List<string> HttpsCertificateIssuers { get; set; } = new List<string>();
        public List<string> HttpsCertificateSubjects { get; set; } = new List<string>();
        public List<string> HttpHeaderWwwAuthenticate { get; set; } = new List<string>();
        public List<string> Cookies { get; set; } = new List<string>();
    }
}
