namespace PrineMex.Domain
{
    public enum ScanItemMode
    {
        None,
        Interval
    }
}
