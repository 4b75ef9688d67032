using PrineMex.Domain;
using PrineMex.IBL;
using PrineMex.Utilities.Data;
using PrineMex.Utilities.Hashing;
using PrineMex.Utilities.Strings;

namespace PrineMex.BL
{
    /// <summary>
    /// The event-log message texts (tblNtlogMessage), one row per SHA-1 hash of the lower-case
    /// text, as the event-log import stores them; the first 3900 characters are kept.
    /// </summary>
    public class NtlogMessageManager : INtlogMessageManager
    {
        private readonly IDB db;

        public NtlogMessageManager(IDB db)
        {
            this.db = db;
        }

        public NtlogMessage GetOrCreateNtLogMessage(string message)
        {
            message = MyStrings.Left(MyStrings.LCase(message ?? string.Empty), 3900);
            string hash = Sha1Hasher.GetSHA1(message);
            using (var connection = db.NewDbConnection())
            {
                db.OpenConn(connection);
                int id = db.GetUniqueKey(connection, "select messageid from tblntlogmessage where hash = @hash", "insert into tblntlogmessage (hash, message) values (@hash, @Message)",
                    db.NewDBParameter("@hash", hash), db.NewDBParameter("@Message", message));
                return new NtlogMessage { MessageID = id, Hash = hash, Message = message };
            }
        }
    }
}
