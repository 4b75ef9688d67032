using PrineMex.Domain.Wmi;

namespace PrineMex.Domain.Scanning
{
    public partial interface IScanningAsset
    {
        /// <summary>The machine's folders as its computer scan reads them, which a file path to look for may name.</summary>
        string Programfiles { get; set; }
        string ProgramfilesX86 { get; set; }
        string Windir { get; set; }
        bool Is64Bit { get; set; }
        AssetWmiInfo WmiInfo { get; set; }
    }

    public partial class ScanningAsset
    {
        public string Programfiles { get; set; }
        public string ProgramfilesX86 { get; set; }
        public string Windir { get; set; }
        public bool Is64Bit { get; set; }
    }
}
