namespace LS.Enums
{
    /// <summary>Licensed features whose pages send the user to FeatureError.aspx (its <see cref="FeatureErrorType"/>).</summary>
    public enum Features
    {
        ConnectWithSCCM = FeatureErrorType.WarningLicenseSccm
    }
}
