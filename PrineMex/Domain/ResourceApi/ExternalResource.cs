namespace PrineMex.Domain.ResourceApi
{
    /// <summary>
    /// A data file that the resource service delivers.
    /// </summary>
    public class ExternalResource
    {
    }
}
