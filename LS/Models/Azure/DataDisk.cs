namespace LS.Models.Azure
{
    /// <summary>A disk of a resource group attached to a virtual machine as a data disk (tblAzureVirtualMachineDataDisk).</summary>
    public class DataDisk
    {
        public Disk Disk;
    }
}
