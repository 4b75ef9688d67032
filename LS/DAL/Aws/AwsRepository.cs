namespace LS.DAL.Aws
{
    /// <summary>The AWS instances of the assets.</summary>
    public class AwsRepository
    {
    }
}
