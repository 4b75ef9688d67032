namespace Ralvorix.EF.Toolkit
{
    public interface IDbContextFactory
    {
    }
}
