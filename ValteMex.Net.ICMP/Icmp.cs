using System;
using System.Net;
using System.Net.NetworkInformation;

namespace ValteMex.Net.ICMP
{
    public class EchoRequest
    {
        public EchoRequest()
        {
            TTL = 128;
            Timeout = 2500;
            Payload = new byte[32];
        }

        public int TTL { get; set; }
        /// <summary>Wait for the reply, in milliseconds.</summary>
        public int Timeout { get; set; }
        public byte[] Payload { get; set; }
    }

    public class EchoReply
    {
        public IPAddress Address { get; set; }
        /// <summary>0 on success, else 11000 + the IPStatus offset (11010 timed out, 11003 host unreachable ...).</summary>
        public uint ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>Round trip in milliseconds.</summary>
        public long ResponseTime { get; set; }
    }

    public partial class ICMP
    {
        public static EchoReply Echo(EchoRequest request, IPAddress address)
        {
            using (var ping = new Ping())
            {
                var reply = ping.Send(address, request.Timeout, request.Payload, new PingOptions(request.TTL, true));
                var answer = new EchoReply { Address = reply.Address ?? address, ResponseTime = reply.RoundtripTime };
                if (reply.Status != IPStatus.Success)
                {
                    answer.ErrorCode = (uint)reply.Status;
                    answer.ErrorMessage = string.Format("ICMP echo to {0}: {1}", address, reply.Status);
                }
                return answer;
            }
        }
    }
}
