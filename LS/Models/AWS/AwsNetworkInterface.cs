using System.Collections.Generic;

namespace LS.Models.AWS
{
    /// <summary>A network interface of an AWS instance (tblAWSNetworkInterface).</summary>
    public class AwsNetworkInterface
    {
        public string NetworkInterfaceId;
    }
}
