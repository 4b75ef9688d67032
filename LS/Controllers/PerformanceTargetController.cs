/*
 * Manages performance targets by handing every read and write to the repository given at
 * construction. Adding and updating both go through Save, and single fields are changed by column
 * name.
 */
using System.Collections.Generic;
using System.Linq;
using LS.DAL;
using LS.Models.PerformanceCounters;

namespace LS.Controllers
{
    public class PerformanceTargetController
    {
        private readonly PerformanceTargetRepository repository;

        public PerformanceTargetController(PerformanceTargetRepository repository)
        {
            this.repository = repository;
        }

        public List<PerformanceTarget> GetPerformanceTargets()
        {
            return repository.GetPerformanceTargets();
        }

        public PerformanceTarget GetPerformanceTarget(int targetId)
        {
            // Null where no target has that id.
            return repository.GetPerformanceTargets(targetId).FirstOrDefault();
        }

        public System.Data.DataTable GetPerformanceTargetScans(int targetId)
        {
            return repository.GetScans(targetId);
        }

        public void AddPerformanceTarget(PerformanceTarget target)
        {
            // The id is cleared so that an id set by the caller never reaches Save on an add;
            // update passes the target unchanged.
            target.Id = 0;
            repository.Save(target);
        }

        public void UpdatePerformanceTarget(PerformanceTarget target)
        {
            repository.Save(target);
        }

        public void RemovePerformanceTarget(int targetId)
        {
            repository.Remove(targetId);
        }

        public void TogglePerformanceTarget(int targetId, bool enabled)
        {
            // Changes only the Enabled column of that target, named as text.
            repository.Set(targetId, "Enabled", enabled);
        }

        public void UpdatePerformanceTargetName(int targetId, string name)
        {
            repository.Set(targetId, "Name", name);
        }
    }
}
