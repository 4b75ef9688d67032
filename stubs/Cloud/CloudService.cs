// Stand-in for the cloud service that an installation can be linked to (a server that can't be had
// here): this installation is never linked. It has no cloud configuration, so the start skips the
// cloud settings; connection details can't be imported, resource files can't be fetched and an
// unlinking is never confirmed.
using System;
using PrineMex.Domain;
using PrineMex.Domain.Enums;
using PrineMex.Domain.Lec;
using PrineMex.IBL;
using PrineMex.IBL.ResourceApi;
using PrineMex.Domain.ResourceApi;
using PrineMex.LECServiceAgent.Interfaces.IBL;
using PrineMex.Logging;

namespace PrineMex.Cloud
{
    public class CloudService : ICloudApiManager, ICloudSyncStatusManager, ILecConnectionManager, IResourceApiManager, ICloudUnlinkingManager
    {
        public CloudConfiguration GetCloudConfiguration(string serverName)
        {
            return null;
        }

        public void CheckIfNewCredentialsAreAvailableAndSaveOrUpdate(CloudConfiguration cloudConfiguration)
        {
            throw Unavailable();
        }

        public void AlignJournalSyncSettings(CloudConfiguration cloudConfiguration)
        {
            throw Unavailable();
        }

        public void AlignInstallationDetails(CloudConfiguration cloudConfiguration, System.Diagnostics.Activity activity = null)
        {
            throw Unavailable();
        }

        public void ImportLecConnectionDetails(string path)
        {
            if (System.IO.File.Exists(path))
            {
                Logger.Warn($"{Constants.CloudAbbreviation} connection details in {path} are not imported: the cloud service is not available");
            }
        }

        public int? GetIdByResourceTypeIfResourceFileExist(ResourceType resourceType)
        {
            return null;
        }

        public ExternalResource GetResourceFileByResourceType(ResourceType resourceType)
        {
            throw Unavailable();
        }

        public bool Unlink(string serverName)
        {
            Logger.Warn($"{serverName} is not unlinked from {Constants.CloudAbbreviation}: the cloud service is not available");
            return false;
        }

        private static Exception Unavailable()
        {
            return new NotSupportedException("The cloud service is not available");
        }
    }
}
