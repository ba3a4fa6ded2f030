using System.Threading.Tasks;

namespace CloudStorage2
{
    /// <summary>
    /// The secure transport a DNS resolver sends its queries through instead of plain UDP (DNS over
    /// HTTPS or over TLS): whether it is active, switching it, sending a query, waiting for the
    /// answers, resetting the timeout and closing it.
    /// </summary>
    internal interface IDnsResolver
    {
        bool xp();
        void gU(bool active);
        Task gq(byte[] query);
        Task xw();
        void xg();
        Task xx();
    }
}
