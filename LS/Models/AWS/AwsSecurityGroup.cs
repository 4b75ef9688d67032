/*
 * Holds one security group with its inbound rules; the rules list starts empty, so rules can be
 * added without a null check.
 */
using System.Collections.Generic;

namespace LS.Models.AWS
{
    /// <summary>An AWS security group (tblAWSSecurityGroup).</summary>
    public class AwsSecurityGroup
    {
        public int AwsSecurityGroupId;
        public string GroupId;
        public string Name;
        public List<AwsSecurityGroupPermission> AwsSecurityGroupPermissions = new List<AwsSecurityGroupPermission>();
    }
}
