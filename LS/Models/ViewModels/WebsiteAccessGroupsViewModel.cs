using System.Data;

namespace LS.Models.ViewModels
{
    /// <summary>
    /// A page of the website access groups (configuration/WebsiteAccessGroups.aspx): those that have access
    /// (<see cref="IncludeWebsiteAccess"/>) or those that may be given it, filtered and sorted as asked.
    /// </summary>
    public class WebsiteAccessGroupsViewModel
    {
        public const int PageSize = 20;
        public bool IncludeWebsiteAccess;
        public DataTable Groups;
        public int Amount;
        public int Page;
        public string Sort;
        public string Order;
        public string NameFilter;
        public string FoundFilter;
    }
}
