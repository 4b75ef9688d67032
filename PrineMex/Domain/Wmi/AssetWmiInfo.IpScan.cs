namespace PrineMex.Domain.Wmi
{
    public partial class AssetWmiInfo
    {
        /// <summary>Set when the asset was handed to the computer (WMI) scan queue with this info.</summary>
        public bool AddedToComputerQueue { get; set; }

        /// <summary>
        /// Lets go of the WMI connection.
        /// </summary>
        public void Dispose()
        {
            this.OmsWMI = null;
        }
    }
}
