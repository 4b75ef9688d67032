namespace PrineMex.Utilities.License
{
    public interface ILicense
    {
    }
}
