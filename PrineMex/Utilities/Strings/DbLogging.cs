using System;
using System.Data;
using PrineMex.DL.Infrastructure;
using PrineMex.Domain;
using PrineMex.Logging;

namespace PrineMex.Utilities.Strings
{
    /// <summary>
    /// Writes service errors and notices into tsyserrors, where the web console shows them.
    /// </summary>
    public static class DbLogging
    {
        public static void LogToDB(ScanningErrorType errorType, string text, string scanServer)
        {
            try
            {
                using (IDbConnection connection = DB.Instance.NewDbConnection())
                {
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
