namespace Ralvorix.EF.Toolkit
{
    public interface IDbContext
    {
    }
}
