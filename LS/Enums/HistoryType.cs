namespace LS.Enums
{
    /// <summary>What a row of a ticket's history records (htblhistory.historytypeid): the numbers of the scripts' historyType (js/constants.js).</summary>
    public enum HistoryType
    {
        StatusChanged = 1,
        TypeChanged = 2,
        PriorityChanged = 3,
        TeamChanged = 4,
        AgentAssigned = 5,
        AssetAdded = 7,
        TaskAdded = 8,
        Merged = 9,
        Flagged = 10,
        AddedPublicNote = 11,
        AddedInternalNote = 12,
        TicketCreated = 13,
        AssetRemoved = 14,
        TaskRemoved = 15,
        DeclaredAsSpam = 20,
        NotSpam = 21,
        EditedNote = 22,
        EditedTask = 23,
        NoteAddedAndStateChanged = 30,
        TicketuserAltered = 25,
        TicketCreatedAndAgentAssigned = 31,
        SubscriberAdded = 32,
        Subscribertypealtered = 33,
        Subscriberremoved = 34,
        Unassigned = 35,
        CreatedDuplicate = 38,
        DuplicatedFrom = 39,
        CCClientRemoved = 40,
        CCClientAdded = 41,
        SetPersonal = 42,
        UnsetPersonal = 43,
        TaskRemovedFromTicket = 44,
        UserTransfer = 45,
        TimeWorkedEdited = 47,
        TimeWorkedRemoved = 48,
        InternalNoteAddedAndStateChanged = 49,
        AttachmentRemoved = 50
    }
}
