using System;

namespace LS.Models.Assets
{
    /// <summary>
    /// A relation of an asset with a user (tblAssetUserRelations): a domain or local user, an Azure AD user (Upn), the
    /// users of a directory group (AdObjectId) or of an OU.
    /// </summary>
    public class AssetUserRelation
    {
        public int RelationId;
        public int AssetId;
        public string Username;
        public string Userdomain;
        /// <summary>The user as shown: the directory's display name, else domain\name.</summary>
        public string User;
        public string Upn;
        public string AzureAdDisplayName;
        public int? AdObjectId;
        public string AdGroupName;
        public string Ou;
        public bool IsLocalUser;
        public string Comments;
        public DateTime? StartDate;
        public DateTime? EndDate;
        public int TypeId;
        public AssetRelationType Type;
        /// <summary>The asset's name and type icon, and whether the relation hasn't started or has ended (a user's relations list).</summary>
        public string AssetName;
        public string AssetTypeIcon16;
        public bool? Greyed;

        /// <summary>What a new user relation names (the relation editor's choice).</summary>
        public enum UserType
        {
            User = 1,
            Ou = 2,
            AdGroup = 3,
            LocalUser = 4,
            AzureAdUser = 5
        }
    }
}
