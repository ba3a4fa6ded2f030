/*
 * Holds the per-connection state of an HTTP/2 client session that sits on an owning HttpSession:
 * header encoder and decoder tables, local and remote settings, flow-control windows, stream ids
 * and an idle deadline. HandshakeAsync writes the connection preface, a settings frame and a
 * window update, then marks the session connected. OpenStreamAsync creates a MessageResolver for
 * each request, and later calls forward body data, frame bytes, cancellation and timeouts to it.
 * Every write goes out through the owner, and each send path moves the deadline forward when a
 * timeout is set.
 */
using System;
using System.Threading.Tasks;

namespace CloudStorage2
{
    internal sealed class Http2Session
    {
        private HttpSession owner = null;
        private Http2Settings localSettings = new Http2Settings();
        private Http2Settings remoteSettings = new Http2Settings();
        /// <summary>
        /// Only the latest stream is kept, because OpenStreamAsync replaces it, so the calls below
        /// reach only that stream.
        /// </summary>
        private MessageResolver stream = null;
        private bool connected = false;
        /// <summary>
        /// Stream ids stay odd, going 1, 3, 5 and so on, because OpenStreamAsync adds 2 after each
        /// stream.
        /// </summary>
        private int nextStreamId = 1;
        private int headerTableSize = 4096;
        private int priorityWeight = 0;
        private int maxConcurrentStreams = 100;
        private int initialWindowSize = 2097152;
        private int connectionWindowSize = 65535;
        private int maxFrameSize = 16384;
        private int maxHeaderListSize = 32768;
        private DynamicTable encoderTable = new DynamicTable();
        private DynamicTable decoderTable = new DynamicTable();
        /// <summary>
        /// Starts at 65535 and, with the default initial window size, holds 65535 + 2097152 =
        /// 2162687 after HandshakeAsync.
        /// </summary>
        public int SessionWindow = 65535;
        public int SendWindow = 65535;
        // Received bytes not yet forming a whole frame; kept here so a frame cut between two reads survives a new stream.
        internal byte[] ReceiveBuffer = new byte[16393];
        internal int ReceiveCount = 0;
        private string authority = "";
        private int timeoutSeconds = 0;
        /// <summary>
        /// Monotonic time in milliseconds after which CheckDeadlineAsync times out the stream; it
        /// stays 0 until a send sets it.
        /// </summary>
        private long deadline = 0L;

        internal Http2Session(HttpSession a)
        {
            this.owner = a;
            // Gives the fields the same defaults as their initializers and resets both tables and
            // both settings objects.
            this.ResetState();
        }

        public DynamicTable GetEncoderTable()
        {
            return encoderTable;
        }

        public DynamicTable GetDecoderTable()
        {
            return decoderTable;
        }

        public Http2Settings GetLocalSettings()
        {
            return this.localSettings;
        }        

        public Http2Settings GetRemoteSettings()
        {
            return this.remoteSettings;
        }

        public int GetProtocolVersion()
        {
            return this.owner.GetLogLevel();
        }

        public int GetHeaderTableSize()
        {
            return this.headerTableSize;
        }

        public int GetPriorityWeight()
        {
            return this.priorityWeight;
        }

        public int GetInitialWindowSize()
        {
            return this.initialWindowSize;
        }

        public int GetConnectionWindowSize()
        {
            return this.connectionWindowSize;
        }

        public int GetMaxFrameSize()
        {
            return this.maxFrameSize;
        }

        public string GetAuthority()
        {
            return this.authority;
        }

        // The "authority" setting is HTTP2HeadersWithoutIndexing: the header names never indexed.
        public string GetNeverIndexedHeaders() { return this.authority; }

        public void Log(string a, string b) { this.LogEvent(a, b); }

        /// <summary>
        /// Returns false after Detach, because owner is then null.
        /// </summary>
        public bool IsOwnerConnected() { return this.owner != null && this.owner.IsConnected(); }

        public int GetTimeoutSeconds()
        {
            return this.timeoutSeconds;
        }

        public void SetHeaderTableSize(int a)
        {
            this.headerTableSize = a;
        }

        public void SetPriorityWeight(int a)
        {
            this.priorityWeight = a;
        }

        public void SetMaxConcurrentStreams(int a)
        {
            this.maxConcurrentStreams = a;
        }

        public void SetInitialWindowSize(int a)
        {
            this.initialWindowSize = a;
        }

        public void SetConnectionWindowSize(int a)
        {
            this.connectionWindowSize = a;
        }

        public void SetMaxFrameSize(int a)
        {
            this.maxFrameSize = a;
        }

        public void SetMaxHeaderListSize(int a)
        {
            this.maxHeaderListSize = a;
        }

        public void SetAuthority(string a)
        {
            this.authority = a;
        }

        public void SetTimeoutSeconds(int a)
        {
            this.timeoutSeconds = a;
        }

        public bool IsConnected()
        {
            return this.connected;
        }

        public void Detach()
        {
            this.owner = null;
        }

