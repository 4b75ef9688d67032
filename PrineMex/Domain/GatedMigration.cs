namespace PrineMex.Domain
{
    public class GatedMigration
    {
    }
}
