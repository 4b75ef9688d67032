/*
 * Login page that prefills the last user's name and picture and routes button clicks to Windows or
 * built-in admin login. LS.WS.Login.Load runs first and fills the public fields through ref
 * parameters. Page_Load then sets translated labels and, on first display only, the username box.
 */
using System;
using System.Data;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.Profile;
using System.Threading;
using System.Security.Principal;
using LS;
using LS.CustomControls;
using LS.Entities.LsMain;
using LS.Enums;
using LS.Tasks;
using LS.WS;
using LS.Exceptions;

// ReSharper disable once CheckNamespace
public partial class login : NoViewStatePage
{
    public bool adminlogin = false;
    public DataRow customlayout;
    public bool CloudFirstBlocked;
    /// <summary>
    /// Indices 0, 1 and 3 are read as domain, username and a numeric state id, and any of them may
    /// be null.
    /// </summary>
    public string[] previouslogin = new string[4];
    public string thisdomain = "";
    public bool indomain = true;
    public string hostname = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            General.UnsupportedBrowserRedirect();
            LS.WS.Login.Load(sender, e, ref adminlogin, ref customlayout, ref previouslogin, ref thisdomain, ref indomain, ref hostname, ref CloudFirstBlocked);
            NameTextBox.Attributes.Add("placeholder", Tr.Do("Username"));
            LoginButton.Text = "WINDOWS " + Tr.Do("Login").UCase();
            defaultuser.Text = Tr.Do("Built-in Admin").UCase();

            CustomValidator.ErrorMessage = "Invalid login credentials!";

            if (!IsPostBack)
            {
                if (previouslogin[0] != null && previouslogin[1] != null)
                {
                    // The admin\admin pair is not prefilled.
                    if (previouslogin[0] + "\\" + previouslogin[1] != "admin\\admin")
                    {
                        NameTextBox.Text = (string.IsNullOrEmpty(previouslogin[0]) || thisdomain == previouslogin[0] ? "" : previouslogin[0] + "\\") + previouslogin[1];
                    }
                }
            }

            // A missing state id falls back to 0 instead of making int.Parse throw.
            userpicbox.ImageUrl = General.GetThumbnail(
               published: 1,
               controldimension: 75,
               stateid: int.Parse(previouslogin[3] ?? "0"),
               domain: previouslogin[0] ?? "",
               username: previouslogin[1],
               scandate: ""
            );
            
        }
        catch (ThreadAbortException)
        {
        }
        catch (Exception ex)
        {
            // Other failures are logged and the page still renders. A redirect's
            // ThreadAbortException is swallowed above, and the runtime re-raises it after that
            // catch.
            ErrorLogging.LogToFile(ex, "login.aspx Page_Load: Error occurred when logging in.");
        }
    }
    protected void LoginButton_OnClick(object sender, EventArgs e)
    {
        // An empty name stores a translated error in the session and skips the login call.
        if (string.IsNullOrEmpty(NameTextBox.Text))
        {
            HttpContext.Current.Session["loginerror"] = Tr.Do("Name not filled in", Tr.TranslationEncoding.Html) + "!";
            return;
        }
        
        // When admin login is allowed and the typed name is the admin name, the built-in admin
        // path handles it.
        if (adminlogin && LS.WS.Login.IsAdminUserName(NameTextBox))
        {
            defaultuser_OnClick(sender, e);
            return;
        }

        LS.WS.Login.LoginBtnClick(sender, e, NameTextBox, CustomValidator, adminlogin, false);
    }

    protected void defaultuser_OnClick(object sender, EventArgs e)
    {
        LS.WS.Login.LoginBtnClick(sender, e, NameTextBox, CustomValidator, adminlogin, true);
    }

    protected new DefaultProfile Profile => (DefaultProfile)Context.Profile;
    protected new ASP.global_asax ApplicationInstance => (ASP.global_asax)Context.ApplicationInstance;
}
