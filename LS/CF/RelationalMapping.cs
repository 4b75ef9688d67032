using System.Data;

namespace LS.CF
{
    /// <summary>The relation types that assets and users are linked by (configuration, Relational mapping).</summary>
    public static class RelationalMapping
    {
        public static void Load(ref DataTable relationTypes)
        {
            relationTypes = DB.ExecuteDataset(@"SELECT RelationTypeID, Name, ReverseName, RelationTypeIcon10, RelationTypeIcon16, Standard, CloudId
                FROM tsysAssetRelationTypes ORDER BY Name");
        }
    }
}
