/*
 * Nine asset states numbered one to nine, so a default of zero matches none.
 */
namespace PrineMex.Enums
{
    public enum State
    {
        Active = 1,
        NonActive = 2,
        Sold = 3,
        Stolen = 4,
        Broken = 5,
        DontShow = 6,
        Spare = 7,
        InRepair = 8,
        Stock = 9
    }
}
