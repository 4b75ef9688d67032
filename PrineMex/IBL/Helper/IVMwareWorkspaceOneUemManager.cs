namespace PrineMex.IBL.Helper
{
    public interface IVMwareWorkspaceOneUemManager
    {
    }
}
