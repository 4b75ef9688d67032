/*
 * Three thread kinds; Processthread is zero, so it is the default value.
 */
namespace PrineMex.Threading
{
    public enum ThreadLogInfoType
    {
        Processthread = 0,
        IpThread = 1,
        ComputerThread = 2
    }
}
