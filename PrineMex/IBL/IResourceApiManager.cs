using PrineMex.Domain;
using PrineMex.Domain.Enums;

namespace PrineMex.IBL
{
    public interface IResourceApiManager
    {
        int? GetIdByResourceTypeIfResourceFileExist(ResourceType resourceType);
        ExternalResource GetResourceFileByResourceType(ResourceType resourceType);
    }
}
