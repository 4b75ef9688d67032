namespace PrineMex.DL.Recognition
{
    internal static class RecognitionTables
    {
        /// <summary>
        /// The condition that no asset (by its own or another of its MACs) and no asset radar
        /// device has the MacAddress of the table's row.
        /// </summary>
        internal static string Unlinked(string table)
        {
            return $" AND NOT EXISTS (SELECT 1 FROM tblAssets WHERE tblAssets.Mac = {table}.MacAddress)" +
                   $" AND NOT EXISTS (SELECT 1 FROM tblAssetMacAddress WHERE tblAssetMacAddress.Mac = {table}.MacAddress)" +
                   $" AND NOT EXISTS (SELECT 1 FROM tblAssetRadarDevice WHERE tblAssetRadarDevice.MacAddress = {table}.MacAddress)";
        }
    }
}
