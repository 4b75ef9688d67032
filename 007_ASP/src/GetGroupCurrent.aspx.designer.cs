// The control of GetGroupCurrent.aspx that its code-behind names, which the first commit's files don't declare.
public partial class configuration_Assetgroups_GetGroupCurrent : System.Web.SessionState.IRequiresSessionState
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl grouptitle;
}
