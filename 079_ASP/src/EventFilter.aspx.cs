/*
 * Code-behind for an event filter widget control. Each load turns off browser and proxy caching,
 * then passes its form, controls, settings and data-table fields by reference to
 * Widgets.EventFilter.Load.
 */
using System;
using LS;
using System.Data;

public partial class Controls_eventfilter:BaseControl {
    public DataTable ntlogfiles;
    public string TabControlID;
    public DataTable sources;
    public DataTable domainroles;
    public DataTable result;
    public int height;

    protected void Page_Load(object sender, EventArgs e) {
        Response.CacheControl = "no-cache";
        Response.AddHeader("Pragma", "no-cache");
        Response.Expires = -1;

        // Passing by ref lets Load assign these fields, so their values come from that call rather
        // than from this class.
        Widgets.EventFilter.Load(sender, e, ref WidgetForm, ref save, ref title, ref days, ref height, ref filters, ref TabControlID, ref ntlogfiles, ref sources, ref domainroles, ref result);

    }
}
