namespace PrineMex.Domain.Citrix
{
    /// <summary>
    /// A physical network interface of a pool host (tblCitrixPhysicalInterface).
    /// </summary>
    public class CitrixPhysicalInterface
    {
        public string Ip { get; set; }

        public string Mac { get; set; }
    }
}
