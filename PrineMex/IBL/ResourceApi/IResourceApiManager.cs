/*
 * Gets an external resource file by resource type, or only its id, which is null when none exists.
 */
using PrineMex.Domain.ResourceApi;
using PrineMex.Domain.Enums;

namespace PrineMex.IBL.ResourceApi
{
    public interface IResourceApiManager
    {
        int? GetIdByResourceTypeIfResourceFileExist(ResourceType resourceType);
        ExternalResource GetResourceFileByResourceType(ResourceType resourceType);
    }
}
