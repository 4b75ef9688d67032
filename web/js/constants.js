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

// What a row of a ticket's history records (htblhistory.historytypeid, LS.Enums.HistoryType), as makeTicketHistoryItem draws it.
var historyType = {
    StatusChanged: 1, TypeChanged: 2, PriorityChanged: 3, TeamChanged: 4, AgentAssigned: 5, DeadlineChanged: 6, AssetAdded: 7, TaskAdded: 8, Merged: 9,
    Flagged: 10, AddedPublicNote: 11, AddedInternalNote: 12, TicketCreated: 13, AssetRemoved: 14, TaskRemoved: 15, CustomfieldAdded: 16,
    CustomfieldRemoved: 17, CustomfieldAltered: 18, DispatcherRuleApplied: 19, DeclaredAsSpam: 20, NotSpam: 21, EditedNote: 22, EditedTask: 23,
    UserDataAltered: 24, TicketuserAltered: 25, TicketSLAchanged: 26, TicketSLAtimeincreased: 27, CustomSLAadded: 28, SLARemoved: 29,
    NoteAddedAndStateChanged: 30, TicketCreatedAndAgentAssigned: 31, SubscriberAdded: 32, Subscribertypealtered: 33, Subscriberremoved: 34,
    Unassigned: 35, AgentTransferClient: 36, AgentTransferAgent: 37, CreatedDuplicate: 38, DuplicatedFrom: 39, CCClientRemoved: 40,
    CCClientAdded: 41, SetPersonal: 42, UnsetPersonal: 43, TaskRemovedFromTicket: 44, UserTransfer: 45, TicketEdited: 46, TimeWorkedEdited: 47,
    TimeWorkedRemoved: 48, InternalNoteAddedAndStateChanged: 49, AttachmentRemoved: 50
};
