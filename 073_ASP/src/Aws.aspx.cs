/*
 * Page class exposing an AWS container and instance as public fields.
 */
using LS.WS;
using LS.Models.Assets;
using LS.Models.AWS;

public partial class Asset_Summary_Aws : LS.NoViewStatePage
{
    public AwsContainer DsAwsContainer;
    public AwsInstance DsAwsInstance;
}
