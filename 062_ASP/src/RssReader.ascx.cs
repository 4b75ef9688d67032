/*
 * Lets an admin or agent configure and display an RSS feed widget whose settings are kept in an
 * XML state element. Page_Load checks access and fills the layout choices. It then either builds a
 * new state from the submitted form and saves it, or loads the stored one. Both paths end in
 * ShowWidget, which supplies defaults for a missing state or refresh value and copies the settings
 * into the form controls and public fields.
 */
using System;
using System.Web;
using System.Xml.Linq;

public partial class Controls_RssReader : LS.BaseControl
{
    public string MyCount;
    public string MyUrl;
    public string Layout;
    public string items;

    /// <summary>
    /// Holds any error raised while ShowWidget reads the state, so that error is kept instead of
    /// propagating.
    /// </summary>
    public Exception exception;

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.General.CheckWebsiteAccess();
        if (!LS.User.Current().IsInRole(LS.Enums.Permission.Admin) && !LS.User.Current().IsAgent())
            Response.Redirect(LS.General.PathPrefix() + "noaccess.aspx?failed=1" +
            "&permissions=" + LS.Models.WebUser.GetPermissionDescription(LS.Enums.Permission.Admin) + "%20or%20Agent%20Permissions");

        WidgetForm.Action = FormAction;

        save.Text = LS.Tr.Do("Save Settings");
        // Option values are the stored layout codes; the list order differs from numeric order,
        // with 5 placed before 4.
        layout.Items.Add(new System.Web.UI.WebControls.ListItem(LS.Tr.Do("Text only"),"1"));
        layout.Items.Add(new System.Web.UI.WebControls.ListItem(LS.Tr.Do("Titles only"), "2"));
        layout.Items.Add(new System.Web.UI.WebControls.ListItem(LS.Tr.Do("Full HTML"), "3"));
        layout.Items.Add(new System.Web.UI.WebControls.ListItem(LS.Tr.Do("Only HTML"), "5"));
        layout.Items.Add(new System.Web.UI.WebControls.ListItem(LS.Tr.Do("First Image only"), "4"));

        if (IsSaveState())
        {
            State = new XElement("state", "");
			State.Add(new XElement("feedurl", FeedUrl.Text.Trim()));
			State.Add(new XElement("feedcount", HttpContext.Current.Request["FeedCount"]));
            State.Add(new XElement("layout", HttpContext.Current.Request["layout"]));
            // int.Parse runs outside ShowWidget's try block, so non-numeric refresh text throws a
            // FormatException from Page_Load before the state is saved.
            State.Add(new XElement("refresh", int.Parse(refresh.Text.Trim())));
            SaveState();
            ShowWidget();
        }
        else
        {
            LoadState();
            ShowWidget();
        }
    }
    
    
	void ShowWidget()
	{
		try
		{
			// A missing state gets built-in defaults: 10 items, layout 1 and a refresh value of
			// 60.
			if (State == null)
			{
				State = new XElement("state", "");
				State.Add(new XElement("feedurl", "https://news.example/feed"));
				State.Add(new XElement("feedcount", "10"));
                State.Add(new XElement("layout", "1"));
                State.Add(new XElement("refresh", "60"));
			}

			// States saved without a refresh element are given 60, so the read below finds a
			// value.
			if (State.Element("refresh") == null) {
                State.Add(new XElement("refresh", "60"));
            }

			MyUrl = HttpUtility.UrlEncode(State.Element("feedurl").Value);
			FeedUrl.Text = State.Element("feedurl").Value;
			// Setting SelectedValue to a value that is not in the list throws; that error, or a
			// missing feedurl, feedcount or layout element, ends in the catch.
			FeedCount.SelectedValue = MyCount = State.Element("feedcount").Value;
            layout.SelectedValue = Layout = State.Element("layout").Value;
            refresh.Text = State.Element("refresh").Value;
		}
		catch (Exception ex)
		{
			exception = ex;
		}
	}
}
