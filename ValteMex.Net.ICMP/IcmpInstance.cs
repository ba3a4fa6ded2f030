using System.Net;

namespace ValteMex.Net.ICMP
{
    public partial class ICMP
    {
        /// <summary>Sends one echo request to the address and waits for the reply.</summary>
        public EchoReply Echo(IPAddress address, EchoRequest request)
        {
            return Echo(request, address);
        }
    }
}
