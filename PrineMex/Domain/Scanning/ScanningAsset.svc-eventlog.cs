namespace PrineMex.Domain.Scanning
{
    public partial class ScanningAsset
    {
        public bool IsVistaOrLater => !IsPreWindowsVista;
        public bool IsWin2000 { get; set; }
        /// <summary>The asset's offset from UTC in minutes as text (+60, -300, 0), read by GetBias.</summary>
        public string Bias { get; set; }
    }
}
