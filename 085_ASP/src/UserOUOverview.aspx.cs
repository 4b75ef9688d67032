/*
 * Writes a user directory overview straight to the response. The output is a toggle script
 * followed by one table row per domain, each holding a link to that domain's user report, its
 * enabled/total counts and a collapsible tree of its OUs. Page_Load queries the domain list, then
 * queries each domain's OU rows and turns each distinguished-name style path into nested OU nodes
 * under a root built for that domain. General.GenerateUserOU converts the tree to HTML, and the
 * last ar1.gif image is swapped for ar3.gif before writing. The tree variables are declared once
 * and reset after each domain.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Web.SessionState;
using LS;
using LS.Enums;

/// <summary>
/// IReadOnlySessionState lets the control read session state without ASP.NET taking a write lock on
/// it.
/// </summary>
public class Widgets_UserOUOverview : LS.BaseControl, IReadOnlySessionState, IRequiresSessionState
{
    protected DefaultProfile Profile
    {
        get
        {
            return (DefaultProfile)this.Context.Profile;
        }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return (ASP.global_asax)this.Context.ApplicationInstance;
        }
    }

    /// <summary>
    /// Runs before the control tree is built, fixing content type and encoding and turning off view
    /// state and event validation; the output is written with Response.Write rather than server
    /// controls.
    /// </summary>
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        ContentType = "text/html";
        ResponseEncoding = "utf-8";
        EnableViewState = false;
        EnableEventValidation = false;
    }

	protected void Page_Load(object sender, EventArgs e)
	{
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;


        // The permission check comes before any query or output.
        LS.User.Current().CheckRoleRedirect(LS.Enums.Permission.Users_View);

        DataTable dt = DB.ExecuteObject("web50getuserdomains", true);
        DataTable newData = new DataTable();
        // ld holds the part of the current OU path before its first DC= and is cut from the right
        // as each component is consumed; i, j and k hold marker positions within it, and k is
        // reused later for the ar1.gif search.
        string ld="";

        int i, j, k;

        // rootOU is a cursor that walks down from myOU as each path component is placed, not a
        // fixed root.
        OU rootOU = new OU();

        int level;


        OU myOU = null;
        OU newOU = null;
        string ResultHtml = "";
        
        #region PRINT JAVASCRIPT
        // Expanded state lives in a data-collapsed attribute, where '0' means expanded and a
        // missing attribute counts as collapsed, so the first click expands. Show all clicks only
        // the toggles in the opposite state, and the link's own text decides which way it goes.
        Response.Write(@"
<script type=""text/javascript"">
    $(document).ready(function () {
        $(document).on('click', '#userouoverviewwidget" + TabControlID + @" .ouexpander', function () {
            if ($(this).attr('data-collapsed') != '0') {
                $(this).attr('data-collapsed', '0');
                $(this).parent().find('> div').show();
                $(this).attr('src', '" + General.PathPrefix() + @"images/collapse.gif');
            }
            else {
                $(this).attr('data-collapsed', '1');
                $(this).parent().find('> div').hide();
                $(this).attr('src', '" + General.PathPrefix() + @"images/expand.gif');
            }
        });

        $(document).on('click', '#userouoverviewwidget" + TabControlID + @" tr td:nth-child(1) img:first-child', function () {
            if ($(this).parent().attr('data-collapsed') != '0') {
                $(this).parent().attr('data-collapsed', '0');
                $(this).attr('src', '" + General.PathPrefix() + @"images/collapse.gif');
                $(this).parent().parent().find('td:nth-child(2) > div').show();
            }
            else {
                $(this).parent().attr('data-collapsed', '1');
                $(this).attr('src', '" + General.PathPrefix() + @"images/expand.gif');
                $(this).parent().parent().find('td:nth-child(2) > div').hide();
            }
        });

        $(document).on('click', '#userouoverviewshow" + TabControlID + @"', function (e) {
            e.preventDefault();
            if ($(this).html() == 'Show all') {
                $('#userouoverviewwidget" + TabControlID + @" .ouexpander').each(function () {
                    if ($(this).attr('data-collapsed') != '0') $(this).trigger('click');
                });
                $('#userouoverviewwidget" + TabControlID + @" tr td:nth-child(1) img:first-child').each(function () {
                    if ($(this).parent().attr('data-collapsed') != '0') $(this).trigger('click');
                });
                $(this).html('Hide all');
            }
            else {
                $('#userouoverviewwidget" + TabControlID + @" .ouexpander').each(function () {
                    if ($(this).attr('data-collapsed') == '0') $(this).trigger('click');
                });
                $('#userouoverviewwidget" + TabControlID + @" tr td:nth-child(1) img:first-child').each(function () {
                    if ($(this).parent().attr('data-collapsed') == '0') $(this).trigger('click');
                });
                $(this).html('Show all');
            }
        });
    });
</script>
");
        #endregion

        #region PRINT DOMAIN/OU INFO
        Response.Write(@"
<div class=""dragbox-content"">
    <a href=""#"" id=""userouoverviewshow" + TabControlID + @""" style=""float: right; margin-right: 5px;"">Show all</a>
    <table width=""100%"" border=""0"" cellpadding=""1"" cellspacing=""1"" id=""userouoverviewwidget" + TabControlID + @""" style=""margin-top: 5px;"">
        ");

        foreach (DataRow dr in dt.Rows)
        {
                newData.Reset();
                newData = DB.ExecuteObject("web50GetuserOUsbydomain",true,DB.NewDBParameter("@domain", dr["domain"].ToString()));

                Response.Write(@"
        <tr>
            <td width=""30"" align=""left"" valign=""top"">
                ");
                // The expander image is written only when the domain has OU rows; otherwise the
                // spacer span comes first, which keeps domain.gif from being img:first-child, so
                // that row gets no toggle handler.
                if (newData.Rows.Count > 0)
                {
                    Response.Write(@"
                    <img height=""9"" width=""9"" style=""padding-top:4px"" src=""" + General.PathPrefix() + @"images/expand.gif"" align=""top""> 
                ");
                }
                else
                {
                    Response.Write(@"
                    <span style=""margin-left: 6px;"">&nbsp;</span>
                ");
                }
                Response.Write(@"
                <img src=""" + General.PathPrefix() + @"images/domain.gif"" width=""16"" height=""16"" />
            </td>
            <td align=""left"" valign=""top"">
                <span class=""bigt""><a href=""" + General.PathPrefix() + @"Report/report.aspx?det=web50findusersbydomain&amp;title=Users in domain " + Server.UrlEncode(dr["domain"].ToString()) + @"&amp;@domain=" + Server.UrlEncode(dr["domain"].ToString()) + @""">
                                       ");
                // The domain is URL-encoded in the report link and HTML-encoded where shown; an
                // empty one is labelled Blank domain but still links with an empty parameter.
                if (dr["domain"].ToString() == "")
                {
                    Response.Write(@"
                                           Blank domain
                                       ");
                }
                else
                {
                    Response.Write(HttpUtility.HtmlEncode(General.MakeTextok(dr["domain"])) + @"
                                       ");
                }
                Response.Write(@"
                                   </a><span class=""lg"">(" + HttpUtility.HtmlEncode(dr["Enabled"]) + "/" + HttpUtility.HtmlEncode(dr["Total"]) + @" Enabled)</span></span><br />
                ");

                    if (newData.Rows.Count > 0)
                    {
                        // Each domain gets a fresh root named after the first OU row's domain
                        // column.
                        myOU = new OU();
                        myOU.Displayname = newData.Rows[0]["domain"].ToString();


                        foreach (DataRow dr2 in newData.Rows)
                        {
                            // Only paths starting with dc, cn or ou, in any case, are placed in
                            // the tree; other rows fall into the empty branch and are skipped.
                            if (dr2["myOU"].ToString().Substring(0, 2).ToLower() != "dc" && dr2["myOU"].ToString().Substring(0, 2).ToLower() != "cn" && dr2["myOU"].ToString().Substring(0, 2).ToLower() != "ou")
                            {
                            }
                            else
                            {
                                Strings.Replace(dr2["myOU"].ToString(), @"\,", ",");
                                if (dr2["myOU"].ToString() != "")
                                {

                                    level = 1;
                                    rootOU = myOU;
                                    try
                                    {
                                        // Keeps the text before the first DC=, dropping the domain
                                        // components; if the slicing throws, ld is empty and the
                                        // row adds nothing.
                                        ld = Strings.Mid(dr2["myOU"].ToString(), 0, (Strings.InStr(dr2["myOU"].ToString(), "DC=") - 1));
                                    }
                                    catch
                                    {
                                        ld = "";
                                    }

                                    // Walks ld from right to left. In
                                    // OU=Sales,OU=Europe,DC=corp,DC=local, the right-most
                                    // component Europe is placed at level 1 under the domain root,
                                    // and then Sales at level 2 under Europe.
                                    while (ld != "")
                                    {
                                        k = Strings.InStrRev(ld, "CN=");
                                        j = Strings.InStrRev(ld, "OU=");
                                        // The later of the two markers wins, so CN= and OU=
                                        // components are handled alike.
                                        if (k > j)
                                        {
                                            i = k;
                                        }
                                        else
                                        {
                                            i = j;
                                        }
                                        newOU = new OU();

                                        // With -1 meaning not found, as the ar1.gif check below
                                        // also treats it, the sum is -1 only when one marker sits
                                        // at position 0 and the other is absent. That makes this
                                        // the left-most component, the leaf that carries the row's
                                        // counts and full path.
                                        if (k + j == -1)
                                        {
                                            newOU.Displayname = Strings.Mid(ld, i + 3);
                                            newOU.Total = dr2["enabled"].ToString() + "/" + dr2["total"].ToString();
                                            newOU.Fullpath = dr2["myOU"].ToString();
                                            newOU.Level = level;
                                            newOU.Domain = dr2["domain"].ToString();
                                            try
                                            {
                                                // The node is its own key. When Add throws, as for a
                                                // child already present, the existing child is
                                                // reused and gets this row's counts and path, which
                                                // merges rows sharing ancestors into one branch.
                                                rootOU.Children.Add(newOU, newOU);
                                                rootOU = newOU;
                                            }
                                            catch
                                            {
                                                rootOU = (OU) rootOU.Children[newOU];
                                                rootOU.Total = dr2["enabled"].ToString() + "/" + dr2["total"].ToString();
                                                rootOU.Fullpath = dr2["myOU"].ToString();
                                                
                                            }

                                            ld = "";
                                        }
                                        else
                                        {
                                            newOU.Displayname = Strings.Mid(ld, i + 3);
                                            newOU.Level = level;
                                            newOU.Domain = dr2["domain"].ToString();
                                            try
                                            {
                                                // Intermediate nodes get no counts or path; if an
                                                // earlier row already created one, the catch
                                                // descends into it instead.
                                                rootOU.Children.Add(newOU, newOU);
                                                rootOU = newOU;
                                            }
                                            catch
                                            {
                                                rootOU = (OU)rootOU.Children[newOU];
                                            }

                                            // Drops this component and the character before it,
                                            // leaving the lower part of the path for the next
                                            // pass.
                                            ld = Strings.Left(ld, i - 1);
                                        }

                                        // A node's Level is therefore its distance from the domain
                                        // root.
                                        level++;
                                    }
                                }
                            }
                        }
                    }
                    
                if (myOU != null) {
                    ResultHtml = "";
                    General.GenerateUserOU(myOU, ref ResultHtml);
                    // Only the last ar1.gif changes: the HTML is split at its position and
                    // ReplaceFirst runs on the tail, so earlier ones stay as they are; with no
                    // match the HTML is written unchanged.
                    k = Strings.InStrRev(ResultHtml, "images/ar1.gif");
                    if (k != -1)
                    {
                        string s2 = Strings.Mid(ResultHtml, 0, k);
                        ResultHtml = Strings.Mid(ResultHtml, k);
                        ResultHtml = s2 + Strings.ReplaceFirst(ResultHtml, "images/ar1.gif", "images/ar3.gif");
                    }

                    Response.Write(ResultHtml);
                }

                    // myOU lives outside the loop, so without this reset a following domain with
                    // no OU rows would print this domain's tree again.
                    myOU = null;
                    
                    ResultHtml = "";

                Response.Write(@"
                <br />
            </td>
            ");
        }

        Response.Write(@"
        </tr>
            </table>
</div>
");
        newData = null;
        #endregion
	} 
}
