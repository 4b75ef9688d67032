namespace LS.Enums
{
    /// <summary>The tab of the user selection dialog (AssetActions.aspx?action=selectuser) that a choice comes from; the
    /// numbers are those of <see cref="LS.Models.Assets.AssetUserRelation.UserType"/>.</summary>
    public enum AssetSelectionType
    {
        User = 1,
        Ou = 2,
        AdGroup = 3,
        WorkgroupUser = 4,
        AzureAdUser = 5
    }
}
