namespace LS.Models.Exchange
{
    /// <summary>The client access licence that a mailbox holds (tblExchangeMailbox.License, which names it).</summary>
    public class ExchangeLicense
    {
        public string LicenseId { get; set; }
        public string LicenseName { get; set; }
    }
}
