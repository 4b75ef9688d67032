using System.Data;
using PrineMex.Utilities.Data;

namespace PrineMex.DL.Infrastructure
{
    /// <summary>
    /// The queue of assets awaiting the warranty lookup (tsysWarrantyQueue).
    /// </summary>
    public partial interface ISqlRepository
    {
        object GetFirstTsysWarranty(IDB db, IDbConnection connection);
    }
}
