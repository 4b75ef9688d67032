/*
 * Page code-behind: its load passes two credential tables, a hash-error flag and an amount by
 * reference to CurrentCredentials.Load, and CheckLoginAssigned formats a login for display.
 */
using LS.CF;
using System;
using System.Data;

public partial class Scanning_Credentials_CurrentCredentials : LS.NoViewStatePage, System.Web.SessionState.IRequiresSessionState
{
    public DataTable credentials = new DataTable();
    public DataTable globalcredentials = new DataTable();
    public int amount;
    public bool hasherror;

    protected void Page_Load(object sender, EventArgs e)
    {
        CurrentCredentials.Load(sender, e, ref this.credentials, ref this.globalcredentials, ref hasherror, ref amount);
    }

    public string CheckLoginAssigned(string login)
    {
        // Only the exact empty string gets the red warning; any other value, null included, goes
        // to HtmlEncode.
        if (login == "")
        {
            return "<span style='color: rgb(255, 0, 0);'>no login assigned</span>";
        }

        return Server.HtmlEncode(login);
    }
}
