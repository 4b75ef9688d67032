-- web G09: an AWS instance's tags, its security groups' permissions and a subnet's IPv6 CIDR blocks (Asset/Aws/ pages;
-- the size of a volume, the private DNS name of a network interface and the name and VPC of a security group are
-- columns of the tables in web_g11.sql)
CREATE TABLE tblAWSTag (
    AWSInstanceId int NOT NULL,
    Name nvarchar(150) NOT NULL,
    Value nvarchar(300) NULL
)
GO
CREATE TABLE tblAWSSecurityGroupPermission (
    AWSSecurityGroupId int NOT NULL,
    IpProtocol nvarchar(20) NULL,
    FromPort int NULL,
    ToPort int NULL,
    CidrIp nvarchar(50) NULL
)
GO
CREATE TABLE tblAWSSubnetIpv6CidrBlock (
    AWSSubnetId int NOT NULL,
    Ipv6CidrBlock nvarchar(100) NOT NULL
)
GO
