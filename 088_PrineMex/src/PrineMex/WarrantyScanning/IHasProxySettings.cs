/*
 * Exposes a web proxy and an integer timeout, both read-only.
 */
using System.Net;

namespace PrineMex.WarrantyScanning
{
    public interface IHasProxySettings
    {
        IWebProxy Proxy { get; }
        int TimeOut { get; }
    }
}
