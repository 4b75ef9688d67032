namespace LS.Enums
{
    /// <summary>The data whose change the web console stamps in tsysUpdateDates (its TableName) for the other programs.</summary>
    public enum UpdateItem
    {
        AssetStates = 1,
    }
}
