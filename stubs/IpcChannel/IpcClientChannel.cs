// Stand-in for System.Runtime.Remoting.Channels.Ipc.IpcClientChannel (Windows named pipes): Mono's
// channel runs over a Unix socket that only this machine reaches and refuses to be registered with
// ensureSecurity; this one passes every call to Mono's channel and accepts being marked secured.
extern alias remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;

namespace System.Runtime.Remoting.Channels.Ipc
{
    public class IpcClientChannel : IChannelSender, ISecurableChannel
    {
        private readonly remoting::System.Runtime.Remoting.Channels.Ipc.IpcClientChannel inner =
            new remoting::System.Runtime.Remoting.Channels.Ipc.IpcClientChannel();

        public bool IsSecured { get; set; }

        public string ChannelName
        {
            get { return "ipc client"; }
        }

        public int ChannelPriority
        {
            get { return inner.ChannelPriority; }
        }

        public IMessageSink CreateMessageSink(string url, object remoteChannelData, out string objectURI)
        {
            return inner.CreateMessageSink(url, remoteChannelData, out objectURI);
        }

        public string Parse(string url, out string objectURI)
        {
            return inner.Parse(url, out objectURI);
        }
    }
}
