public partial class Firstrun_Default : System.Web.UI.Page
{
}
