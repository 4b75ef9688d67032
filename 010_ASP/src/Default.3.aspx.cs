public partial class Scanning_CustomOidScanning_Default : CustomOidScanning
{
}
