// Stand-in for the public remoting contract of a probe's update-cache service (namespace NUSPublic):
// the served object UpdateService (on the store of CacheStore.Current), its exceptions, and the
// channel sinks that carry the client's authentication key in the transport header
// "AuthenticationKey" (the key the latest client set) and check it on the server.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Serialization;
using UpdateCacheService;

namespace NUSPublic
{
    public class UpdateService : MarshalByRefObject
    {
        private static CacheStore Store
        {
            get { return CacheStore.Current; }
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Hello()
        {
        }

        public void Submit(string uuid, string url, string filename, string name, string sizeNeededInBytes, string kbs, string version, string architecture, string language, bool recache)
        {
            Store.Submit(uuid, url, filename, name, sizeNeededInBytes, kbs, version, architecture, language, recache);
        }

        public List<string> ListAllUpdates()
        {
            return Store.Updates.Where(u => u.Status == "Cached").Select(u => u.Uuid).ToList();
        }

        /// <summary>
        /// Status (Downloading, Cached, Failed), Location, FileName, Size, SHA1 and what was submitted;
        /// empty for an unknown update.
        /// </summary>
        public Dictionary<string, string> DownloadInfo(string uuid)
        {
            CachedUpdate update = Store.Find(uuid);
            Dictionary<string, string> info = new Dictionary<string, string>();
            if (update != null)
            {
                info["Status"] = update.Status;
                info["Location"] = update.Location;
                info["FileName"] = update.FileName;
                info["Size"] = update.Size.ToString();
                info["SHA1"] = update.Sha1;
                info["Url"] = update.Url;
                info["Name"] = update.Name;
                info["KBs"] = update.KBs;
                info["Version"] = update.Version;
                info["Architecture"] = update.Architecture;
                info["Language"] = update.Language;
            }
            return info;
        }

        public byte[] Download(string uuid, string location, long offset, int size)
        {
            if (Store.Relocating)
                throw new CachingRelocationException("The cache is being moved.");
            if (!Directory.Exists(Store.Location))
                throw new CachingLocationNotPresentException("The cache location " + Store.Location + " is not present.");
            CachedUpdate update = Store.Find(uuid);
            if (update == null)
                throw new ArgumentException("The update " + uuid + " is not cached.");
            if (update.Status == "Downloading")
                throw new NeededFileIsUpdatingException("The update " + uuid + " is being cached.");
            if (update.Status != "Cached" || !string.Equals(Path.GetFullPath(location), Path.GetFullPath(update.Location)))
                throw new InvalidLocationException("The update " + uuid + " is not cached at " + location + ".");
            using (FileStream file = File.OpenRead(Path.Combine(update.Location, uuid, update.FileName)))
            {
                file.Seek(offset, SeekOrigin.Begin);
                byte[] block = new byte[Math.Max(0, Math.Min(size, file.Length - offset))];
                int read = 0;
                while (read < block.Length)
                    read += file.Read(block, read, block.Length - read);
                return block;
            }
        }
    }

