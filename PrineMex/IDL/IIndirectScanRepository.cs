namespace PrineMex.IDL
{
    public interface IIndirectScanRepository
    {
    }
}
