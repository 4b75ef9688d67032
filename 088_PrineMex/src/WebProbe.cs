/*
 * Probes one HTTP or HTTPS port on a scanned asset and turns the server's reply into facts about
 * that asset. ProbeHttpEndpoint checks that the port is open and sends one GET request. During the
 * TLS handshake, a callback captures the certificate issuer and subject. The method then reads
 * part of the body for its title and reads the headers, even from a failed response. The HttpInfo
 * it fills is then passed through a fixed chain of classifiers, each of which may overwrite
 * asset.AssetType, so the last match wins. Cisco phones are found by fetching device pages and
 * parsing them as XML or, failing that, as HTML.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using HtmlAgilityPack;
using PrineMex.BaseClasses;
using PrineMex.BL;
using PrineMex.Domain;
using PrineMex.Domain.Scanning;
using PrineMex.Logging;
using PrineMex.Utilities.BaseClasses;
using PrineMex.Utilities.ELinq;
using PrineMex.Utilities.IpScanning;
using PrineMex.Utilities.Strings;
using PrineMex.Utilities.X500;

/// <summary>
/// Holds no mutable state; the only field is the read-only VmWareDc pattern.
/// </summary>
internal static class WebProbe
{
    /// <summary>
    /// Issuer fragment that VmWareDcInValue looks for, ignoring case, after all whitespace has been
    /// stripped from the issuer.
    /// </summary>
    private static readonly String VmWareDc = "dc=vsphere";
    #region Http

    /// <summary>
    /// retryReverseDns is only ever set to true here and is never cleared, so the caller decides
    /// its starting value. Once the port check passes, an HttpInfo entry is recorded even if the
    /// request then fails, leaving only protocol, port and URL filled.
    /// </summary>
    public static void ProbeHttpEndpoint(Int32 port, HttpProtocol protocol, IScanningAsset asset, IScanConfig scanConfig, ref Boolean retryReverseDns)
    {
        String protocolString = $"{protocol}://{asset.IpAddress}:{port}";
        Logger.LogSection(LogSection.HttpScanning, LogLevel.Debug, asset, $"Scanning {protocolString}:{port}");

        // When the TCP check reports the port closed, no request is made and no HttpInfo is
        // recorded.
        if (!asset.PortScanner.CheckOpenPortTcp(port))
        {
            return;
        }

        HttpInfo httpInfo = new HttpInfo { HttpProtocol = protocol, Port = port, Url = protocolString, };
        asset.HttpData.Add(httpInfo);
        WebResponse re = null;
        RemoteCertificateValidationCallback certificateCallback = null;

        try
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(protocolString);
            // The local function below is attached before GetResponse so that issuer and subject
            // are captured during the handshake.
            certificateCallback = ValidateCertificate;
            req.ServerCertificateValidationCallback = certificateCallback;

            // Browser-like headers and user agent are sent with this single probe request.
            req.Headers.Add("Upgrade-Insecure-Requests", "1");
            req.UserAgent = "Mozilla / 5.0(Windows NT 10.0; ) Gecko / 20100101 Firefox / 62.0";
            req.MaximumAutomaticRedirections = 20;
            // With no proxy the request goes straight to the asset, and with KeepAlive off the
            // connection is not reused. Timeout is in milliseconds, so 20000 is 20 seconds.
            req.Proxy = null;
            req.KeepAlive = false;
            req.Timeout = 20000;

            // A non-success status throws WebException. The catch below keeps its Response, so the
            // headers of a 401 carrying WWW-Authenticate are still processed, but body and
            // response-URI reading are skipped.
            re = req.GetResponse();
            // Over HTTP the body is skipped for VMwareEsx, VCenter and DssLoadBalancer. Over HTTPS
            // it is skipped only for VCenter and DssLoadBalancer, so ESX hosts still get an HTTPS
            // title.
            if (protocol == HttpProtocol.Http && asset.AssetType != AssetTypes.VMwareEsx && asset.AssetType != AssetTypes.VCenter && asset.AssetType != AssetTypes.DssLoadBalancer ||
                protocol == HttpProtocol.Https && asset.AssetType != AssetTypes.VCenter && asset.AssetType != AssetTypes.DssLoadBalancer)
            {
                String html = String.Empty;

                using (Stream responseStream = re.GetResponseStream())
                {
                    StreamReader stmreader = new StreamReader(responseStream);

                    try
                    {
                        // Each Read asks for at most 15360 chars. The loop stops at end of stream
                        // or once html has reached 15360 chars, so the cap is soft: reads of 10000
                        // and then 15360 leave 25360 chars.
                        Char[] rBuf = new Char[15360 + 1];
                        do
                        {
                            Int32 count = stmreader.Read(rBuf, 0, 15360);
                            if (count <= 0)
                            {
                                break;
                            }

                            html += new String(rBuf, 0, count);
                        } while (html.Length < 15360);

                        if (protocol == HttpProtocol.Http)
                        {
                            asset.DebugInfo.CustHTTPBODY = asset.DebugInfo.CustHTTPBODY.SetDebugField(html.Trim(), scanConfig);
                        }
                        else
                        {
                            asset.DebugInfo.CustHTTPSBODY = asset.DebugInfo.CustHTTPSBODY.SetDebugField(html.Trim(), scanConfig);
                        }

                        // The title is taken from the capped text. A <title> beyond the read limit
                        // therefore gives an empty title, which later lets the Cisco phone probe
                        // and, on HTTPS, the ESX UI probe run.
                        httpInfo.HttpTitle = GetHTMLTitle(html).Trim();
                    }
                    finally
                    {
                        stmreader.Dispose();
                    }
                }

                // ResponseUri is the final URL after automatic redirects (at most 20). A page
                // reached under an /imm/ path with no title gets the fixed title "IMM".
                if (re.ResponseUri.ToString().CaseInsensitiveContains("/imm/") && String.IsNullOrWhiteSpace(httpInfo.HttpTitle))
                {
                    httpInfo.HttpTitle = "IMM";
                }

                Logger.LogSection(LogSection.HttpScanning, LogLevel.Debug, asset, "Title for " + httpInfo.Url + ": " + httpInfo.HttpTitle);

                // Reached only when GetResponse succeeded and the asset type allowed the body to
                // be read.
                CheckCiscoPhone(httpInfo.HttpTitle, asset, httpInfo.Url);
            }

            if (protocol == HttpProtocol.Http)
            {
                // Recorded after the body block, so it is also saved for the asset types whose
                // body is skipped, but not when GetResponse threw.
                asset.DebugInfo.CustHTTPRESPONSEURI = asset.DebugInfo.CustHTTPRESPONSEURI.SetDebugField(re.ResponseUri.ToString(), scanConfig);
            }
            else
            {
                asset.DebugInfo.CustHTTPSRESPONSEURI = asset.DebugInfo.CustHTTPSRESPONSEURI.SetDebugField(re.ResponseUri.ToString(), scanConfig);
            }

            // Captures req, asset, httpInfo and scanConfig from the enclosing method. The debug
            // subject is stored for any sender. Issuer and subject are added to httpInfo only when
            // the callback is for this request, normalised by CleanupDn and kept once each through
            // Contains.
            Boolean ValidateCertificate(Object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors errors)
            {
                try
                {
                    if (certificate != null)
                    {
                        asset.DebugInfo.CustHTTPSCertificateSubject = asset.DebugInfo.CustHTTPSCertificateSubject.SetDebugField(certificate.ToString(), scanConfig);
                    }

                    if (sender == req && certificate != null)
                    {
                        if (!String.IsNullOrWhiteSpace(certificate.Issuer))
                        {
                            String issuer = CleanupDn(certificate.Issuer);
                            if (!httpInfo.HttpsCertificateIssuers.Contains(issuer))
                            {
                                httpInfo.HttpsCertificateIssuers.Add(issuer);
                            }
                        }

                        if (!String.IsNullOrWhiteSpace(certificate.Subject))
                        {
                            String subject = CleanupDn(certificate.Subject);
                            if (!httpInfo.HttpsCertificateSubjects.Contains(subject))
                            {
                                httpInfo.HttpsCertificateSubjects.Add(subject);
                            }
                        }
                    }
                }
                catch
                {
                }

                // Returning true accepts the certificate whatever the policy errors, and the empty
                // catch keeps the recording code from ending the handshake with an exception.
                return true;
            }
        }
        catch (WebException ex)
        {
            // Response is null when the failure produced no HTTP reply, such as a timeout or
            // refused connection; the header block then does nothing.
            re = ex.Response;
        }
        catch
        {
        }

        {
            // Header processing and every classifier below run whether the request succeeded,
            // failed with a response, or failed without one.
            try
            {
                Logger.LogSection(LogSection.HttpScanning, LogLevel.Debug, asset, "Processing headers");
                if (re != null)
                {
                    if (re.Headers != null)
                    {
                        if (protocol == HttpProtocol.Http)
                        {
                            asset.DebugInfo.CustHTTPHEADERS = asset.DebugInfo.CustHTTPHEADERS.SetDebugField(re.Headers.ToString(), scanConfig);
                        }
                        else
                        {
                            asset.DebugInfo.CustHTTPSHEADERS = asset.DebugInfo.CustHTTPSHEADERS.SetDebugField(re.Headers.ToString(), scanConfig);
                        }
                    }

                    if (re.Headers != null)
                    {
                        {
                            // GetHttpHeaderValues returns an empty set rather than null when the
                            // header is absent, so the debug field is then set to an empty string.
                            HashSet<String> wwwAuthValues = re.Headers.GetHttpHeaderValues("WWW-Authenticate");
                            if (wwwAuthValues != null)
                            {
                                if (protocol == HttpProtocol.Http)
                                {
                                    asset.DebugInfo.CustHTTPWWWAuthenticate = asset.DebugInfo.CustHTTPWWWAuthenticate.SetDebugField(String.Join("\r\n", wwwAuthValues), scanConfig);
                                }
                                else
                                {
                                    asset.DebugInfo.CustHTTPSWWWAuthenticate = asset.DebugInfo.CustHTTPSWWWAuthenticate.SetDebugField(String.Join("\r\n", wwwAuthValues), scanConfig);
                                }

                                // Values already present are skipped, so each challenge appears
                                // once for ProcessHttpAuthenticate.
                                foreach (String value in wwwAuthValues)
                                {
                                    if (!httpInfo.HttpHeaderWwwAuthenticate.Contains(value))
                                    {
                                        httpInfo.HttpHeaderWwwAuthenticate.Add(value);
                                        Logger.LogSection(LogSection.HttpScanning, LogLevel.Debug, asset, "www-Authenticate: " + value);
                                    }
                                }
                            }

                            // Only the first value the set enumerates is kept, trimmed. Without a
                            // Server header, HttpServer is left as it was.
                            string[] temp = re.Headers.GetHttpHeaderValues("server").ToArray();
                            if (temp.Length > 0)
                            {
                                if (temp[0] != null)
                                {
                                    httpInfo.HttpServer = temp[0].Trim();
                                    Logger.LogSection(LogSection.HttpScanning, LogLevel.Debug, asset, "Server: " + httpInfo.HttpServer);
                                }
                            }

                            // Set-Cookie values are appended to httpInfo.Cookies without
                            // duplicates.
                            foreach (String cookie in re.Headers.GetHttpHeaderValues("set-cookie"))
                            {
                                if (!httpInfo.Cookies.Contains(cookie))
                                {
                                    httpInfo.Cookies.Add(cookie);
                                    Logger.LogSection(LogSection.HttpScanning, LogLevel.Debug, asset, "Cookie: " + httpInfo.HttpServer);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception er)
            {
                Logger.DBG(er, "Error during Get Http Info");
            }

            // Each of these steps may overwrite asset.AssetType, so order decides the outcome. For
            // example, when SNMP is off, a cisco-ios Server header below turns an asset that its
            // certificate marked as VMwareEsx into a Switch.
            ProcessHttpAuthenticate(httpInfo, asset);
            ProcessCertificates(httpInfo, asset, scanConfig);
            ProcessHttpTitle(httpInfo.HttpTitle, asset);
            ProcessVmWareCustomPage(port, protocol, httpInfo.HttpTitle, asset, protocolString, re);
            // Makes a second request to /favicon.ico on the same base URL; any failure leaves
            // FaviconMd5 unset.
            ProcessFavicon(httpInfo);
            // The Server-header rules below apply only when asset.SNMP is false.
            if (!asset.SNMP)
            {
                // The left 13 characters are compared because that is the length of
                // "microsoft-iis", so "Microsoft-IIS/10.0" matches. The caller is then asked to
                // retry reverse DNS when PingTTL is above 64 or equal to 0.
                if (String.Equals(MyStrings.Left(httpInfo.HttpServer, 13), "microsoft-iis", StringComparison.InvariantCultureIgnoreCase))
                {
                    if (asset.PingTTL > 64 || asset.PingTTL == 0)
                    {
                        retryReverseDns = true;
                    }
                }

                // This is an exact, case-insensitive match. Manufacturer is filled only when it is
                // blank.
                if (String.Equals(httpInfo.HttpServer, "cisco-ios", StringComparison.InvariantCultureIgnoreCase))
                {
                    asset.IsCisco = true;
                    asset.AssetType = AssetTypes.Switch;
                    if (String.IsNullOrWhiteSpace(asset.Manufacturer))
                    {
                        asset.Manufacturer = "Cisco Systems";
                    }
                }
                else if (httpInfo.HttpServer?.CaseInsensitiveContains("apache") == true && !httpInfo.HttpServer.CaseInsensitiveContains("(win32)"))
                {
                    // Any Apache server that does not report (win32) is classed as Linux, for
                    // example "Apache/2.4.41 (Ubuntu)".
                    asset.AssetType = AssetTypes.Linux;
                }
            }
        }
    }

    /// <summary>
    /// Rewrites a distinguished name by parsing it and joining its RDN list with commas. If parsing
    /// throws, the input is returned unchanged, so the caller always gets a string to store.
    /// </summary>
    private static String CleanupDn(String dn)
    {
        try
        {
            DistinguishedName dnParsed = new DistinguishedName(dn);
            return String.Join(",", dnParsed.RdnList);
        }
        catch
        {
            return dn;
        }
    }

    /// <summary>
    /// Extension used on response headers. It collects every non-empty value of each key that
    /// equals name ignoring case into a set that drops duplicates, and returns an empty set when
    /// nothing matches.
    /// </summary>
    private static HashSet<String> GetHttpHeaderValues(this NameValueCollection nameValueCollection, String name)
    {
        Boolean MatchesHeaderName(String s)
        {
            return String.Equals(s, name, StringComparison.InvariantCultureIgnoreCase);
        }

        HashSet<String> values = new HashSet<String>();
        foreach (String key in nameValueCollection.AllKeys.Where(MatchesHeaderName))
        {
            string[] v = nameValueCollection.GetValues(key);
            // GetValues may give null for a key; such keys and any empty values are skipped.
            if (v != null)
            {
                {
                    foreach (String s in v)
                    {
                        if (!String.IsNullOrEmpty(s))
                        {
                            values.Add(s);
                        }
                    }
                }
            }
        }

        return values;
    }

    /// <summary>
    /// Fetches /favicon.ico with the same browser-like settings and stores the MD5 of its body. A
    /// 404 or any other failure throws into the empty catch and leaves the hash unset.
    /// </summary>
    private static void ProcessFavicon(HttpInfo httpInfo)
    {
        try
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(httpInfo.Url + "/favicon.ico");
            // Certificate errors are ignored here too, and this request records no certificate
            // data.
            req.ServerCertificateValidationCallback = AcceptAnyCertificate;

            req.Headers.Add("Upgrade-Insecure-Requests", "1");
            req.UserAgent = "Mozilla / 5.0(Windows NT 10.0; …) Gecko / 20100101 Firefox / 62.0";
            req.MaximumAutomaticRedirections = 20;
            req.Proxy = null;
            req.KeepAlive = false;
            req.Timeout = 20000; // 20 Seconds timeout
            using (WebResponse re = req.GetResponse())
            {
                using (Stream rs = re.GetResponseStream())
                {
                    httpInfo.FaviconMd5 = GetMD5Hash(rs);
                }
            }
        }
        catch (Exception)
        {
            //Ignore
        }
    }

    private static String GetMD5Hash(Stream rs)
    {
        using (MD5 md5 = MD5.Create())
        {
            // Hashes the whole stream and formats the digest as lowercase hex without dashes:
            // BitConverter's "AB-01-..." becomes "ab01...", 32 characters for the 16-byte MD5.
            return BitConverter.ToString(md5.ComputeHash(rs)).Replace("-", String.Empty).ToLowerInvariant();
        }
    }

    /// <summary>
    /// Runs only for HTTPS pages with an empty title on assets not already ESX or vCenter. It
    /// fetches the ESX web UI login page and marks the asset VMwareEsx if its body tag declares the
    /// esxUiApp AngularJS app.
    /// </summary>
    private static void ProcessVmWareCustomPage(Int32 port, HttpProtocol protocol, String httpTitle, IScanningAsset asset, String baseUrl, WebResponse re)
    {
        if (String.IsNullOrEmpty(httpTitle) && asset.AssetType != AssetTypes.VMwareEsx && asset.AssetType != AssetTypes.VCenter && protocol == HttpProtocol.Https)
        {
            //Uh Oh HTTPS page with blank title!! Might be VmWare ESX
            String recentHTML = HttpUtils.DownloadString(baseUrl + "/ui/#/login");
            // An empty or null download is only logged, and the asset type stays as it was.
            if (!String.IsNullOrEmpty(recentHTML))
            {
                if (recentHTML.Contains(@"<body ng-app=""esxUiApp"""))
                {
                    asset.AssetType = AssetTypes.VMwareEsx;
                    Logger.LogSection(LogSection.HttpScanning, LogLevel.Debug, asset, "ProcessVmWareCustomPage: VMware ESX");
                }
            }
            else
            {
                Logger.LogSection(LogSection.HttpScanning, LogLevel.Debug, $"Port {port} closed on {asset.IpAddress}");
            }

            // Closes the main response that was passed in; the caller does not use it after this
            // call.
            if (re != null)
            {
                re.Close();
                re = null;
            }
        }
    }

    /// <summary>
    /// Searches the title, ignoring case, for three markers in order, and the first one found
    /// decides. The two ESX markers differ only in their log line; the third sets VCenter. A null
    /// title changes nothing.
    /// </summary>
    private static void ProcessHttpTitle(String httpTitle, IScanningAsset asset)
    {
        if (httpTitle != null && httpTitle.IndexOf("ID_EESX_Welcome", StringComparison.InvariantCultureIgnoreCase) > -1)
        {
            asset.AssetType = AssetTypes.VMwareEsx;
            Logger.LogSection(LogSection.HttpScanning, LogLevel.Debug, asset, "ProcessHTTPTitle: VMware EESX");
        }
        else if (httpTitle != null && httpTitle.IndexOf("ID_ESX_Welcome", StringComparison.InvariantCultureIgnoreCase) > -1)
        {
            asset.AssetType = AssetTypes.VMwareEsx;
            Logger.LogSection(LogSection.HttpScanning, LogLevel.Debug, asset, "ProcessHTTPTitle: VMware ESX");
        }
        else if (httpTitle != null && httpTitle.IndexOf("ID_VC_Welcome", StringComparison.InvariantCultureIgnoreCase) > -1)
        {
            asset.AssetType = AssetTypes.VCenter;
            Logger.LogSection(LogSection.HttpScanning, LogLevel.Debug, asset, "ProcessHTTPTitle: VMware vCenter");
        }
    }

    /// <summary>
    /// Classes the asset as a Router when any WWW-Authenticate value contains "dsl router" in any
    /// case, for example Basic realm="DSL Router".
    /// </summary>
    private static void ProcessHttpAuthenticate(HttpInfo httpInfo, IScanningAsset asset)
    {
        if (httpInfo.HttpHeaderWwwAuthenticate.Any(p => p.ToLowerInvariant().Contains("dsl router")))
        {
            asset.AssetType = AssetTypes.Router;
            Logger.LogSection(LogSection.HttpScanning, LogLevel.Debug, asset, "DSL router");
        }
    }

    /// <summary>
    /// Only issuers are examined, not subjects. When there are any, they are first joined with CRLF
    /// into a debug field.
    /// </summary>
    private static void ProcessCertificates(HttpInfo httpInfo, IScanningAsset asset, IScanConfig scanConfig)
    {
        try
        {
            Logger.LogSection(LogSection.HttpScanning, LogLevel.Debug, asset, "ProcessCertificates: Processing certificates");
            if (httpInfo.HttpsCertificateIssuers.Count > 0)
            {
                asset.DebugInfo.CustHTTPSCertificateIssuers = asset.DebugInfo.CustHTTPSCertificateIssuers.SetDebugField(String.Join("\r\n", httpInfo.HttpsCertificateIssuers), scanConfig);
            }

            foreach (String value in httpInfo.HttpsCertificateIssuers)
            {
                Logger.LogSection(LogSection.HttpScanning, LogLevel.Debug, asset, "ProcessCertificates: Certificate issuer: " + value);
                // This first test is an exact match on the whole cleaned issuer, ignoring case.
                // The next two are substring searches, and the last uses VmWareDcInValue.
                if (String.Equals(value, "o=vmware installer", StringComparison.InvariantCultureIgnoreCase))
                {
                    //Uh Oh trouble!! Might be VmWare ESX
                    asset.AssetType = AssetTypes.VMwareEsx;
                    Logger.LogSection(LogSection.HttpScanning, LogLevel.Debug, asset, "ProcessCertificates: VMware installer");
                }
                else if (value.IndexOf("OU=VMware ESX Server Certificate", StringComparison.InvariantCultureIgnoreCase) > -1)
                {
                    //Uh Oh trouble!! Might be VmWare ESX
                    asset.AssetType = AssetTypes.VMwareEsx;
                    Logger.LogSection(LogSection.HttpScanning, LogLevel.Debug, asset, "ProcessCertificates: VMware ESX");
                }
                else if (value.IndexOf("OU=VMware Engineering", StringComparison.InvariantCultureIgnoreCase) > -1)
                {
                    //Uh Oh trouble!! Might be VmWare ESX
                    asset.AssetType = AssetTypes.VMwareEsx;
                    Logger.LogSection(LogSection.HttpScanning, LogLevel.Debug, asset, "ProcessCertificates: VMware Engineering");
                }
                else if (VmWareDcInValue(value))
                {
                    //Uh Oh trouble!! Might be VmWare ESX
                    asset.AssetType = AssetTypes.VMwareEsx;
                    Logger.LogSection(LogSection.HttpScanning, LogLevel.Debug, asset, "ProcessCertificates: vsphere");
                }
            }
        }
        catch (Exception er)
        {
            Logger.DBG(er, "Error during process Certificates");
        }
    }

    /// <summary>
    /// Probes for a Cisco IP phone unless the title is non-empty and InStr on the lowercased title
    /// returns -1 or less. An empty or null title therefore also leads to the probe.
    /// </summary>
    private static void CheckCiscoPhone(String htmlTitle, IScanningAsset asset, String url)
    {
        if (!String.IsNullOrEmpty(htmlTitle) && MyStrings.InStr(htmlTitle.ToLowerInvariant(), "cisco") <= -1)
        {
            return;
        }

        try
        {
            Logger.LogSection(LogSection.HttpScanning, LogLevel.Debug, asset, "Checking Cisco phone");
            // The XML device endpoint is tried first. If its text is not usable as
            // DeviceInformation XML, the same text is parsed as HTML, and the NetworkConfiguration
            // page is then fetched and parsed whatever that first HTML parse returned.
            String resultCiscoXmlStr = HttpUtils.DownloadString(url + "/DeviceInformationX");
            // When the first page comes back empty, nothing further is tried.
            if (!String.IsNullOrEmpty(resultCiscoXmlStr))
            {
                try
                {
                    if (!ParseXmlResponseCisco(resultCiscoXmlStr, asset))
                    {
                        ParseHtmlResponseCisco(resultCiscoXmlStr, asset, "DeviceInformation");
                        ParseHtmlResponseCisco(HttpUtils.DownloadString(url + "/NetworkConfiguration"), asset, "NetworkConfiguration");
                    }
                }
                catch (Exception er)
                {
                    Logger.DBG(er, "Error during check cisco phone");
                }
            }
            else
            {
                Logger.LogSection(LogSection.HttpScanning, LogLevel.Debug, "No reply from " + url + "/DeviceInformationX");
            }
        }
        catch
        {
            //We don't care
        }
    }

    /// <summary>
    ///     Parses the HTML response from the Cisco Phone web interface. Just for the purpose of getting MAC, Hostname, Serial,
    ///     Model and Manufacturer.
    /// </summary>
    /// <param name="htmlResponse">The HTML response (as string).</param>
    /// <param name="asset">The asset.</param>
    /// <param name="formAction">The form action, e.g. DeviceInformation, NetworkConfiguration, ...</param>
    private static bool ParseHtmlResponseCisco(string htmlResponse, IScanningAsset asset, string formAction)
    {
        try
        {
            var htmlDocument = new HtmlDocument();
            htmlDocument.LoadHtml(htmlResponse);
            // Rows are taken only from a table directly under the form whose action equals
            // formAction, such as <form action="DeviceInformation"><table><tr>. When no rows are
            // found, the method returns false before changing the asset.
            var tableRows = htmlDocument.DocumentNode.SelectNodes($"//form[@action='{formAction}']/table/tr");
            if (tableRows.IsNullOrEmpty())
            {
                return false;
            }

            // Type and manufacturer are set as soon as the table exists, even if no row yields a
            // usable value.
            asset.AssetType = AssetTypes.VoipPhone;
            asset.Manufacturer = "Cisco Systems";
            foreach (var tableRow in tableRows)
            {
                try
                {
                    // The first child node is read as the label and the second as the value; rows
                    // with fewer children are skipped.
                    if (tableRow.ChildNodes.Count < 2)
                    {
                        continue;
                    }

                    // The label is lowercased with its spaces removed, so "Serial Number" becomes
                    // "serialnumber". The value is trimmed and its CR and LF characters removed.
                    var htmlNodeKey = tableRow.ChildNodes[0].InnerText?.ToLowerInvariant().Replace(" ", string.Empty);
                    var htmlNodeValue = tableRow.ChildNodes[1].InnerText?.Trim().Replace("\n", string.Empty).Replace("\r", string.Empty);
                    if (string.IsNullOrWhiteSpace(htmlNodeKey) || string.IsNullOrWhiteSpace(htmlNodeValue))
                    {
                        continue;
                    }

                    switch (htmlNodeKey)
                    {
                        case "macaddress":
                            // The MAC from HTML is used only while the asset has none. Hostname,
                            // serial and model overwrite existing values, and ProductID fills
                            // Model.
                            if (asset.MacAddresses.IsNullOrEmpty())
                            {
                                asset.MacAddresses.AddFirst(htmlNodeValue);
                                Logger.LogSection(LogSection.HttpScanning, LogLevel.Debug, asset, "Cisco MAC: " + asset.Mac);
                            }

                            break;
                        case "hostname":
                            asset.AssetName = htmlNodeValue;
                            Logger.LogSection(LogSection.HttpScanning, LogLevel.Debug, asset, "Cisco hostname: " + asset.AssetName);
                            break;
                        case "serialnumber":
                            asset.SerialNumber = htmlNodeValue;
                            Logger.LogSection(LogSection.HttpScanning, LogLevel.Debug, asset, "Cisco serial: " + asset.SerialNumber);
                            break;
                        case "productid":
                            asset.Model = htmlNodeValue;
                            Logger.LogSection(LogSection.HttpScanning, LogLevel.Debug, asset, "Cisco model: " + asset.Model);
                            break;
                    }
                }
                catch (Exception)
                {
                    //Ignore
                }
            }

            // Returns true once the table was found, however many rows matched.
            return true;
        }
        catch (Exception er)
        {
            Logger.DBG("Error parsing Cisco Phone HTML: " + er.Message);
            return false;
        }
    }

    /// <summary>
    ///     Parses the XML response from the Cisco Phone web interface.
    /// </summary>
    /// <param name="resultCiscoXmlStr">The XML response (as string).</param>
    /// <param name="asset">The asset.</param>
    private static bool ParseXmlResponseCisco(String resultCiscoXmlStr, IScanningAsset asset)
    {
        try
        {
            // With XmlResolver null, the parser does not resolve external DTDs or entities. Text
            // that is not well-formed XML, such as an HTML page, makes LoadXml throw; the catch
            // returns false, so CheckCiscoPhone falls back to HTML.
            XmlDataDocument doc = new XmlDataDocument { XmlResolver = null };
            doc.LoadXml(resultCiscoXmlStr);
            // Only the first DeviceInformation element is read, and only its direct children are
            // mapped.
            XmlNodeList deviceInformations = doc.GetElementsByTagName("DeviceInformation");
            if (deviceInformations.Count <= 0 || deviceInformations[0] == null)
            {
                return false;
            }

            XmlNodeList elemList = deviceInformations[0].ChildNodes;
            asset.AssetType = AssetTypes.VoipPhone;
            asset.Manufacturer = "Cisco Systems";
            foreach (XmlNode node in elemList)
            {
                try
                {
                    // A failure on one child is swallowed so that the remaining fields are still
                    // mapped.
                    map(node);
                }
                catch (Exception)
                {
                    //We don't want this to raise scanning issues
                }
            }

            return true;
        }
        catch (Exception er)
        {
            Logger.DBG("Could not parse Cisco Phone response as XML: " + er.Message + ". Try to parse it as HTML.");
            return false;
        }

        // Maps a child element by its lowercased name. Unlike the HTML path, each MAC found is
        // added to the front of the list even when one already exists. ModelNumber fills Model;
        // phonedn, udi and any other names are stored nowhere.
        void map(XmlNode node)
        {
            String key = MyStrings.LCase(node.Name);
            switch (key)
            {
                case "macaddress":
                    String mac = node.InnerText;
                    asset.MacAddresses.AddFirst(mac);
                    Logger.LogSection(LogSection.HttpScanning, LogLevel.Debug, asset, "Cisco MAC: " + asset.Mac);
                    break;
                case "hostname":
                    asset.AssetName = node.InnerText;
                    Logger.LogSection(LogSection.HttpScanning, LogLevel.Debug, asset, "Cisco hostname: " + asset.AssetName);
                    break;
                case "serialnumber":
                    asset.SerialNumber = node.InnerText;
                    Logger.LogSection(LogSection.HttpScanning, LogLevel.Debug, asset, "Cisco serial: " + asset.SerialNumber);
                    break;
                case "modelnumber":
                    asset.Model = node.InnerText;
                    Logger.LogSection(LogSection.HttpScanning, LogLevel.Debug, asset, "Cisco model: " + asset.Model);
                    break;
                case "phonedn":
                    break;
                case "udi":
                    break;
            }
        }
    }

    /// <summary>
    /// Returns the text between the first &lt;title&gt; and the first &lt;/title&gt;, ignoring
    /// case. It returns empty when either tag is missing or the closing tag comes first. Both
    /// indices are shifted by one so that a miss (-1) becomes 0. Example:
    /// "&lt;title&gt;Hi&lt;/title&gt;" gives tagStart 1 and tagEnd 10, so Substring(7, 2) returns
    /// "Hi".
    /// </summary>
    private static String GetHTMLTitle(String html)
    {
        Int32 tagStart = html.IndexOf("<title>", StringComparison.InvariantCultureIgnoreCase) + 1;
        if (tagStart <= 0)
        {
            return String.Empty;
        }

        Int32 tagEnd = html.IndexOf("</title>", StringComparison.InvariantCultureIgnoreCase) + 1;
        if (tagStart != 0 && tagEnd != 0 && tagEnd > tagStart)
        {
            return html.Substring(tagStart + 7 - 1, tagEnd - tagStart - 7);
        }

        return String.Empty;
    }

    /// <summary>
    /// Strips every whitespace character before searching, so an issuer containing "DC = vsphere,
    /// DC = local" still contains "dc=vsphere".
    /// </summary>
    private static Boolean VmWareDcInValue(String v)
    {
        String r = new String(v.Where(c => !char.IsWhiteSpace(c)).ToArray());
        Int32 g = r.IndexOf(VmWareDc, StringComparison.InvariantCultureIgnoreCase);
        return g > -1;
    }
    #endregion

    /// <summary>
    /// Certificate callback for the favicon request. It returns true for every certificate and
    /// error, so self-signed or mismatched certificates on scanned devices do not stop the request.
    /// </summary>
    internal static Boolean AcceptAnyCertificate(Object sender, X509Certificate cert, X509Chain chain, System.Net.Security.SslPolicyErrors error)
    {
        return true; //Return true to make sure requests are sent
    }
}