    [Serializable]
    public class CachingRelocationException : Exception
    {
        public CachingRelocationException(string message) : base(message) { }
        protected CachingRelocationException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    public class NeededFileIsUpdatingException : Exception
    {
        public NeededFileIsUpdatingException(string message) : base(message) { }
        protected NeededFileIsUpdatingException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    public class InvalidLocationException : Exception
    {
        public InvalidLocationException(string message) : base(message) { }
        protected InvalidLocationException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    public class CachingLocationNotPresentException : Exception
    {
        public CachingLocationNotPresentException(string message) : base(message) { }
        protected CachingLocationNotPresentException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// The client sink behind the binary formatter: it puts the key into each request's headers.
    /// </summary>
    public class BranovikClientSink : BaseChannelSinkWithProperties, IClientChannelSink
    {
        public const string KeyHeader = "AuthenticationKey";

        private static string currentKey = string.Empty;

        public string AuthenticationKey
        {
            get { return currentKey; }
            set { currentKey = value ?? string.Empty; }
        }

        public IClientChannelSink NextChannelSink { get; set; }

        public void ProcessMessage(IMessage msg, ITransportHeaders requestHeaders, Stream requestStream, out ITransportHeaders responseHeaders, out Stream responseStream)
        {
            requestHeaders[KeyHeader] = currentKey;
            NextChannelSink.ProcessMessage(msg, requestHeaders, requestStream, out responseHeaders, out responseStream);
        }

        public void AsyncProcessRequest(IClientChannelSinkStack sinkStack, IMessage msg, ITransportHeaders headers, Stream stream)
        {
            headers[KeyHeader] = currentKey;
            NextChannelSink.AsyncProcessRequest(sinkStack, msg, headers, stream);
        }

        public void AsyncProcessResponse(IClientResponseChannelSinkStack sinkStack, object state, ITransportHeaders headers, Stream stream)
        {
            sinkStack.AsyncProcessResponse(headers, stream);
        }

        public Stream GetRequestStream(IMessage msg, ITransportHeaders headers)
        {
            return NextChannelSink.GetRequestStream(msg, headers);
        }

        public override IDictionary Properties
        {
            get { return NextChannelSink == null ? base.Properties : NextChannelSink.Properties; }
        }
    }

    public static class SinkHelper
    {
        /// <summary>
        /// The client channel's providers: the binary formatter, then the given sink.
        /// </summary>
        public static IClientChannelSinkProvider SetupClientSink(BranovikClientSink sink)
        {
            return new BinaryClientFormatterSinkProvider { Next = new ClientSinkProvider(sink) };
        }

        public static IServerChannelSinkProvider SetupServerSink(string authenticationKey)
        {
            return new BinaryServerFormatterSinkProvider { Next = new ServerSinkProvider(authenticationKey) };
        }

        private class ClientSinkProvider : IClientChannelSinkProvider
        {
            private readonly BranovikClientSink sink;

            public ClientSinkProvider(BranovikClientSink sink)
            {
                this.sink = sink;
            }

            public IClientChannelSinkProvider Next { get; set; }

            public IClientChannelSink CreateSink(IChannelSender channel, string url, object remoteChannelData)
            {
                IClientChannelSink transport = Next == null ? null : Next.CreateSink(channel, url, remoteChannelData);
                return new BranovikClientSink { NextChannelSink = transport };
            }
        }

        private class ServerSinkProvider : IServerChannelSinkProvider
        {
            private readonly string key;

            public ServerSinkProvider(string key)
            {
                this.key = key;
            }

            public IServerChannelSinkProvider Next { get; set; }

            public IServerChannelSink CreateSink(IChannelReceiver channel)
            {
                return new KeyCheckSink(key, Next == null ? null : Next.CreateSink(channel));
            }

            public void GetChannelData(IChannelDataStore channelData)
            {
            }
        }

        /// <summary>
        /// Refuses a call whose key is not the service's.
        /// </summary>
        private class KeyCheckSink : BaseChannelSinkWithProperties, IServerChannelSink
        {
            private readonly string key;

            public KeyCheckSink(string key, IServerChannelSink next)
            {
                this.key = key;
                NextChannelSink = next;
            }

            public IServerChannelSink NextChannelSink { get; private set; }

            public ServerProcessing ProcessMessage(IServerChannelSinkStack sinkStack, IMessage requestMsg, ITransportHeaders requestHeaders, Stream requestStream,
                out IMessage responseMsg, out ITransportHeaders responseHeaders, out Stream responseStream)
            {
                if (!string.Equals(requestHeaders[BranovikClientSink.KeyHeader] as string, key))
                {
                    responseMsg = new ReturnMessage(new RemotingException("The authentication key is not accepted."), (IMethodCallMessage)requestMsg);
                    responseHeaders = null;
                    responseStream = null;
                    return ServerProcessing.Complete;
                }
                return NextChannelSink.ProcessMessage(sinkStack, requestMsg, requestHeaders, requestStream, out responseMsg, out responseHeaders, out responseStream);
            }

            public void AsyncProcessResponse(IServerResponseChannelSinkStack sinkStack, object state, IMessage msg, ITransportHeaders headers, Stream stream)
            {
            }

            public Stream GetResponseStream(IServerResponseChannelSinkStack sinkStack, object state, IMessage msg, ITransportHeaders headers)
            {
                return null;
            }
        }
    }
}
