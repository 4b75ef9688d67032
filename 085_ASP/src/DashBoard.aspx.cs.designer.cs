public partial class DashBoard {
    protected global::System.Web.UI.WebControls.DropDownList SelectPage;
}
