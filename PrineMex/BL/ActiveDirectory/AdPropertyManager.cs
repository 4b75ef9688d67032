/*
 * Passes reads, updates, additions and removals of a directory object's extra values straight to
 * AdPropertyRepository, always on the DatabaseContext the caller hands in. The manager keeps no
 * state besides the repository.
 */
using System.Collections.Generic;
using PrineMex.DL;
using PrineMex.DL.Repositories.ActiveDirectory;
using PrineMex.Domain.ActiveDirectory;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL.ActiveDirectory
{
    /// <summary>
    /// Reads and saves the extra values of directory objects, on the caller's context.
    /// </summary>
    public class AdPropertyManager
    {
        private readonly AdPropertyRepository repository;

        public AdPropertyManager(AdPropertyRepository repository, IDbContextFactory dbContextFactory)
        {
            this.repository = repository;
        }

        /// <summary>
        /// Loads the values stored for one directory object id, in whatever form and order the
        /// repository returns them.
        /// </summary>
        public List<AdProperty> GetAllByAdObjectId(int adObjectId, DatabaseContext context)
        {
            return repository.GetAllByAdObjectId(adObjectId, context);
        }

        public void UpdateAndSave(AdProperty property, DatabaseContext context)
        {
            repository.Update(property, context);
        }

        /// <summary>
        /// Properties go to the repository one at a time, in list order; an empty list does
        /// nothing.
        /// </summary>
        public void AddAndSave(List<AdProperty> properties, DatabaseContext context)
        {
            foreach (var property in properties)
                repository.Add(property, context);
        }

        public void RemoveAndSave(List<AdProperty> properties, DatabaseContext context)
        {
            foreach (var property in properties)
                repository.Remove(property, context);
        }
    }
}
