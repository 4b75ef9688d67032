/*
 * Loads AWS instances and VPC containers through the repository given at construction and maps
 * their rows with RowMapper. The full instance lookup maps the instance row first. It then fills
 * the related parts from detail tables, keyed by ids the instance row holds (image, subnet, host)
 * or by the instance's own id (elastic GPUs, product codes).
 */
using LS.DAL;
using LS.DAL.Aws;
using LS.Models.AWS;

namespace LS.Controllers.Aws
{
    /// <summary>The AWS VPCs and instances of the assets.</summary>
    public partial class AwsController
    {
        private readonly AwsRepository _repository;

        public AwsController(AwsRepository repository)
        {
            _repository = repository;
        }

        /// <summary>The instance that is the asset, with its image, subnet, host, elastic GPUs and product codes; null where the asset is none.</summary>
        public AwsInstance GetAwsInstanceAndExtrasByAwsAssetId(int assetId)
        {
            AwsInstance instance = RowMapper.MapFirst<AwsInstance>(_repository.GetAwsInstanceByAssetId(assetId));
            // Without an instance row it stops here, before any detail query runs.
            if (instance == null) return null;
            // Image, subnet and host are single parts, so each takes the first matching row;
            // elastic GPUs and product codes keep every row.
            instance.AwsAmi = RowMapper.MapFirst<AwsAmi>(_repository.GetDetails("tblAWSAmi", "AWSAmiId", instance.AwsAmiId));
            instance.AwsSubnet = RowMapper.MapFirst<AwsSubnet>(_repository.GetDetails("tblAWSSubnet", "AWSSubnetId", instance.AwsSubnetId));
            instance.AwsHost = RowMapper.MapFirst<AwsHost>(_repository.GetDetails("tblAWSHost", "AWSHostId", instance.AwsHostId));
            instance.AwsElasticGpus = RowMapper.MapAll<AwsElasticGpu>(_repository.GetDetails("tblAWSElasticGpu", "AWSInstanceId", instance.AwsInstanceId));
            instance.AwsProductCodes = RowMapper.MapAll<AwsProductCode>(_repository.GetDetails("tblAWSProductCode", "AWSInstanceId", instance.AwsInstanceId));
            return instance;
        }

        public AwsContainer GetAwsContainerByAwsContainerId(int awsContainerId)
        {
            // Both container lookups use one repository query that is given the column to match by
            // name: the container id here, the asset id below.
            return RowMapper.MapFirst<AwsContainer>(_repository.GetAwsContainer("AWSContainerId", awsContainerId));
        }

        public AwsContainer GetAwsContainerByAssetId(int assetId)
        {
            return RowMapper.MapFirst<AwsContainer>(_repository.GetAwsContainer("AssetId", assetId));
        }
    }
}
