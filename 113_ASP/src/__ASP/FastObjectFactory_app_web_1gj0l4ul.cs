/*
 * Private static factory methods that each return a new instance of one page type; the private
 * constructor keeps the class itself from being created elsewhere.
 */
namespace __ASP
{
    internal class FastObjectFactory_app_web_1gj0l4ul
    {
        private FastObjectFactory_app_web_1gj0l4ul()
        {
        }

        private static object Create_ASP_configuration_reports_default_aspx()
        {
            return new ASP.configuration_reports_default_aspx();
        }

        private static object Create_ASP_configuration_reports_dashboardactions_aspx()
        {
            return new ASP.configuration_reports_dashboardactions_aspx();
        }
    }
}
