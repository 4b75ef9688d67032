namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// One supply of a printer (tblcustdevPrinter).
    /// </summary>
    public class Toner
    {
        public string Number { get; set; }
        public string Name { get; set; }
        public string Color { get; set; }
        public string ColorNr { get; set; }
        public string MaximumTonerLevel { get; set; }
        public string RemainingTonerLevel { get; set; }
    }
}
