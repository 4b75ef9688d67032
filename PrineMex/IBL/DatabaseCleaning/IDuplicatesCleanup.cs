namespace PrineMex.IBL.DatabaseCleaning
{
    public interface IDuplicatesCleanup
    {
    }
}
