// The product's constants and small helpers for the pages' scripts: the main master and ReportInsert.aspx load this file.
// The titles that the report pages show in place of a column's name (reportColumnRenames[name]); none is renamed.
var reportColumnRenames = {};

// The ticket list's watch on its window (Tickets.js: $(window).TabWindowVisibilityManager({ onFocusCallback: ... })):
// onFocusCallback runs when the window gets the focus again or its browser tab is shown again.
$.fn.TabWindowVisibilityManager = function (options) {
    var onFocus = function () { if (!document.hidden) options.onFocusCallback(); };
    $(document).on('visibilitychange', onFocus);
    return this.on('focus', onFocus);
};

// The all reports list (ReportInsert.aspx?det=all calls gettotals once its rows are shown): each report's rows counted by
// totalreport.aspx, one report after the other, into its Total column ('error' where its query fails).
function gettotals() {
    window.totalss = $('#reptable tbody tr').map(function () { return this.id; }).get();
    (function gettotal() {
        var id = window.totalss.shift();
        if (id === undefined) return;
        $.getJSON('totalreport.aspx', { report: id }, function (data) {
            $('#reptable tbody tr').filter(function () { return this.id == id; }).find('td:nth-child(3)').html(data.Status == '-1' ? 'error' : data.Status);
            gettotal();
        });
    })();
}
