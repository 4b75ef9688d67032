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
        Flagged = 10,
        AddedPublicNote = 11,
        AddedInternalNote = 12,
        TicketCreated = 13,
        AssetRemoved = 14,
        DeclaredAsSpam = 20,
        NotSpam = 21,
        NoteAddedAndStateChanged = 30,
        TicketCreatedAndAgentAssigned = 31,
        Unassigned = 35,
        SetPersonal = 42,
        UnsetPersonal = 43,
        InternalNoteAddedAndStateChanged = 49
    }
}
