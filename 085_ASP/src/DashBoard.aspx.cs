/*
 * Hands the widget form, page selector, page and report tables and alert report refresh value by
 * reference to LS.Widgets.DashBoard.Load, then sets the translated save-button label.
 */
using System;
using System.Data;
using LS.Db;
using LS.Enums;
using LS.Logging;
using LS.Models;
using LS.Models.DTO;
using LS.WS;
using LS.Conversions;
using LS.Events;
using System.Security.Cryptography.X509Certificates;
using ASP;


public partial class DashBoard : LS.BaseControl
{
    /// <summary>
    /// Stays 0 unless Load assigns another value.
    /// </summary>
    public int AlertReportRefresh = 0;
    public DataTable dspages = new DataTable();
    public DataTable dsreports = new DataTable();

    protected void Page_Load(object sender, EventArgs e)
    {
        LS.Widgets.DashBoard.Load(sender, e, ref WidgetForm, ref SelectPage, ref dspages, ref dsreports, ref AlertReportRefresh);
        save.Text = LS.Tr.Do("Save Settings");
    }
}
