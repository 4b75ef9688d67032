// Stand-in for the cloud platform's sign-in and linking services (a server that can't be had here), as the web console's link
// with a cloud site (LS.CF.CloudOptions) calls them: the platform can't be reached, so every call fails as an unreachable server
// does (a WebException of a failed connection) and the installation stays unlinked.
using System.Collections.Generic;
using System.Net;

namespace LS.Authentication
{
    /// <summary>The lowest scanning server version the platform syncs with.</summary>
    public class PlatformVersion
    {
        public string Version { get; set; }
    }

    /// <summary>A sign-in started on this page and finished by the user on the platform's login page with the user code.</summary>
    public class DeviceLogin
    {
        public string UserCode { get; set; }
        public string DeviceCode { get; set; }
    }

    public class CloudSite
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>An installation that a cloud site holds.</summary>
    public class CloudInstallation
    {
        public string Key { get; set; }
        public string Name { get; set; }
    }

    public class AuthenticationManager
    {
        public PlatformVersion GetPlatformRalvorixVersion()
        {
            throw Unreachable();
        }

        public DeviceLogin RequestDeviceLogin()
        {
            throw Unreachable();
        }

        /// <summary>The access token of a finished sign-in; null while the user has not signed in.</summary>
        public string GetAccessToken(string deviceCode)
        {
            throw Unreachable();
        }

        public List<CloudSite> GetSites(string accessToken)
        {
            throw Unreachable();
        }

        public List<CloudInstallation> GetInstallations(string accessToken, string siteId)
        {
            throw Unreachable();
        }

        /// <summary>The name of the site that a linking code links with.</summary>
        public string GetSiteOfLinkingCode(string code)
        {
            throw Unreachable();
        }

        /// <summary>Registers the installation in the site (removing the installations named) and answers the site's name.</summary>
        public string LinkInstallation(string accessToken, string siteId, string installationName, string description, string[] removedInstallationKeys)
        {
            throw Unreachable();
        }

        /// <summary>Registers the installation in the site of the linking code and answers the site's name.</summary>
        public string LinkInstallationWithCode(string code, string installationName)
        {
            throw Unreachable();
        }

        private static WebException Unreachable()
        {
            return new WebException("The cloud platform can't be reached.", WebExceptionStatus.ConnectFailure);
        }
    }
}
