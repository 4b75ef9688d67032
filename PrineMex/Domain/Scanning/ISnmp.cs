namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// The system group (1.3.6.1.2.1.1) an SNMP agent answered, as stored for recognition.
    /// </summary>
    public interface ISnmp
    {
        string Sysoid { get; set; }
        string Contact { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        string Location { get; set; }
        string Model { get; set; }
    }
}
