/*
 * Adds new website AD groups or updates existing ones from a list, then saves.
 */
using System.Collections.Generic;
using PrineMex.Domain.ActiveDirectory;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IDL.ActiveDirectory
{
    public interface IWebsiteAdGroupRepository
    {
        void AddOrUpdateAndSave(List<WebsiteAdGroup> groups, IDbContext context);
    }
}
