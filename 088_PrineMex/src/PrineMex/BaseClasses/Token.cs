/*
 * Starts a Windows logon session for a scan account so the calling thread can reach a remote asset
 * with those credentials. Impersonate first drops any impersonation already on the thread, then
 * splits the account name into user and domain parts. It then asks advapi32 LogonUser for a token
 * and returns the handle. RevertToSelfWrapper lets other code drop impersonation the same way. Any
 * exception or a failed revert yields null.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Principal;
using PrineMex.Domain.Enums;
using PrineMex.Domain.Scanning;
using PrineMex.Logging;
using PrineMex.Utilities.Strings;
using LogLevel = PrineMex.Logging.LogLevel;
using Microsoft.Win32.SafeHandles;

namespace PrineMex.BaseClasses
{
    public static class Token
    {
        /// <summary>
        /// Logs on the given user and returns its access token.
        /// </summary>
        /// <returns>true on success</returns>
        [DllImport("advapi32.dll", CharSet = CharSet.Auto)]
        static extern bool LogonUser(String lpszUsername, String lpszDomain,
            String lpszPassword, int dwLogonType, int dwLogonProvider,
            out SafeAccessTokenHandle phToken);

        /// <summary>
        /// Ends any impersonation of the current thread.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        static extern bool RevertToSelf();

        /// <summary>
        /// Public entry to the private RevertToSelf import; returns false when Windows could not
        /// end the thread's impersonation.
        /// </summary>
        public static bool RevertToSelfWrapper()
        {
            return RevertToSelf();
        }

        /// <summary>
        /// used to impersonate another user
        /// </summary>
        public static SafeAccessTokenHandle Impersonate(IScanningAsset myScanningAsset, string userName, SecureString password, LogSection logSection)
        {
            try
            {
                // Returns the thread to the service's own identity before the new logon; if the
                // revert fails, nothing else runs and the method returns null.
                if (RevertToSelf()) // undo any existing impersonation, if any
                {
                    string shortDomain;
                    string shortUsername;

                    if (userName == null)
                    {
                        shortUsername = null;
                        password = null;
                        shortDomain = null;
                    }
                    else if (userName.Contains('\\'))
                    {
                        // 'netbios' format
                        shortDomain = userName.Split('\\')[0];
                        // Only the first two pieces are used: CORP\scan gives domain CORP and user
                        // scan, and any name with further backslashes loses everything after the
                        // second piece.
                        shortUsername = userName.Split('\\')[1];

                        // A name such as .\admin or \admin means a local account, so the scanned
                        // asset's own name is used as the domain.
                        if (shortDomain == "." || String.IsNullOrWhiteSpace(shortDomain))
                        {
                            shortDomain = myScanningAsset.AssetName;
                        }
                    }
                    else if (userName.Contains('@'))
                    {
                        // Userprincipalname format
                        shortUsername = userName;
                        // A user principal name already carries its domain, so LogonUser gets a
                        // null domain.
                        shortDomain = null;
                    }
                    else
                    {
                        shortUsername = userName;
                        // A bare name with no domain part is treated as a local account on the
                        // scanned asset.
                        shortDomain = myScanningAsset.AssetName;
                    }
                    // Only the user and domain parts are logged; the password is not written.
                    Logger.LogSection(logSection, LogLevel.High, $"Starting Impersonate with username={shortUsername}, domain={shortDomain} (original: {userName})");

                    SafeAccessTokenHandle logonForUser;
                    // Logon using LOGON32_LOGON_NEW_CREDENTIALS and LOGON32_PROVIDER_WINNT50
                    // to not validate against DC (https://msdn.microsoft.com/en-us/library/windows/desktop/aa378184.aspx)
                    const int LOGON32_PROVIDER_WINNT50 = 3;
                    const int LOGON32_LOGON_NEW_CREDENTIALS = 9;
                    LogonUser(shortUsername, shortDomain, password.SecureStringToString(), LOGON32_LOGON_NEW_CREDENTIALS, LOGON32_PROVIDER_WINNT50, out logonForUser);

                    Logger.LogSection(logSection, LogLevel.High, $"Logon user returned null: {logonForUser == null}");

                    return logonForUser ?? WindowsIdentity.GetCurrent().AccessToken; // if the impersonation succeeded, return the handle
                }
            }
            catch (Exception)
            {
                // silently fail
            }
            // Reached when the revert fails or when any step above throws.
            return null; // return empty handle on failure
        }
    }
}
