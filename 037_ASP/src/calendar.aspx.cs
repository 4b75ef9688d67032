/*
 * Prepares what the calendar page needs to render: it checks sign-in and role, picks the default
 * calendar view, loads event types, and finds any event or reminder named in the query string.
 * Page_PreInit runs first. It sends anonymous visitors to login unless they have a session web
 * user with custom auth, and it switches to the client master page for users without the
 * view-services permission. Page_Load then fills the public fields, and any field it does not set
 * keeps its default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Linq.Expressions;
using System.Web;

using LS;
using LS.Models.Helpdesk;
using LS.Enums;
using LS.Controllers.Helpdesk;
using LS.WS;
using LS.Models;

public class calendar_calendar : LS.NoViewStatePage {

    /// <summary>
    /// Kept unless CalendarView is 1, 3 or 4; for example, 3 gives "month".
    /// </summary>
    public string defview = "agendaWeek";
    public Dictionary<int,EventType> eventtypes;
    public bool websiteaccess;
    public DataRow hdlook;
    public EventNotification currentReminder;
    public Event currentEvent;
    public bool hasdemotickets;
    public bool deletedEvent;

    protected System.Web.Profile.DefaultProfile Profile {
        get { return ((System.Web.Profile.DefaultProfile)Context.Profile); }
    }

    protected ASP.global_asax ApplicationInstance {
        get {
            return ((ASP.global_asax)Context.ApplicationInstance);
        }
    }

    protected void Page_PreInit(object sender, EventArgs e) {
        HttpContext context = HttpContext.Current;

        if (!HttpContext.Current.User.Identity.IsAuthenticated) {
            if (context.Session["Webuser"] == null || !LS.User.Current().CustomAuth) {
                HelpdeskActions.SetLoginReturn(context.Request.Url.AbsoluteUri);
                context.Response.Redirect(General.PathPrefix() + "login.aspx");
            }
        }

        LS.User.Current().CheckUserWebsiteAccess();

        if (!LS.User.Current().IsInRole(Permission.ViewHelpdeskServices))
            ((System.Web.UI.Page)HttpContext.Current.Handler).Master.MasterPageFile = General.PathPrefix() + "helpdesk/Client.master";
    }

    protected void Page_Load(object sender, EventArgs e) {
        LS.User.Current().CheckUserWebsiteAccess();
        LS.User.Current().CheckRoleRedirect(Permission.NavigationHelpdeskHelpdesk);

        HttpContext ctx = HttpContext.Current;


        switch ((LS.User.Current()).CalendarView) {
            case 1:
                defview = "agendaDay";
                break;
            case 3:
                defview = "month";
                break;
            case 4:
                defview = "list";
                break;
            default:
                break;
        }

        if (!LS.User.Current().IsAgent())
            Response.Redirect(General.PathPrefix() + "helpdesk/Default.aspx");


        // The types are ordered by Name first and then copied into a new dictionary with the same
        // keys.
        eventtypes = EventTypeController.GetClonedCachedEventTypes().OrderBy(key => key.Value.Name).ToDictionary(key => key.Key, key => key.Value);
        hdlook = ((DataTable)ctx.Application["hdlook"]).Rows[0];
        // True when the user may view services or when customheader in the first hdlook row is
        // false; bool.Parse throws unless the stored text parses as a boolean.
        websiteaccess = LS.User.Current().IsInRole(Permission.ViewHelpdeskServices) || (!bool.Parse(hdlook["customheader"].ToString()));

        int eventid;
        // A missing or non-numeric reid leaves eventid at 0, so the eid branch below runs instead.
        int.TryParse(ctx.Request["reid"], out eventid);
        if (eventid != 0) {

            Event e1 = EventController.GetCachedEvent(eventid);

            EventNotification currentReminder1 = LS.User.Current().Cache.EventReminders.FirstOrDefault(r => r.Event.EventID == eventid);


            // The reid is used only when the user's cached reminders include one for that event.
            if (currentReminder1 != null) {
                if (e1.Deleted) deletedEvent = true;
                else currentReminder = currentReminder1;
            }
        }
        // eid is read only when reid gave no id; a deleted event sets deletedEvent instead of
        // currentEvent.
        if (eventid == 0) {
            int.TryParse(ctx.Request["eid"], out eventid);
            if (eventid != 0) {

                Event e1 = EventController.GetCachedEvent(eventid);
                if (e1 != null) {
                    if (e1.Deleted) deletedEvent = true;
                    else currentEvent = e1;
                }
            }
        }

        // Because && short-circuits, the query runs only after both role checks pass; the result
        // is true when any user's name contains "(DEMO)".
        hasdemotickets = LS.User.Current().IsInRole(Permission.ViewHelpdeskServices) && LS.User.Current().IsInRole(Permission.RemoteControl)
            && DB.ExecuteDataset("SELECT userid FROM htblusers WHERE name LIKE '%(DEMO)%'").Rows.Count > 0;
    }
}
