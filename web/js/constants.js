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
