public partial class Asset_Helpers_LastScanRow {
}
