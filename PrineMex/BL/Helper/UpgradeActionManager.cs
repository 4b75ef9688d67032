namespace PrineMex.BL.Helper
{
    public class UpgradeActionManager
    {
    }
}
