using System.Data;
using PrineMex.Utilities.Data;

namespace PrineMex.DL.Infrastructure
{
    public partial interface ISqlRepository
    {
        /// <summary>Empties what recognition knows of devices (tblDeviceRecognition).</summary>
        void TruncateDeviceRecognition(IDB db, IDbConnection connection);

        /// <summary>Empties the queue of devices waiting for recognition (tsysRecognitionQueue).</summary>
        void TruncateRecognitionQueue(IDB db, IDbConnection connection);
    }
}
