using System;
using System.Data;
using System.Xml;
using PrineMex.Utilities.Data;

namespace PrineMex.Utilities.Xml
{
    /// <summary>
    /// The state of one scan's event-log import: the row being read, the values of its log file,
    /// source, user and message (as text and as query parameters, unnamed until read), the message
    /// hash, the cutoff of events already stored and the newest event read.
    /// </summary>
    public class ExtractXmlEventlogObject
    {
        public ExtractXmlEventlogObject(IDB db, IDateTimeService dateTimeService)
        {
            LogFile = db.NewDBParameter(string.Empty, DBNull.Value);
            SourceName = db.NewDBParameter(string.Empty, DBNull.Value);
            LogUser = db.NewDBParameter(string.Empty, DBNull.Value);
            Msg = db.NewDBParameter(string.Empty, DBNull.Value);
            HashParam = db.NewDBParameter(string.Empty, DBNull.Value);
            StartDate = dateTimeService.GetDatabaseDateTime();
        }

        public DataRow MyRow { get; set; }
        public XmlNodeList XmlNodes { get; set; }
        public DateTime StartDate { get; }
        public DateTime LastEventScan { get; set; }
        public DateTime? NewLastEventScan { get; set; }
        public IDbDataParameter LogFile { get; set; }
        public string LogFileString { get; set; } = string.Empty;
        public IDbDataParameter SourceName { get; set; }
        public string SourceNameString { get; set; } = string.Empty;
        public IDbDataParameter LogUser { get; set; }
        public string LogUserString { get; set; } = string.Empty;
        public IDbDataParameter Msg { get; set; }
        public string MgString { get; set; } = string.Empty;
        public IDbDataParameter HashParam { get; set; }
        public string Hash { get; set; } = string.Empty;
    }
}
