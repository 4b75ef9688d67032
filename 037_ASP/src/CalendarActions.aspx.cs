/*
 * Checks the current user's website access, sets Lang to their numeric language, then passes page
 * loading to CalendarActions.Load.
 */
using System;

public partial class Calendar_CalendarActions : LS.NoViewStatePage
{
	protected void Page_Load(object sender, EventArgs e)
	{
		LS.User.Current().CheckUserWebsiteAccess();

		Lang = "1";
		Lang = ((int)LS.User.Current().Lang).ToString();

		LS.WS.CalendarActions.Load(sender, e);
	}
}
