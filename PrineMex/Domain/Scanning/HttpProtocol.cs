namespace PrineMex.Domain.Scanning
{
    /// <summary>
    /// Plain HTTP or HTTPS.
    /// </summary>
    public enum HttpProtocol
    {
        Http,
        Https
    }
}
