/*
 * Checks the agent installers that ship in the program's "Agents" folder and records the newest
 * version in tsysConfig.LatestAgentVersion, where the agents' update check reads it.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using PrineMex.DL.Infrastructure;
using PrineMex.Logging;

namespace PrineMex.Domain
{
    public class VerifyAndUpdateAgentVersions
    {
        public void Execute(IDbConnection connection)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Agents");

            if (!Directory.Exists(folder))
            {
                Logger.LogSection(LogSection.LsAgent, LogLevel.Info, "No agent installers in " + folder);
                return;
            }

            Version newest = Directory.GetFiles(folder)
                .Select(file => Version.TryParse(FileVersionInfo.GetVersionInfo(file).FileVersion, out Version version) ? version : null)
                .Where(version => version != null)
                .DefaultIfEmpty()
                .Max();

            if (newest != null)
            {
                DB.Instance.ExecuteNonQuery(connection, "UPDATE tsysConfig SET LatestAgentVersion = @version", DB.Instance.NewDBParameter("@version", newest.ToString()));
            }
        }
    }
}
