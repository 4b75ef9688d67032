using System.Collections.Generic;
using System.Linq;

namespace LS.WS.Exclude
{
    public partial class JsHelpdeskCache
    {
        /// <summary>Counts the tickets under each of the user's filter tabs anew.</summary>
        public void RefreshTabsTicketCount()
        {
            User user = User.Current();
            List<int> tabs;
            lock (user.TabsLock) tabs = user.Tabs.Keys.ToList();
            lock (TabTicketCount)
            {
                TabTicketCount.Clear();
                foreach (int tab in tabs) AddFilterTab(tab);
            }
        }

        /// <summary>Counts the tickets under a filter tab that was added.</summary>
        public void AddFilterTab(int id)
        {
            JsReturnObject count = HelpdeskActions.AllTickets(true, false, id, false);
            if (count.Error) return;
            lock (TabTicketCount) TabTicketCount[id.ToString()] = int.Parse(count.Emsg.Split(',')[0]);
        }
    }
}
