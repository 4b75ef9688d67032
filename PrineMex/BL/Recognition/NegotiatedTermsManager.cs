/*
 * Reads and writes the negotiated-terms columns of tsysConfig and turns asset recognition off on
 * scan servers, each with one statement on the given context's connection.
 */
using System;
using PrineMex.IBL.Recognition;
using PrineMex.Utilities.Data;
using Ralvorix.EF.Toolkit;

namespace PrineMex.BL.Recognition
{
    public class NegotiatedTermsManager : INegotiatedTermsManager
    {
        private readonly IDB db;

        public NegotiatedTermsManager(IDB db)
        {
            this.db = db;
        }

        public bool HasNegotiatedTerms(IDbContext context)
        {
            // True when any tsysConfig row has NegotiatedTerms = 1; with no such row the count is
            // 0 and the result false.
            return Convert.ToInt32(db.ExecuteScalar(context.Connection, "SELECT COUNT(*) FROM tsysConfig WHERE NegotiatedTerms = 1")) > 0;
        }

        /// <summary>
        /// Records when the service first applied the terms.
        /// </summary>
        public void UpdateNegotiatedTermsIfNotSet(IDbContext context)
        {
            // The IS NULL condition keeps the first timestamp through later calls.
            db.ExecuteNonQuery(context.Connection, "UPDATE tsysConfig SET NegotiatedTermsSet = GETDATE() WHERE NegotiatedTermsSet IS NULL");
        }

        public void DisableDeviceRecognitionForAllScanServers(IDbContext context)
        {
            // No WHERE clause, so every scan server row is changed.
            db.ExecuteNonQuery(context.Connection, "UPDATE tsysASServers SET EnableAssetRecognition = 0");
        }
    }
}
