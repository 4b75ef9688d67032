namespace LS.Enums
{
    /// <summary>Licensed widgets that show FeatureError.aspx (its "feature" value) without a license.</summary>
    public enum LicenseFeature
    {
        ExchangeSyncWidgetOverview = FeatureErrorType.LicenseLimitExchange
    }
}
