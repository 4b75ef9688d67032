public partial class Firstrun_FirstRunPages : System.Web.UI.Page
{
}
