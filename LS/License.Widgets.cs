using System;

namespace LS
{
    public partial class License
    {
        /// <summary>The last day of a valid license, and the edition's name (the scan status widget shows them).</summary>
        public DateTime Validto;
        public string DisplayName = "";
    }
}
