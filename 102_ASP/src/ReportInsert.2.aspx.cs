/*
 * Builds the view model for a report page from the query string, taking the numeric id from
 * "reporttemplateid" and branching on "det". The value "all" looks the report up by id; any other
 * value is read as a group code, a virtual relation view, or a report name. Each branch sets the
 * title and builds DbParams and Url from the view model, and some branches redirect or end the
 * response instead.
 */
using System;
using System.Web;
using System.Web.UI;
using DataReports;
using DataReports.Models.AssetRelations;
using Ralvorix;
using Ralvorix.General;
using Ralvorix.Security;
using Ralvorix.Utils;
using LS;
using LS.Enums;
using LS.Security;
using DataReports.Utils;

public partial class ReportInsert : System.Web.UI.Page
{
    protected int ReportId;
    protected String ReportName;
    protected int SiteId;

    protected int MaxWidth = 350;
    protected ReportInsertViewModel ViewModel { get; set; }

    protected void Page_Load(object sender, EventArgs e)
    {
        // Falls back to -1 only when neither conversion yields a value.
        this.ReportId = Request.QueryString.Get("reporttemplateid").ToInt() ?? String.Empty.ToInt() ?? -1;

        if (Request["det"] == "all")
        {
            // In this branch the raw template id text serves as the report name, so an absent
            // parameter leads to the generic "Detect" title.
            this.ReportName = Request.QueryString.Get("reporttemplateid");
            ViewModel = new ReportInsertViewModel();
            ViewModel.ReportName = ReportName;
            ViewModel.ReportId = ReportId;
            ViewModel.SiteId = SiteId;
            // The query fragment is built from the view model's values at this point, so later
            // changes to ReportId need it rebuilt.
            ViewModel.DbParams = $"&objecttype={ViewModel.ObjectType}&objectid={ViewModel.ObjectId}&reporttemplateid={ViewModel.ReportId}&object={ViewModel.Object}";
            ViewModel.Url = $"det={ViewModel.ReportName}{ViewModel.DbParams}";
            if (!String.IsNullOrEmpty(ReportName))
            {
                var report = Ralvorix.General.Report.GetReportById(this.ReportId);
                if (report == null)
                    Response.Write(ShowMessage.ShowInfoTemplate("Configuration required", "This report doesn't have a configuration template. Inspect data manually."));
                else
                    ViewModel.Title = report.name;
            }
            else
                ViewModel.Title = "Reports -> Detect";

        }
        else
        {
            ReportName = Request["det"];
            ViewModel = new ReportInsertViewModel();
            ViewModel.ReportName = ReportName;
            ViewModel.ReportId = ReportId;
            ViewModel.SiteId = SiteId;
            ViewModel.DbParams = $"&objecttype={ViewModel.ObjectType}&objectid={ViewModel.ObjectId}&reporttemplateid={ViewModel.ReportId}&object={ViewModel.Object}";
            ViewModel.Url = $"det={ViewModel.ReportName}{ViewModel.DbParams}";
            if (Request["det"].StartsWith("group_"))
            {
                var Tid = Request["det"].Split('_');


                // A two-part code picks a fixed title by its suffix, so "group_3" gives "Users ->
                // My storage devices"; suffixes outside 1 to 6 leave only "Users -> My ".
                if (Tid.Length == 2)
                {
                    ViewModel.Title = "Users -> My ";
                    if (Tid[1] == "1") ViewModel.Title += "devices";
                    if (Tid[1] == "2") ViewModel.Title += "domains";
                    if (Tid[1] == "3") ViewModel.Title += "storage devices";
                    if (Tid[1] == "4") ViewModel.Title += "assets not seen last 12 months";
                    if (Tid[1] == "5") ViewModel.Title += "ESX";
                    if (Tid[1] == "6") ViewModel.Title += "sites";
                }
                else
                {
                    // Longer codes are read as group_<template id>_<object type>_<object
                    // id>_<object>, and dashes in the object part become "&#" in the redirect; an
                    // unknown template ends the response.
                    if (Ralvorix.General.Report.GetReportById(Int32.Parse(Tid[1])) != null)
                        Response.Redirect("ReportInsert.aspx?reporttemplateid=" + Tid[1] + "&objecttype=" + Tid[2] + "&objectid=" + Tid[3] + "&object=" + Tid[4].Replace("-", "&#"));
                    else
                        Response.End();
                }
            }
            else if (RelatedAssetFactory.IsVirtualRelationView(Request["det"]))
            {
                // The factory receives the view model and fills it for this relation view.
                RelatedAssetFactory.Create(ViewModel);
            }
            else
            {
                var report = Ralvorix.General.Report.GetReportByName(Request["det"]);
                if (report == null)
                    Response.Write(ShowMessage.ShowInfoTemplate("Configuration required", "This report doesn't have a configuration template. Inspect data manually."));
                else
                {
                    ViewModel.ReportId = report.reporttemplateid;
                    ViewModel.Title = report.name;

                    // Rebuilt because ReportId now holds the looked-up template's id rather than
                    // the one from the query string.
                    ViewModel.DbParams = $"&objecttype={ViewModel.ObjectType}&objectid={ViewModel.ObjectId}&reporttemplateid={ViewModel.ReportId}&object={ViewModel.Object}";
                    ViewModel.Url = $"det={ViewModel.ReportName}{ViewModel.DbParams}";
                }
            }

        }
    }
}
