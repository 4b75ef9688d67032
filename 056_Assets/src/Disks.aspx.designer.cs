public partial class Asset_AzureSummary_Disks {
}