        /// <summary>
        /// Returns the session to its state before the handshake, and ReceiveCount drops to 0,
        /// discarding any partial frame. initialWindowSize, maxFrameSize, SendWindow, authority and
        /// timeoutSeconds are left as they are, so values set before a reset carry over.
        /// </summary>
        public void ResetState()
        {
            this.stream = null;
            this.encoderTable.Reset();
            this.decoderTable.Reset();
            this.ReceiveCount = 0;
            this.localSettings.Reset();
            this.remoteSettings.Reset();
            this.headerTableSize = 4096;
            this.priorityWeight = 0;
            this.maxConcurrentStreams = 100;
            this.connectionWindowSize = 65535;
            this.maxHeaderListSize = 32768;
            this.connected = false;
            this.nextStreamId = 1;
            this.SessionWindow = 65535;
        }

        public async Task HandshakeAsync()
        {
            // The preface has to be the first bytes on the connection, ahead of any frame.
            await this.owner.SendRawTextAsync("PRI * HTTP/2.0\r\n\r\nSM\r\n\r\n");

            StatusMessage settings = new StatusMessage();
            settings.SetThirdValue(this.maxConcurrentStreams); //MAX_CONCURRENT_STREAMS
            settings.SetFourthValue(this.initialWindowSize); //INITIAL_WINDOW_SIZE
            await this.SendBufferAsync(settings.Serialize());

            LogFrame("Send HTTP/2 Frame type is SettingsFrame(" + ((Http2Frame)settings).GetFrameType().ToString() + ").", "HTTP2");

            CodeMessage windowUpdate = new CodeMessage();
            windowUpdate.SetValue(this.initialWindowSize);
            await this.SendBufferAsync(windowUpdate.Serialize());

            LogFrame("Send HTTP/2 Frame type is WindowUpdateFrame(" + windowUpdate.GetFrameType().ToString() + ").", "HTTP2");

            // The local receive window grows by the amount just granted, matching the window
            // update the peer now sees.
            this.SessionWindow = this.SessionWindow + this.initialWindowSize;

            // Set only after all three writes complete; if one of them throws, the session stays
            // unconnected.
            this.connected = true;
        }

        /// <summary>
        /// Creates a resolver with the next odd id and sends the headers a, passing c through. The
        /// id advances only after the headers are sent, so a failed send reuses the same id next
        /// time.
        /// </summary>
        public async Task OpenStreamAsync(ObjectList2 a, bool c)
        {
            this.stream = new MessageResolver(this);
            this.stream.SetStreamId(this.nextStreamId);
            await this.stream.SendHeadersAsync(a, c);

            this.nextStreamId = this.nextStreamId + 2;
        }

        /// <summary>
        /// Expects a stream created by OpenStreamAsync, and body data goes to it only while its D()
        /// returns non-null.
        /// </summary>
        public async Task SendDataAsync(byte[] a, int c, int d, bool g)
        {
            if (this.stream.D() != null)
            {
                await this.stream.SendBodyAsync(a, c, d, g);
            }
        }

        public async Task CheckDeadlineAsync()
        {
            // A timeout of 0 or less turns the check off. With 30 seconds, a send at time T sets
            // the deadline to T + 30000 ms, and any check after that closes the stream through
            // OnIdleTimeoutAsync.
            if (this.timeoutSeconds > 0)
            {
                if (Clock.MonotonicMilliseconds() > this.deadline && this.stream != null) //current > expire
                {
                    // Only an open stream is closed; a send can set the deadline before any stream exists.
                    await this.stream.OnIdleTimeoutAsync();
                }
            }
        }

        /// <summary>
        /// Cancels the current stream while its D() returns non-null; like SendDataAsync, it
        /// expects a stream to exist.
        /// </summary>
        public async Task FlushPendingAsync()
        {
            if (this.stream.D() != null)
            {
                await this.stream.CancelAsync();
            }            
        }

        public void Reset()
        {
            this.ResetState();
        }

        public async Task CloseTransportAsync()
        {
            await this.owner.CloseAsync2();
        }

        public async Task SendHeadersAsync(byte[] a, int c, bool d)
        {
            // Each entry point refreshes the deadline before acting, so the timeout counts idle
            // time since the last activity and not since the session started.
            if (this.timeoutSeconds > 0) this.deadline = Clock.MonotonicMilliseconds() + (this.timeoutSeconds * 1000); //msec = expire
            // Bytes reach the stream's frame processing only when a stream exists and its D() is
            // non-null; otherwise they are ignored here.
            if (this.stream != null && this.stream.D() != null)
            {
                await this.stream.ProcessFramesAsync(a, c, d);
            }
        }

        public async Task SendBufferAsync(byte[] a)
        {
            if (this.timeoutSeconds > 0) this.deadline = Clock.MonotonicMilliseconds() + (this.timeoutSeconds * 1000); //msec = expire
            // Writes the whole array from offset 0 and passes 1 as the last argument to the owner.
            await this.WriteBufferAsync(a, 0, a.Length, 1);
        }

        public async Task WriteBufferAsync(byte[] a, int c, int d, int g)
        {
            if (this.timeoutSeconds > 0) this.deadline = Clock.MonotonicMilliseconds() + (this.timeoutSeconds * 1000); //msec = expire
            // All frame output of this class ends here, in the owner's SendBufferAsync.
            await this.owner.SendBufferAsync(a, c, d, g);
        }

        public async Task SendControlAsync(int a, object b)
        {
            await this.owner.SendMessageAsync(a, b);
        }

        public void LogEvent(string a, string b)
        {
            this.owner.LogMessage(a, b);
        }

        public void LogFrame(string a, string b)
        {
            this.owner.LogDetail(a, b);
        }
    }
}
