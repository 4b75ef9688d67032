using System.Collections.Generic;

namespace LS.Models.AWS
{
    /// <summary>An AWS instance's membership of security groups (tblAWSInstanceSecurityGroup): the groups it names.</summary>
    public class AwsInstanceSecurityGroup
    {
        public List<AwsSecurityGroup> AwsSecurityGroups = new List<AwsSecurityGroup>();
    }
}
