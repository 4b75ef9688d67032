using System.Web;

namespace LS.Utility
{
    /// <summary>Switches of the web application that every session sees (such as AdGroupsBeingSet while the AD groups are read).</summary>
    public static class ApplicationProperties
    {
        public static bool IsApplicationPropertyEnabled(string name)
        {
            return HttpContext.Current.Application[name] as bool? == true;
        }

        public static void SetApplicationProperty(string name, bool enabled)
        {
            HttpContext.Current.Application[name] = enabled;
        }
    }
}
