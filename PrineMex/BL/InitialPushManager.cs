/*
 * Implements IInitialPushManager with a class that declares no members of its own.
 */
using PrineMex.IBL;

namespace PrineMex.BL
{
    public class InitialPushManager : IInitialPushManager
    {
    }
}
