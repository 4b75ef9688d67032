using System;
using System.Data;
using System.Web;
using LS.Enums;
using LS.Models.Helpdesk;

namespace LS
{
    public partial class User
    {
        /// <summary>The calendar's view: 1 a day, 2 a week, 3 a month, 4 the list.</summary>
        public int CalendarView = 2;
        /// <summary>The first day of the calendar's week, 0 for Sunday.</summary>
        public int Firstdayofweek = 1;
        /// <summary>Whether a ticket's notes are shown oldest first.</summary>
        public bool SortAscending = true;
        public string IP = "";
        public CalendarSettings CalendarSettings = new CalendarSettings();

        public string ShortDateTimeFormat
        {
            get { return DateFormat + " " + TimeFormat.Replace(":ss", ""); }
        }

        /// <summary>The user's date or time format as moment.js writes it ("dd/MM/yyyy HH:mm" gives "DD/MM/YYYY HH:mm").</summary>
        public string GetJMoment(DateTimeFormats format)
        {
            string date = DateFormat.Replace("d", "D").Replace("y", "Y");
            string time = TimeFormat.Replace(":ss", "");
            switch (format)
            {
                case DateTimeFormats.Date: return date;
                case DateTimeFormats.Time: return time;
                case DateTimeFormats.LongDateWithTime: return "dddd " + date + " " + time;
                default: return date + " " + time;
            }
        }

        /// <summary>The helpdesk settings of the user's htblusers row and, where he is an active agent, his agent id; whether he is an inactive one.</summary>
        private void LoadHelpdeskSettings(DataRow row)
        {
            CalendarView = Convert.ToInt32(row["calendarview"]);
            Firstdayofweek = Convert.ToInt32(row["firstdayofweek"]);
            SortAscending = Convert.ToBoolean(row["sortascending"]);
            AgentId = Convert.ToInt32(DB.ExecuteScalar("SELECT agentid FROM htblagents WHERE userid = @userId AND active = 1", DB.NewDBParameter("@userId", UserId)) ?? 0);
            Inactive = Convert.ToInt32(DB.ExecuteScalar("SELECT COUNT(*) FROM htblagents WHERE userid = @userId AND active = 0", DB.NewDBParameter("@userId", UserId))) > 0;
            if (HttpContext.Current != null) IP = HttpContext.Current.Request.UserHostAddress;
            Tabs = WS.HelpdeskActions2.LoadFilterTabs(UserId);
        }
    }
}
