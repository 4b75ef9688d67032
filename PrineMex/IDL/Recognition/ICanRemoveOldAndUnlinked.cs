using System;
using Ralvorix.EF.Toolkit;

namespace PrineMex.IDL.Recognition
{
    /// <summary>
    /// A recognition table whose rows go once they are older than a time and no asset or device
    /// has their MAC any more.
    /// </summary>
    public interface ICanRemoveOldAndUnlinked
    {
        /// <summary>Returns how many rows went.</summary>
        int RemoveOldAndUnlinked(DateTime olderThan, IDbContext context);
    }
}
