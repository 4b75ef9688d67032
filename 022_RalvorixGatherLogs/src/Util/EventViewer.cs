/*
 * Exports the last seven days of the System or Application Windows event log, together with event
 * messages, to a file at the given path.
 */
using System;
using System.Diagnostics.Eventing.Reader;

namespace Ralvorix.GatherLogs.Util
{
    internal class EventViewer
    {
        internal void GetSystemEventLogs(string path)
        {
            var query = "System";
            GetEventLogs(path, query);
        }

        internal void GetApplicationEventLogs(string path)
        {
            var query = "Application";
            GetEventLogs(path, query);
        }

        private void GetEventLogs(string path, string query)
        {
            DateTime dtEventsSince = DateTime.Now.AddDays(-7);
            // The cutoff is DateTime.Now minus seven days, written as
            // year-month-dayThour:minute:second with two-digit fields, a fixed .499 fraction and a
            // Z suffix. For example, a month of 3 becomes 03.
            string strQueryLastWeek = string.Format("*[System/TimeCreated/@SystemTime >= '{0}-{1}-{2}T{3}:{4}:{5}.499Z']",
                                                dtEventsSince.Year,
                                                dtEventsSince.Month.ToString("00"),
                                                dtEventsSince.Day.ToString("00"),
                                                dtEventsSince.Hour.ToString("00"),
                                                dtEventsSince.Minute.ToString("00"),
                                                dtEventsSince.Second.ToString("00"));

            var actualQuery = "<QueryList><Query id='0' path='" + query + "'><Select Path='" + query + "'>" + strQueryLastWeek + "</Select></Query></QueryList>";

            EventLogSession es = new EventLogSession();
            // The channel name serves as log name, Query path and Select path, and the export file
            // is written to path.
            es.ExportLogAndMessages(query, PathType.LogName, actualQuery, path);
        }
    }
}
