using System.Runtime.Remoting.Channels;

namespace Cyleno.Common.Remoting
{
    /// <summary>
    /// The client sink chain of the collector's remoting channel: each call is formatted binary and handed on
    /// to the next provider's sink (the channel's transport to the server named by the URL).
    /// </summary>
    public class CRouterSinkProvider : IClientChannelSinkProvider
    {
        public IClientChannelSinkProvider Next { get; set; }

        public IClientChannelSink CreateSink(IChannelSender channel, string url, object remoteChannelData)
        {
            return new BinaryClientFormatterSinkProvider { Next = Next }.CreateSink(channel, url, remoteChannelData);
        }
    }
}
