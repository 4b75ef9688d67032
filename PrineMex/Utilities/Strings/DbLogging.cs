/*
 * Writes errors to the database: LogAssetError adds an asset's row to tblerrors on the caller's
 * connection, while LogToDB opens a connection of its own for a server-wide row; both catch any
 * exception and pass it to Logger.DBG, so a failed write does not reach the caller.
 */
using System;
using System.Data;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.Domain.Enums;
using PrineMex.Logging;

namespace PrineMex.Utilities.Strings
{
    /// <summary>
    /// Writes service errors and notices into tsyserrors, where the web console shows them.
    /// </summary>
    public static class DbLogging
    {
        /// <summary>
        /// Writes an error of an asset's scan to tblerrors, under the error type's name.
        /// </summary>
        public static void LogAssetError(AssetErrorType errorType, int assetId, string text, IDbConnection connection, IDbTransaction transaction = null)
        {
            try
            {
                // The enum name becomes CFGname, and a null text is stored as an empty string.
                DB.Instance.ExecuteNonQuery(connection, "INSERT INTO tblerrors (AssetID, CFGname, Errortext) VALUES (@assetid, @cfgname, @errortext)",
                    DB.Instance.NewDBParameter("@assetid", assetId), DB.Instance.NewDBParameter("@cfgname", errorType.ToString()), DB.Instance.NewDBParameter("@errortext", text ?? string.Empty));
            }
            catch (Exception exception)
            {
                Logger.DBG(exception, "Error during log of an asset error to database");
            }
        }

        public static void LogToDB(ScanningErrorType errorType, string text, string scanServer)
        {
            try
            {
                // The using block closes the connection even when the insert throws.
                using (IDbConnection connection = DB.Instance.NewDbConnection())
                {
                    // The error type goes in as its integer value; unlike in LogAssetError, a null
                    // text is passed on unchanged.
                    DB.Instance.ExecuteNonQuery(connection, "INSERT INTO tsyserrors (ErrorType, ErrorText, Scanserver) VALUES (@errortype, @errortext, @scanserver)",
                        DB.Instance.NewDBParameter("@errortype", (int)errorType), DB.Instance.NewDBParameter("@errortext", text), DB.Instance.NewDBParameter("@scanserver", scanServer));
                }
            }
            catch (Exception exception)
            {
                Logger.DBG(exception, "Error during log to database");
            }
        }
    }
}
