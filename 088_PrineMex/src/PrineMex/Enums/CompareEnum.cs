/*
 * Eight fields an event comparison can target, numbered one to eight; zero is unnamed.
 */
namespace PrineMex.Enums
{
    public enum CompareEnum
    {
        Computername = 1,
        EventID = 2,
        Eventtype = 3,
        Logfile = 4,
        Source = 5,
        User = 6,
        Domain = 7,
        Message = 8
    }
}
