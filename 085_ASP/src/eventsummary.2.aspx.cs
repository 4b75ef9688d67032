/*
 * Reads the event-summary filter controls on every load with caching disabled, and exposes the
 * domain role number and label, the domain or All Domains, and a day count shown as All when zero.
 */
using System;
using LS;
using System.Web.UI.WebControls;
using LS.Enums;
using LS.Models.DTO;

public partial class Controls_eventsummary : BaseControl
{
    int lastDays = 0;
    protected int thedomainrole;
    protected string displaydomainrole;
    protected string domain;

    protected void Page_Load(object sender, EventArgs e)
    {

        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        thedomainrole = Convert.ToInt32(domainrole.SelectedValue);
        displaydomainrole = domainrole.SelectedItem.Text;
        domain = (txtdomain.Text.Trim() == "") ? "All Domains" : txtdomain.Text.Trim();
        // Blank text gives 0, which dayss shows as All; non-numeric text makes Convert.ToInt32
        // throw.
        lastDays = (days.Text.Trim() == "") ? 0 : Convert.ToInt32(days.Text.Trim());

    }

    protected string dayss
    {
        get { return lastDays == 0 ? "All " : "" + lastDays.ToString() + ""; }
    }

    protected int eventTotal
    {
        // Sums the Total column of result; Compute returns DBNull when no rows match, and that
        // value goes through FixDbNull.
        get { return Utils.FixDbNull<int>(result.Compute("sum(Total)", null)); }
    }
}
