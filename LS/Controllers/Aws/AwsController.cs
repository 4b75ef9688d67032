namespace LS.Controllers.Aws
{
    /// <summary>The AWS instances of the assets.</summary>
    public class AwsController
    {
        private readonly LS.DAL.Aws.AwsRepository _repository;

        public AwsController(LS.DAL.Aws.AwsRepository repository)
        {
            _repository = repository;
        }
    }
}
