/*
 * Runs one QUIC-style connection over datagrams, as a client when no server object is given and as
 * a server-side peer otherwise. Public connect, send, reset-stream and shutdown calls store their
 * arguments in fields and go through RunActionAsync, which picks the work by an action number.
 * Incoming datagrams flow from ProcessPacketAsync to HandlePacketAsync, which splits each packet
 * into frames and hands them to the stream, send, receive, flow and TLS objects. Outgoing work
 * collects in pendingPackets, pendingFrames and pendingStreams, and a background loop started by
 * StartSender drains them until state returns to idle. ResetState rebuilds every manager and
 * queue, so it runs at construction and at the start of each connect.
 */
using System;
using System.Collections;
using System.Threading.Tasks;

namespace CloudStorage2
{
    internal class AsyncQuicConnection : DatagramClientBase
    {
        /// <summary>
        /// Phases kept in state. IsConnected is true only for StateConnected, the sender loop stops
        /// when state is StateIdle, and SendHandshakeDataAsync chooses what to build from the
        /// current phase.
        /// </summary>
        private const int StateIdle = 0;
        private const int StateConnecting = 1;
        private const int StateRetried = 2;
        private const int StateHandshaking = 3;
        private const int StateConnected = 4;
        private const int StateClosing = 5;
        private const int StateClosed = 7;

        /// <summary>
        /// Packet number spaces used as level arguments. FindPacketIndex maps them to Initial,
        /// Handshake and short-header packets, and SetPtoLevel maps them to ptoProbeRequest values
        /// 1, 2 and 3.
        /// </summary>
        private const int InitialSpace = 0;
        private const int HandshakeSpace = 1;
        private const int ApplicationSpace = 2;

        /// <summary>
        /// Null in the client role, which is exactly what IsClientRole tests. When it is set,
        /// SendPacketAsync passes each serialised packet to this object instead of writing it to
        /// the socket.
        /// </summary>
        private QuicServer server = null;
        /// <summary>
        /// Written into the header of every Initial and Handshake packet built here.
        /// </summary>
        private long version = 1L;
        /// <summary>
        /// Created once by ResetState and reset on later calls, never replaced. It supplies keys,
        /// the ClientHello, peer extensions and the peer transport parameters.
        /// </summary>
        private QuicTlsSession tlsSession = null;
        /// <summary>
        /// Sent to the peer in the ClientHello. It survives ResetState, so an IdleTimeout setting
        /// made before connecting is carried into the handshake.
        /// </summary>
        private TransportParameters2 localTransportParams = new TransportParameters2();
        private TransportParameters2 peerTransportParams = null;
        /// <summary>
        /// Connection ids. GetReadData fills the destination id of long-header packets and the
        /// initial source id parameter, and GetWriteData fills source ids and short-header ids.
        /// Received Initial and Retry packets replace the write data, and NEW_CONNECTION_ID frames
        /// are inserted by sequence number.
        /// </summary>
        private CryptoStreamBuffer connectionIds = new CryptoStreamBuffer();
        private StreamManager streamManager = null;
        private SendManager sendManager = null;
        private ReceiveManager receiveManager = null;
        private RttStats rttStats = new RttStats();
        private CongestionController2 congestionController = null;
        private ConnectionFlow connectionFlow = null;
        /// <summary>
        /// Changed by the connect action, by Retry, Handshake and HANDSHAKE_DONE handling, and by
        /// the close path. WaitForSenderAsync sets it to StateIdle to stop the sender loop.
        /// </summary>
        private int state = StateIdle;
        /// <summary>
        /// Only ever compared with null and set to null here.
        /// </summary>
        private object senderHandle = null;
        /// <summary>
        /// 0 means an ordinary sender round. 1, 2 or 3 ask the next round to send a probe in the
        /// Initial, Handshake or Application space, and the loop clears the value after every
        /// round.
        /// </summary>
        private int ptoProbeRequest = 0;
        /// <summary>
        /// Cleared when a socket send fails with code 135. SendPacketAsync then waits until
        /// EnableSending sets it again, and GetAvailableSendCredit returns 0 in the meantime.
        /// </summary>
        private bool sendAllowed = true;
        /// <summary>
        /// Set by MarkHandshakeComplete. Until then the sender sends Initial and Handshake packets,
        /// acks those spaces separately and never sleeps between rounds.
        /// </summary>
        private bool handshakeDone = false;
        /// <summary>
        /// Set by the first ACK that arrives in a Handshake packet. It lets a client report
        /// CanSendData before HANDSHAKE_DONE is received.
        /// </summary>
        private bool handshakeAckReceived = false;
        /// <summary>
        /// Index of pendingStreams by stream id, so that EnqueueStream adds each stream at most
        /// once. Every removal from pendingStreams is matched by a removal here.
        /// </summary>
        private Hashtable pendingStreamIds = new Hashtable();
        /// <summary>
        /// Streams with data or control frames to send. BuildShortHeaderPacket takes them from the
        /// front and re-adds them at the back, which gives round-robin order.
        /// </summary>
        private ObjectList2 pendingStreams = new ObjectList2();
        /// <summary>
        /// Frames waiting for a short-header packet, such as Application ACKs, blocked or window
        /// frames and re-queued lost frames. Readers take them from the end, so the newest frame
        /// goes first.
        /// </summary>
        private ObjectList2 pendingFrames = new ObjectList2();
        /// <summary>
        /// Packets already built and waiting to be sent, mainly Initial and Handshake packets
        /// including wrapped acks. RetransmitAsync sends the first one that matches the requested
        /// level.
        /// </summary>
        private ObjectList2 pendingPackets = new ObjectList2();
        /// <summary>
        /// Once set, HandlePacketAsync drops incoming packets of that kind. They are cleared again
        /// only by ResetState.
        /// </summary>
        private bool initialKeysDiscarded = false;
        private bool handshakeKeysDiscarded = false;
        /// <summary>
        /// -1 until peer transport parameters arrive. After that it holds the smaller of the two
        /// MaxIdleTimeout values, or 0. Only a positive value turns on activity stamping, the idle
        /// check and keep-alive.
        /// </summary>
        private long idleTimeout = -1L;
        /// <summary>
        /// lastActivityTime is stamped for each received packet, and once more by the first
        /// ack-eliciting send after a receive. That send zeroes lastReceiveTime, so further sends
        /// do not move the stamp until another packet arrives.
        /// </summary>
        private long lastReceiveTime = -1L;
        private long lastActivityTime = -1L;
        /// <summary>
        /// Holds the token taken from an accepted Retry packet and is put into every Initial
        /// packet. ResetState returns it to the empty array.
        /// </summary>
        private byte[] token = CryptoProviderBase.emptyBytes;
        /// <summary>
        /// Starting and maximum connection receive window, passed to ConnectionFlow each time
        /// ResetState runs.
        /// </summary>
        private long initialConnectionWindow = 524288L;
        private long maxConnectionWindow = 15728640L;
        /// <summary>
        /// initialStreamWindow and connectionWindowLimit are only read through their getters.
        /// </summary>
        private long initialStreamWindow = 524288L;
        private long connectionWindowLimit = 6291456L;
        /// <summary>
        /// With a positive idle timeout, lets the sender loop probe in the Application space during
        /// the last second before the timeout.
        /// </summary>
        private bool keepAlive = false;
        /// <summary>
        /// Per-category log switches. They take effect only when logLevelSetting is 3 or higher, as
        /// the Is...LogEnabled methods show.
        /// </summary>
        private bool logCongestionControl = true;
        private bool logFlowControl = true;
        private bool logRtt = true;
        private bool logLossDetection = true;
        private bool logReceivedPackets = true;
        /// <summary>
        /// Chooses the direction that OpenBidirectionalStreamId asks the stream manager for.
        /// </summary>
        private bool useBidirectionalStream = true;
        /// <summary>
        /// In seconds. Zero makes the connect action use the M() value instead, or 60 seconds when
        /// that is not positive.
        /// </summary>
        private int connectionTimeout = 0;
        /// <summary>
        /// Upper bound in seconds on the wait after sending CONNECTION_CLOSE. A negative value
        /// removes the bound.
        /// </summary>
        private int maxCloseDelay = 3;
        /// <summary>
        /// One 1500-byte buffer reused by every SendPacketAsync call. It is reset at the start of
        /// each call, so a packet's bytes are valid only until the next send begins.
        /// </summary>
        private PacketBuffer2 sendBuffer = new PacketBuffer2(new byte[1500]);
        /// <summary>
        /// Reassemble CRYPTO frame bytes separately for the Initial and Handshake spaces, so that
        /// TLS receives contiguous data. MarkHandshakeComplete and ResetState reset them.
        /// </summary>
        private CryptoReassembler initialCrypto = new CryptoReassembler();
        private CryptoReassembler handshakeCrypto = new CryptoReassembler();
        /// <summary>
        /// Whole copies of datagrams that arrived before the keys for their first packet existed.
        /// DecryptQueuedPacketsAsync replays them and then clears the lists.
        /// </summary>
        private ObjectList2 queuedHandshakePackets = new ObjectList2();
        private ObjectList2 queuedAppPackets = new ObjectList2();
        /// <summary>
        /// Arguments for actions 2 and 4. RunActionAsync reads them as it starts, so each call
        /// stores them right before it runs the action.
        /// </summary>
        private long pendingStreamId = 0L;
        private byte[] pendingData = null;
        private int pendingOffset = 0;
        private int pendingLength = 0;
        private bool pendingFinish = false;
        /// <summary>
        /// Set only during SendBufferedDataAsync, and it makes action 2 return without waiting for
        /// delivery.
        /// </summary>
        private bool bufferedSend = false;
        private long pendingErrorCode = 0L;
        /// <summary>
        /// Set when the sender starts and cleared when the loop exits. WaitForSenderAsync polls it.
        /// </summary>
        private bool senderRunning = false;

        /// <summary>
        /// Stores the server reference, which fixes the role for the connection's lifetime, and
        /// builds fresh managers so that every getter has something to return before a connect.
        /// </summary>
        public AsyncQuicConnection(object owner, object context, QuicServer server) : base(owner, context)
        {
            this.server = server;
            ResetState();
        }

        /// <summary>
        /// Returns every stream the manager holds, not just those waiting in pendingStreams.
        /// </summary>
        public ObjectList2 GetPendingStreams()
        {
            return streamManager.GetAllStreams();
        }

        /// <summary>
        /// true connects to OriginalRemoteHost and RemotePort. false runs the shutdown path, which
        /// does nothing unless the connection is up.
        /// </summary>
        public async Task RunHandshakeAsync(bool connect)
        {
            if (connect)
            {
                await ConnectAsync(OriginalRemoteHost(), RemotePort());
            }
            else
            {
                await ShutdownAsync();
            }
        }

        public bool IsConnected()
        {
            return state == StateConnected;
        }

        /// <summary>
        /// Only passes serverName to the TLS session as its server name. This works before any
        /// connect, because the constructor already created the session.
        /// </summary>
        public void WriteInfoLog(string serverName)
        {
            tlsSession.SetServerName(serverName);
        }

        public int GetStreamCountLimit()
        {
            return localTransportParams.AckDelayExponent;
        }

        public long GetInitialStreamWindow()
        {
            return initialStreamWindow;
        }

        public long GetConnectionWindow()
        {
            return connectionWindowLimit;
        }

        /// <summary>
        /// Restores three settings to their defaults and rebuilds the connection objects. It does
        /// not change state, stop the sender or send a close frame.
        /// </summary>
        public override async Task ResetConnectionAsync()
        {
            connectionTimeout = 0;
            useBidirectionalStream = true;
            maxCloseDelay = 3;

            ResetState();
        }

        /// <summary>
        /// Action 1 sends CONNECTION_CLOSE, waits out the close delay and tears the connection
        /// down. When not connected this returns at once.
        /// </summary>
        public async Task ShutdownAsync()
        {
            if (IsConnected())
            {
                await RunActionAsync(1);
            }
        }

        /// <summary>
        /// The direction follows the UseBidirectionalStream setting, so this can return a
        /// unidirectional id. A null result from CreateStream means the stream count limit was
        /// reached, and that is raised as code 202.
        /// </summary>
        public long OpenBidirectionalStreamId()
        {
            QuicStream2 stream = streamManager.CreateStream(useBidirectionalStream, IsClientRole());
            if (stream == null) throw new CodecException(202, "The number of streams created exceeded the maximum allowed value");
            return stream.GetStreamId();
        }

        /// <summary>
        /// Always asks for a unidirectional stream. A null result from CreateStream is raised as
        /// code 202.
        /// </summary>
        public long OpenUnidirectionalStreamId()
        {
            QuicStream2 stream = streamManager.CreateStream(false, IsClientRole());
            if (stream == null) throw new CodecException(202, "The number of streams created exceeded the maximum allowed value");
            return stream.GetStreamId();
        }

        /// <summary>
        /// Null or empty text sends nothing. Otherwise the byte array returned by settings.M(text)
        /// is sent whole without FIN.
        /// </summary>
        public async Task SendTextAsync(long streamId, string text)
        {
            if (StringUtil.IsEmpty(text)) return;
            byte[] data = settings.M(text);
            await SendBytesAsync(streamId, data, 0, data.Length);
        }

        /// <summary>
        /// A null or empty array sends nothing, so this cannot carry a bare FIN;
        /// SendStreamDataAsync can. The FIN flag is always false here.
        /// </summary>
        public async Task SendBytesAsync(long streamId, byte[] data, int offset, int length)
        {
            if (data == null || data.Length == 0) return;
            await SendStreamDataAsync(streamId, data, offset, length, false);
        }

        /// <summary>
        /// Stores the arguments in the pending fields and runs action 2. Action 2 throws 1006 when
        /// not connected and 202 for an unknown stream id.
        /// </summary>
        public async Task SendStreamDataAsync(long streamId, byte[] data, int offset, int length, bool finish)
        {
            pendingStreamId = streamId;
            pendingData = data;
            pendingOffset = offset;
            pendingLength = length;
            pendingFinish = finish;

            await RunActionAsync(2);
        }

        /// <summary>
        /// The flag makes action 2 take the non-waiting WriteData path. The finally block clears it
        /// even when the send throws, so later plain sends wait for delivery again.
        /// </summary>
        public async Task SendBufferedDataAsync(long streamId, byte[] data, int offset, int length, bool finish)
        {
            bufferedSend = true;
            try
            {
                await SendStreamDataAsync(streamId, data, offset, length, finish);
            }
            finally
            {
                bufferedSend = false;
            }
        }

        /// <summary>
        /// Action 4 aborts and flushes the stream if it has activity, and closes it in every case.
        /// An unknown id throws 202.
        /// </summary>
        public async Task ResetStreamAsync(long streamId, long errorCode)
        {
            pendingStreamId = streamId;
            pendingErrorCode = errorCode;
            await RunActionAsync(4);
        }

        /// <summary>
        /// Returns at once when already connected. Otherwise it records the target and runs action
        /// 0, which resets all connection state before handshaking.
        /// </summary>
        public async Task ConnectAsync(string host, int port)
        {
            if (!IsConnected())
            {
                UseRemoteHost(host);
                UseRemotePort(port);
                await RunActionAsync(0);
            }
        }

        /// <summary>
        /// After the base delay, throws code 1005 once lastActivityTime plus idleTimeout lies in
        /// the past. For example, idleTimeout 30000 with last activity at 100000 ms throws from
        /// 130001 ms on. lastActivityTime is zeroed before the throw, so the check stays quiet
        /// until new activity is stamped.
        /// </summary>
        internal override async Task DelayAndCheckIdleAsync(int milliseconds)
        {
            await base.DelayAndCheckIdleAsync(milliseconds);
            if (idleTimeout > 0L && lastActivityTime > 0L)
            {
                if (idleTimeout + lastActivityTime < Clock.MonotonicMilliseconds())
                {
                    lastActivityTime = 0L;
                    throw new CodecException(1005, "Idle timeout");
                }
            }
        }

        /// <summary>
        /// For each known name, a request that asks for a value gets the current value as text. Any
        /// other request parses and stores its value and gets an empty string back. IdleTimeout
        /// lives in the local transport parameters, so a change reaches the peer only with the next
        /// ClientHello.
        /// </summary>
        protected internal override async Task<string> GetSettingAsync(ApiRequest request)
        {
            string result = "";

            if (request.NameEquals("ConnectionTimeout"))
            {
                if (request.AsksForValue())
                    result = connectionTimeout.ToString();
                else
                    connectionTimeout = request.ValueAsInt();
            }
            else if (request.NameEquals("IdleTimeout"))
            {
                if (request.AsksForValue())
                    result = localTransportParams.MaxIdleTimeout.ToString();
                else
                    localTransportParams.MaxIdleTimeout = request.ValueAsInt();
            }
            else if (request.NameEquals("KeepAlive"))
            {
                if (request.AsksForValue())
                    result = keepAlive ? "True" : "False";
                else
                    keepAlive = request.ValueAsBool();
            }
            else if (request.NameEquals("LogCongestionControl"))
            {
                if (request.AsksForValue())
                    result = logCongestionControl ? "True" : "False";
                else
                    logCongestionControl = request.ValueAsBool();
            }
            else if (request.NameEquals("LogFlowControl"))
            {
                if (request.AsksForValue())
                    result = logFlowControl ? "True" : "False";
                else
                    logFlowControl = request.ValueAsBool();
            }
            else if (request.NameEquals("LogRTT"))
            {
                if (request.AsksForValue())
                    result = logRtt ? "True" : "False";
                else
                    logRtt = request.ValueAsBool();
            }
            else if (request.NameEquals("LogLossDetection"))
            {
                if (request.AsksForValue())
                    result = logLossDetection ? "True" : "False";
                else
                    logLossDetection = request.ValueAsBool();
            }
            else if (request.NameEquals("LogReceivedPackets"))
            {
                if (request.AsksForValue())
                    result = logReceivedPackets ? "True" : "False";
                else
                    logReceivedPackets = request.ValueAsBool();
            }
            else if (request.NameEquals("UseBidirectionalStream"))
            {
                if (request.AsksForValue())
                    result = useBidirectionalStream ? "True" : "False";
                else
                    useBidirectionalStream = request.ValueAsBool();
            }
            else if (request.NameEquals("MaxCloseDelay"))
            {
                if (request.AsksForValue())
                    result = maxCloseDelay.ToString();
                else
                    maxCloseDelay = request.ValueAsInt();
            }
            else if (request.AsksForValue() && (request.NameEquals("SSLNegotiatedVersion") || request.NameEquals("SSLNegotiatedCipher") || request.NameEquals("SSLNegotiatedCipherEncAlg") || request.NameEquals("SSLNegotiatedCipherSuite") || request.NameEquals("SSLNegotiatedKeySize") || request.NameEquals("SSLNegotiatedKeyExchange") || request.NameEquals("SSLNegotiatedKeyExchangeSize")))
            {
                // The negotiated TLS values are read-only and come from the TLS session's peer
                // extension table. The result is an empty string when that table is missing or has
                // no entry. SSLNegotiatedCipherEncAlg answers with the SSLNegotiatedCipher entry
                // when one exists.
                Hashtable extensions = null;
                if (tlsSession != null)
                {
                    extensions = tlsSession.GetPeerExtensions();
                }

                if (extensions == null)
                {
                    result = "";
                }
                else if (request.NameEquals("SSLNegotiatedCipherEncAlg") && extensions.ContainsKey("SSLNegotiatedCipher"))
                {
                    result = (string)NetHelpers.SyncGet(extensions, "SSLNegotiatedCipher");
                }
                else if (!extensions.ContainsKey(request.GetName()))
                {
                    result = "";
                }
                else
                {
                    result = (string)NetHelpers.SyncGet(extensions, request.GetName());
                }
            }
            else
            {
                // Unknown names, and attempts to write the SSLNegotiated names, go to the base
                // class.
                result = await base.GetSettingAsync(request);
            }
            return result;
        }

        /// <summary>
        /// The role depends only on whether a server object was given to the constructor.
        /// </summary>
        protected internal bool IsClientRole()
        {
            return server == null;
        }

        /// <summary>
        /// A datagram can hold several coalesced packets, which are read one after another until
        /// the buffer is empty. Before the handshake completes, a packet whose keys are missing
        /// ends the loop and the whole datagram is copied for replay, so the replay starts again
        /// from its first byte. Exceptions other than parse failures end up in SetError.
        /// </summary>
        public override async Task ProcessPacketAsync(byte[] data, string host, int port)
        {
            try
            {
                PacketBuffer2 buffer = new PacketBuffer2(data);
                UseRemoteHost(host);
                UseRemotePort(port);
                {
                    while (buffer.Remaining() > 0)
                    {
                        if (!handshakeDone)
                        {
                            int packetType = Packet.PeekPacketType(buffer);
                            // Type 224, logged as a handshake packet, waits for handshake keys.
                            // Type 64, logged as an app packet, waits for early keys. Both checks
                            // apply only until handshakeDone is set.
                            if (packetType == 224 && !tlsSession.HasHandshakeKeys())
                            {
                                queuedHandshakePackets.Add(StringUtil.Duplicate(data));
                                LogDebug("Queueing handshake packet (" + data.Length.ToString() + "bytes) for later decryption");
                                break;
                            }
                            if (packetType == 64 && !tlsSession.HasEarlyKeys())
                            {
                                queuedAppPackets.Add(StringUtil.Duplicate(data));
                                LogDebug("Queueing app packet (" + data.Length.ToString() + "bytes) for later decryption");
                                break;
                            }
                        }

                        Packet packet = null;
                        try
                        {
                            packet = Packet.ReadPacket(buffer, tlsSession);
                        }
                        catch (Exception ex)
                        {
                            // A packet that fails to parse ends processing of the rest of this
                            // datagram. The error goes to ReportError with the code taken from the
                            // exception.
                            ReportError(CodecException.GetErrorCode(ex), "Failed to parse the received packet: " + CodecException.FormatMessage(ex));
                            break;
                        }
                        // Each packet is handled completely, frames included, before the next
                        // packet in the datagram is read.
                        await HandlePacketAsync(packet);
                    }
                }
            }
            catch (Exception ex)
            {
                SetError(ex);
            }
        }

        /// <summary>
        /// Action numbers are 0 connect, 1 close, 2 write stream data and 4 reset a stream. Any
        /// other number only starts the operation clock.
        /// </summary>
        private async Task RunActionAsync(int action)
        {
            StartOperationClock();
            switch (action)
            {
                case 0:
                    {
                        // Returns when already connected. Without this check, the ResetState call
                        // below would drop an active connection's managers and queues.
                        if (IsConnected()) return;
                        LogInfo("Start to connect to the remote server");
                        ResetState();

                        // The deadline defaults to 60 seconds. A positive connectionTimeout in
                        // seconds takes priority, then a positive M() value. For example,
                        // connectionTimeout 10 gives now plus 10000 ms.
                        long deadline = Clock.MonotonicMilliseconds() + 60000L;
                        if (connectionTimeout > 0) deadline = Clock.MonotonicMilliseconds() + connectionTimeout * 1000;
                        else if (((ITimeoutSettings)this).M() > 0) deadline = Clock.MonotonicMilliseconds() + ((ITimeoutSettings)this).M() * 1000;

                        // The state must be Connecting before the sender starts, because
                        // SenderLoopAsync exits at once in StateIdle and SendHandshakeDataAsync
                        // builds the ClientHello only in Connecting or Retried.
                        state = StateConnecting;
                        // The sender loop starts only when the base reports an inactive transport.
                        // An already active one keeps the loop that is running.
                        if (!Active())
                        {
                            await SetActiveStateAsync(true);
                            StartSender();
                        }

                        // Queues the first Initial packet for the sender. The receive path then
                        // moves the state forward, and only HANDSHAKE_DONE, in the client role,
                        // sets Connected to end the wait below.
                        await SendHandshakeDataAsync(null);
                        while (!IsConnected() && Clock.MonotonicMilliseconds() < deadline)
                        {
                            await WaitForTimeoutAsync();
                        }

                        // Reaching the deadline without Connected raises code 201. The sender and
                        // the partial connection state are left as they are.
                        if (!IsConnected()) throw new CodecException(201, "Connection timeout");
                        LogInfo("Connected to the remote server successfully");
                        break;
                    }
                case 2:
                    {
                        if (!IsConnected())
                        {
                            throw new CodecException(1006, "Action impossible while not connected.");
                        }
                        QuicStream2 stream = streamManager.GetStream(pendingStreamId);
                        if (stream == null)
                        {
                            throw new CodecException(202, "invalid stream id");
                        }

                        // Waits for full delivery only when this is not a buffered send and M() is
                        // positive. Otherwise the data is handed to the stream and the call
                        // returns at once.
                        if (bufferedSend || !(((ITimeoutSettings)this).M() > 0))
                        {
                            WriteData(stream, pendingData, pendingOffset, pendingLength, pendingFinish);
                        }
                        else
                        {
                            await WriteDataAsync(stream, pendingData, pendingOffset, pendingLength, pendingFinish);
                        }
                        break;
                    }
                case 4:
                    {
                        // A stream with activity has its writing aborted and is queued, so the
                        // sender emits its control frames. The action then waits until the sender
                        // removes the stream from the manager. An idle stream is closed directly.
                        LogInfo("Close stream: " + pendingStreamId.ToString() + ", Error: " + pendingErrorCode.ToString());
                        QuicStream2 stream = streamManager.GetStream(pendingStreamId);
                        if (stream == null)
                        {
                            throw new CodecException(202, "invalid stream id");
                        }
                        if (stream.HasActivity())
                        {
                            stream.AbortWrite(pendingErrorCode);
                            EnqueueStream(stream);
                            while (streamManager.GetStream(stream.GetStreamId()) != null)
                            {
                                await WaitForTimeoutAsync();
                            }
                        }
                        // Runs on both paths. On the aborted path the sender has already closed
                        // the stream by the time this line is reached.
                        streamManager.CloseStream(stream.GetStreamId());
                        break;
                    }
                case 1:
                    {
                        LogInfo("Start to disconnect from the remote server");
                        ConnectionCloseFrame2 closeFrame = new ConnectionCloseFrame2(29, 0L, "", 0);
                        await CloseConnectionAsync(true, closeFrame);
                        LogInfo("Disconnect from the remote server successfully");
                        break;
                    }
            }
        }

        /// <summary>
        /// Loops until every byte has been written and acknowledged. Each pass queues the stream
        /// and offers the rest of the data. written advances by GetLastWriteCount, so length 10000
        /// with 4000 accepted leaves 6000 for the next pass. Once all bytes are written, or writing
        /// is closed, it waits while HasUnackedData is true.
        /// </summary>
        private async Task WriteDataAsync(QuicStream2 stream, byte[] data, int offset, int length, bool finish)
        {
            int written = 0;

            while (true)
            {
                if (written < length && !stream.IsWriteClosed())
                {
                    bool blocked = false;
                    try
                    {
                        EnqueueStream(stream);
                        stream.Write(data, offset + written, length - written, finish);
                    }
                    catch (CodecException ex)
                    {
                        // Code 135 from Write counts as a blocked write: the loop waits until the
                        // stream reports IsWritable. Any other code is rethrown to the caller.
                        if (ex.GetCode() != 135)
                        {
                            throw;
                        }
                        blocked = true;
                    }

                    if (blocked)
                    {
                        while (!stream.IsWritable())
                        {
                            await WaitForTimeoutAsync();
                        }
                    }

                    written += stream.GetLastWriteCount();
                }
                else if (stream.HasUnackedData())
                {
                    await WaitForTimeoutAsync();
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Queues the stream before writing so that the sender loop picks up the new data. It
        /// returns without waiting for anything to be acknowledged.
        /// </summary>
        private void WriteData(QuicStream2 stream, byte[] data, int offset, int length, bool finish)
        {
            EnqueueStream(stream);
            stream.Write(data, offset, length, finish);
        }

        private void AbortConnection(string reason)
        {
        }

        /// <summary>
        /// Sends the close frame directly rather than through the queues. With sendFrame set, it
        /// then waits three probe timeouts, capped at maxCloseDelay seconds. The finally block
        /// always closes all streams, deactivates the transport, sets Closed and raises
        /// OnErrorAsync.
        /// </summary>
        private async Task CloseConnectionAsync(bool sendFrame, ConnectionCloseFrame2 frame)
        {
            try
            {
                // Sets state to Idle and waits for the sender loop to end. This stops the loop
                // from sending queued packets while the connection closes.
                await WaitForSenderAsync();

                if (sendFrame)
                {
                    await SendPacketAsync(WrapShortHeaderPacket(frame));
                    state = StateClosing;

                    // For example, a 250 ms probe timeout gives a 750 ms wait. With maxCloseDelay
                    // 3 the wait is cut only when it would exceed 3000 ms. The peer's MaxAckDelay
                    // is used when peer parameters exist, and 0 otherwise.
                    long closeDelay = 3L * rttStats.GetProbeTimeout(GetPeerTransportParams() == null ? 0 : GetPeerTransportParams().MaxAckDelay);
                    if (maxCloseDelay >= 0 && closeDelay > maxCloseDelay * 1000) closeDelay = maxCloseDelay * 1000;
                    long closeTime = closeDelay + Clock.MonotonicMilliseconds();
                    while (Clock.MonotonicMilliseconds() < closeTime)
                    {
                        await WaitForTimeoutAsync();
                    }
                }
                else if (IsConnected())
                {
                    throw new CodecException((int)frame.ErrorCode, frame.GetErrorDescription());
                }
            }
            finally
            {
                // Each cleanup step has its own try, so a failure in one does not skip the rest.
                // State becomes Closed, and OnErrorAsync receives the frame's error code and UTF-8
                // reason in every case.
                try
                {
                    streamManager.CloseAllStreams();
                }
                catch (Exception)
                {
                }

                try
                {
                    await base.SetActiveStateAsync(false);
                }
                catch (Exception)
                {
                }

                state = StateClosed;
                await OnErrorAsync((int)frame.ErrorCode, StringUtil.Utf8Text(frame.Reason));
            }
        }

        /// <summary>
        /// The long-header packet type is checked first, to drop the packet or change state. Then
        /// every frame is dispatched by type. Last, the packet is recorded with receiveManager and
        /// activity is stamped. Retry packets and dropped packets return before frame handling.
        /// </summary>
        private async Task HandlePacketAsync(Packet packet)
        {
            if (CurrentLogLevel() >= 2)
            {
                LogVerbose("<==" + packet.ToString());
            }

            if (packet is InitialPacket2)
            {
                // An Initial packet with no frames is dropped here, and so is one that arrives
                // after Initial keys were discarded. Neither reaches the frame loop or the receive
                // manager.
                if (packet.GetFrameCount() == 0)
                {
                    LogVerbose("Receive Initial packet without any frames, drop it");
                    return;
                }
                if (initialKeysDiscarded)
                {
                    LogVerbose("Receive Initial packet after the InitialKey has been discarded, drop it");
                    return;
                }

                InitialPacket2 initialPacket = (InitialPacket2)packet;
                // The destination connection id of each accepted Initial packet becomes the write
                // data for later packets' source and short-header ids.
                connectionIds.SetWriteData(initialPacket.GetDestinationConnectionId());
            }
            else if (packet is RetryPacket2)
            {
                // A fresh SendManager is built for every Retry packet, before the duplicate check,
                // so any send records and counters kept there start over.
                sendManager = new SendManager(this);
                RetryPacket2 retryPacket = (RetryPacket2)packet;

                connectionIds.SetWriteData(retryPacket.GetDestinationConnectionId());
                // Only a Retry received in Connecting is accepted. Accepting one moves the state
                // to Retried, so any further Retry is reported and ignored.
                if (state != StateConnecting)
                {
                    ReportError(1002, "Ignore duplicated RETRY packet.");
                    return;
                }

                // The Retry's integrity tag, read through GetFrameCount, is compared with the
                // value the TLS session derives from the previous connection id and the GetFlags
                // data. A mismatch returns without using the packet.
                var retryData = retryPacket.GetFlags();
                var integrityTag = retryPacket.GetFrameCount();
                var originalConnectionId = connectionIds.GetPreviousData();
                var expectedTag = tlsSession.DecryptRetryToken(originalConnectionId, retryData);

                if (!ByteBuffer3.SameBytes(integrityTag, expectedTag))
                {
                    AbortConnection("Failed to verify RETRY INTEGRITY TAG. Abort the connection.");
                    return;
                }

                // The token read through GetPacketNumber goes into every later Initial packet. A
                // new ClientHello Initial is queued at once in the Retried state.
                token = retryPacket.GetPacketNumber();
                state = StateRetried;

                await SendHandshakeDataAsync(null);

                return;
            }
            else if (packet is HandshakePacket2)
            {
                if (handshakeKeysDiscarded)
                {
                    LogVerbose("Receive Handshake packet after the HandshakeKey has been discarded, drop it");
                    return;
                }

                // Any Handshake packet received before its keys are discarded moves the state to
                // Handshaking. That state makes SendHandshakeDataAsync build Handshake packets.
                state = StateHandshaking;
            }
            else if (!(packet is ShortHeaderPacket2) && packet is VersionNegotiationPacket2)
            {
                ReportError(0, "Version negotiate is not supported, drop the connect");
                throw new CodecException(1999, "Unsupported QUIC version");
            }

            ObjectList2 frames = packet.GetFrames();

            for (int frameIndex = 0; frameIndex < frames.Count; frameIndex++)
            {
                Frame frame = (Frame)frames[frameIndex];
                int frameType = frame.GetFrameType();

                switch (frameType)
                {
                    // PADDING and PING need nothing beyond the receive record made after the frame
                    // loop.
                    case 0: // PADDING
                    case 1: // PING
                        break;
                    // An ACK in the Handshake space sets handshakeAckReceived, which lets a client
                    // send data before HANDSHAKE_DONE. Every ACK goes to sendManager with its
                    // space and the current time.
                    case 2: // ACK
                        if (packet.GetEncryptionLevel() == HandshakeSpace)
                        {
                            handshakeAckReceived = true;
                        }
                        sendManager.OnAckReceived(packet.GetEncryptionLevel(), (AckFrame2)frame, Clock.MonotonicMilliseconds());
                        break;
                    case 3: // ACK_ECN
                        ReportError(1999, "Receive unsupported frame: ACK_ECN");
                        break;
                    // RESET_STREAM goes to its stream. An unknown id is reported and skipped.
                    case 4: // RESET_STREAM
                        {
                            QuicResetStreamFrame resetFrame = (QuicResetStreamFrame)frame;
                            QuicStream2 stream = streamManager.GetStream(resetFrame.StreamId);
                            if (stream == null)
                            {
                                ReportError(1001, "Received a RESET_STREAM for an unknow stream: " + resetFrame.StreamId.ToString());
                            }
                            else
                            {
                                stream.HandleResetStream(resetFrame);
                            }
                            break;
                        }
                    // STOP_SENDING: the packets sendManager lists for that stream go through
                    // ProcessAckPackets. The stream then stops sending and leaves both pending
                    // collections, so the sender builds no more frames for it. The list is fetched
                    // before the stream lookup, even for unknown ids.
                    case 5: // STOP_SENDING
                        {
                            StopSendingFrame2 stopFrame = (StopSendingFrame2)frame;
                            ObjectList2 sentPackets = sendManager.GetSentPacketsFrom(stopFrame.StreamId);
                            QuicStream2 stream = streamManager.GetStream(stopFrame.StreamId);
                            if (stream == null)
                            {
                                ReportError(1001, "Received a STOP_SENDING for an unknow stream: " + stopFrame.StreamId.ToString());
                            }
                            else
                            {
                                ProcessAckPackets(sentPackets);
                                stream.HandleStopSending(stopFrame);

                                pendingStreamIds.Remove(stream.GetStreamId());
                                for (int index = 0; index < pendingStreams.Count; index++)
                                {
                                    QuicStream2 pending = (QuicStream2)pendingStreams[index];
                                    if (pending.GetStreamId() == stream.GetStreamId())
                                    {
                                        pendingStreams.RemoveAt(index);
                                        break;
                                    }
                                }
                            }
                            break;
                        }
                    // CRYPTO is fed to TLS only from Initial and Handshake packets, each with its
                    // own reassembler. ReceiveCrypto returns -1 for duplicate data and 1 for data
                    // beyond a gap. Any other result means new contiguous bytes, which are
                    // assembled and passed to TLS.
                    case 6: // CRYPTO
                        {
                            CryptoFrame2 cryptoFrame = (CryptoFrame2)frame;

                            if (packet is InitialPacket2 || packet is HandshakePacket2)
                            {
                                CryptoReassembler reassembler = packet is InitialPacket2 ? initialCrypto : handshakeCrypto;

                                int receiveResult = reassembler.ReceiveCrypto(cryptoFrame.Offset, cryptoFrame.Data);
                                if (receiveResult == -1)
                                {
                                    LogVerbose("Duplicated Crypto frame: " + cryptoFrame.ToString());
                                }
                                else if (receiveResult == 1)
                                {
                                    LogVerbose("Out of order Crypto frame: " + cryptoFrame.ToString());
                                }
                                else
                                {
                                    byte[] cryptoData = reassembler.GetAssembled();
                                    await tlsSession.ProcessCryptoDataAsync(cryptoData);
                                    // When the Initial reassembler's next offset equals the length
                                    // of the assembled data, the queued Handshake datagrams are
                                    // replayed. Every Handshake CRYPTO delivery also re-applies
                                    // the peer transport parameters.
                                    if (packet is InitialPacket2 && initialCrypto.GetNextOffset() == cryptoData.Length)
                                    {
                                        await DecryptQueuedPacketsAsync(HandshakeSpace);
                                    }
                                    if (packet is HandshakePacket2)
                                    {
                                        ApplyPeerTransportParams();
                                    }
                                }
                            }

                            // CRYPTO frames in 0-RTT packets are only reported through FireError
                            // and are not processed.
                            if (packet is ZeroRttPacket2)
                            {
                                FireError(1001, "Ignore CRYPTO frame in the 0RTT packet.");
                            }
                            break;
                        }
                    // A client ignores NEW_TOKEN. In the server role the frame is only reported.
                    case 7: // NEW_TOKEN
                        if (IsClientRole())
                        {
                            LogVerbose("Receive NEW_TOKEN frame, ignore it");
                        }
                        else
                        {
                            FireError(1001, "Ignore NEW_TOKEN frame sent by the client.");
                        }
                        break;
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                    case 14:
                    // Types 8 to 15 are all STREAM frames. Data for a stream id the manager has
                    // already closed is ignored. Any other unknown id opens a stream on demand,
                    // and nothing is done if the limits refuse it.
                    case 15: // STREAM
                        {
                            StreamFrame2 streamFrame = (StreamFrame2)frame;
                            QuicStream2 stream = streamManager.GetStream(streamFrame.StreamId);

                            if (stream == null)
                            {
                                if (streamManager.IsClosedStream(streamFrame.StreamId))
                                {
                                    LogVerbose("Recv STREAM frame for an old stream: " + streamFrame.StreamId.ToString() + ", ignore it");
                                    break;
                                }

                                LogVerbose("Open stream: " + streamFrame.StreamId.ToString());
                                stream = streamManager.TryCreateStream(streamFrame.StreamId);
                                if (stream == null)
                                {
                                    LogVerbose("Cannot create the stream for '" + streamFrame.StreamId.ToString() + "'");
                                    break;
                                }
                            }
                            // A frame without an offset, or at offset 0, signals
                            // OnStreamFrameReceived before its data is stored.
                            if (!streamFrame.HasOffset() || streamFrame.Offset == 0L)
                            {
                                OnStreamFrameReceived(streamFrame.StreamId);
                            }

                            if (streamFrame.Data.Length != 0)
                            {
                                byte[] received = stream.ReceiveStreamData(streamFrame);
                                if (received != null)
                                {
                                    await OnStreamDataAsync(streamFrame.StreamId, received, 0, received.Length);
                                }

                                // Flow control is credited with the whole frame length even when
                                // ReceiveStreamData returned null and nothing reached
                                // OnStreamDataAsync.
                                stream.GetFlowController().OnBytesRead(streamFrame.Data.Length);
                            }

                            // GetFrameType on a stream frame is used as a flag here. When it is
                            // true and the stream type is 3, the stream is reported closed and
                            // removed from the manager.
                            if (streamFrame.GetFrameType())
                            {
                                if (stream.GetStreamType() == 3)
                                {
                                    OnStreamClosed(streamFrame.StreamId);
                                    streamManager.CloseStream(streamFrame.StreamId);
                                }
                            }
                            break;
                        }
                    // MAX_DATA raises the connection send window to the peer's new limit.
                    case 16: // MAX_DATA
                        {
                            MaxDataFrame2 maxDataFrame = (MaxDataFrame2)frame;
                            connectionFlow.UpdateSendWindow(maxDataFrame.MaxData);
                            break;
                        }
                    // MAX_STREAM_DATA raises the send window of one stream. An unknown id is
                    // reported and skipped.
                    case 17: // MAX_STREAM_DATA
                        {
                            MaxStreamDataFrame2 maxStreamDataFrame = (MaxStreamDataFrame2)frame;
                            QuicStream2 stream = streamManager.GetStream(maxStreamDataFrame.StreamId);
                            if (stream == null)
                            {
                                ReportError(1001, "Received a MAX_STREAM_DATA for an unknow stream: " + maxStreamDataFrame.StreamId.ToString());
                            }
                            else
                            {
                                stream.GetFlowController().UpdateSendWindow(maxStreamDataFrame.MaxStreamData);
                            }
                            break;
                        }
                    // MAX_STREAMS can only raise the peer's stream limits. An equal or lower value
                    // is logged and ignored.
                    case 18: // MAX_STREAMS (bidirectional)
                        {
                            MaxStreamsFrame2 maxStreamsFrame = (MaxStreamsFrame2)frame;
                            if (maxStreamsFrame.MaxStreams > streamManager.GetPeerBidiStreamLimit())
                            {
                                streamManager.SetPeerBidiStreamLimit(maxStreamsFrame.MaxStreams);
                            }
                            else
                            {
                                LogVerbose("Received a MAX_STREAMS frame that does not increase the stream limit, ignore it");
                            }
                            break;
                        }
                    case 19: // MAX_STREAMS (unidirectional)
                        {
                            MaxStreamsFrame2 maxStreamsFrame = (MaxStreamsFrame2)frame;
                            if (maxStreamsFrame.MaxStreams > streamManager.GetPeerUniStreamLimit())
                            {
                                streamManager.SetPeerUniStreamLimit(maxStreamsFrame.MaxStreams);
                            }
                            else
                            {
                                LogVerbose("Received a MAX_STREAMS frame that does not increase the stream limit, ignore it");
                            }
                            break;
                        }
                    // DATA_BLOCKED means the peer is limited by the receive window it was given. A
                    // MAX_DATA update is queued only when ConnectionFlow says the window should
                    // grow.
                    case 20: // DATA_BLOCKED
                        if (connectionFlow.ShouldUpdateWindow())
                        {
                            SendBlockedFrame(false, -1L);
                        }
                        else
                        {
                            LogVerbose("Received a DATA_BLOCKED frame, but the receive window is large enough, ignore it");
                        }
                        break;
                    // The per-stream form of the check above. When the stream's flow controller
                    // needs an update, a MAX_STREAM_DATA frame is queued for that stream.
                    case 21: // STREAM_DATA_BLOCKED
                        {
                            StreamDataBlockedFrame2 blockedFrame = (StreamDataBlockedFrame2)frame;
                            QuicStream2 stream = streamManager.GetStream(blockedFrame.StreamId);
                            if (stream == null)
                            {
                                ReportError(1001, "Received a STREAM_DATA_BLOCKED for an unknow stream: " + blockedFrame.StreamId.ToString());
                            }
                            else if (stream.GetFlowController().NeedsWindowUpdate())
                            {
                                SendBlockedFrame(true, blockedFrame.StreamId);
                            }
                            else
                            {
                                LogVerbose("Received a STREAM_DATA_BLOCKED frame for stream: " + blockedFrame.StreamId.ToString() + ", but the receive window is large enough, ignore it");
                            }
                            break;
                        }
                    // Both STREAMS_BLOCKED types are only reported through FireError and have no
                    // other effect.
                    case 22:
                    case 23: // STREAMS_BLOCKED
                        FireError(1999, "Received STREAMS_BLOCKED frame");
                        break;
                    // Each new connection id is stored under its sequence number.
                    case 24: // NEW_CONNECTION_ID
                        {
                            NewConnectionIdFrame2 newIdFrame = (NewConnectionIdFrame2)frame;
                            connectionIds.InsertChunk(newIdFrame.ConnectionId, newIdFrame.SequenceNumber);
                            break;
                        }
                    // RETIRE_CONNECTION_ID, PATH_CHALLENGE and PATH_RESPONSE are reported and
                    // ignored, since SupportsConnectionMigration returns false.
                    case 25:
                        ReportError(1999, "Receive unsupported frame: RETIRE_CONN_ID");
                        break;
                    case 26:
                        ReportError(1999, "Receive unsupported frame: PATH_CHALLENGE");
                        break;
                    case 27:
                        ReportError(1999, "Receive unsupported frame: PATH_RESPONSE");
                        break;
                    // Either CONNECTION_CLOSE type from the peer stops the sender and tears the
                    // connection down without sending a close frame back.
                    case 28:
                    case 29: // CONNECTION_CLOSE
                        await CloseConnectionAsync(false, (ConnectionCloseFrame2)frame);
                        break;
                    // Only the client acts on HANDSHAKE_DONE. It completes the handshake, which
                    // discards Handshake keys, then becomes Connected and calls SendCloseAsync
                    // with code 0 and "OK". Connected is what ends the wait in the connect action.
                    case 30: // HANDSHAKE_DONE
                        if (IsClientRole())
                        {
                            MarkHandshakeComplete();
                            state = StateConnected;
                            await SendCloseAsync(0, "OK");
                        }
                        else
                        {
                            FireError(1001, "Ignore HANDSHAKE_DONE frame sent by the client.");
                        }
                        break;
                }
            }

            // Records the packet with receiveManager only after all of its frames have been
            // handled. Dropped packets and Retry packets never get here.
            receiveManager.OnPacketReceived(packet);

            // Activity is stamped only once a positive idle timeout is known. Setting
            // lastReceiveTime lets the next ack-eliciting send stamp activity again in
            // SendPacketAsync.
            if (idleTimeout > 0L)
            {
                lastActivityTime = Clock.MonotonicMilliseconds();
                lastReceiveTime = lastActivityTime;
            }
        }

        /// <summary>
        /// Raises the error through FireError, then writes an INFO line prefixed with "ERROR:".
        /// </summary>
        public void ReportError(int code, string message)
        {
            FireError(code, message);
            LogInfo("ERROR: " + message);
        }

        /// <summary>
        /// These helpers call OnLog only when CurrentLogLevel is at least 3 for DEBUG, 2 for VERB
        /// or 1 for INFO.
        /// </summary>
        public void LogDebug(string message)
        {
            if (CurrentLogLevel() >= 3)
            {
                OnLog(3, message, "DEBUG");
            }
        }

        public void LogVerbose(string message)
        {
            if (CurrentLogLevel() >= 2)
            {
                OnLog(2, message, "VERB");
            }
        }

        public void LogInfo(string message)
        {
            if (CurrentLogLevel() >= 1)
            {
                OnLog(1, message, "INFO");
            }
        }

        /// <summary>
        /// Category logging needs logLevelSetting to be at least 3 as well as the category's own
        /// flag.
        /// </summary>
        public bool IsCongestionLogEnabled()
        {
            return logLevelSetting >= 3 && logCongestionControl;
        }

        public bool IsFlowLogEnabled()
        {
            return logLevelSetting >= 3 && logFlowControl;
        }

        public bool IsRttLogEnabled()
        {
            return logLevelSetting >= 3 && logRtt;
        }

        public bool IsLossLogEnabled()
        {
            return logLevelSetting >= 3 && logLossDetection;
        }

        public bool IsPacketLogEnabled()
        {
            return logLevelSetting >= 3 && logReceivedPackets;
        }

        /// <summary>
        /// Starts SenderLoopAsync on the thread pool without awaiting it. senderRunning is set
        /// before the loop starts, so a WaitForSenderAsync call made right away still waits for it.
        /// </summary>
        private void StartSender()
        {
            senderRunning = true;
            Task senderTask = Task.Run(async () => await SenderLoopAsync());
        }

        /// <summary>
        /// Setting Idle is what ends the sender loop. The method then polls until the loop clears
        /// senderRunning, so the caller owns the socket from here on and must set the next state
        /// itself.
        /// </summary>
        private async Task WaitForSenderAsync()
        {
            state = StateIdle;

            while (senderHandle != null)
            {
                await WaitForTimeoutAsync();
            }

            while (senderRunning)
            {
                await WaitForTimeoutAsync();
            }
        }

        /// <summary>
        /// Each round queues blocked and ack frames, fires the loss timer if it is due, then sends
        /// at most one packet. Normal rounds try Initial, then Handshake, then Application data
        /// once the handshake is done, or a lone queued ACK before that. A probe request sends in
        /// its own space only. Rounds that send nothing sleep for GetSenderDelay.
        /// </summary>
        private async Task SenderLoopAsync()
        {
            while (state != StateIdle)
            {
                QueueBlockedFrames();
                QueueAcks();
                CheckLossDetectionTimer();

                bool sent = false;
                switch (ptoProbeRequest)
                {
                    case 0:
                        sent = await TrySendAsync(InitialSpace, false);
                        if (!sent)
                        {
                            sent = await TrySendAsync(HandshakeSpace, false);
                        }
                        if (handshakeDone)
                        {
                            if (!sent)
                            {
                                sent = await TrySendAsync(ApplicationSpace, false);
                            }
                        }
                        else if (!sent)
                        {
                            sent = await TrySendAckAsync();
                        }
                        break;
                    case 1:
                        sent = await TrySendAsync(InitialSpace, true);
                        break;
                    case 2:
                        sent = await TrySendAsync(HandshakeSpace, true);
                        break;
                    case 3:
                        sent = await TrySendAsync(ApplicationSpace, true);
                        break;
                }

                // Cleared after each round, so one SetPtoLevel call produces one probe round.
                ptoProbeRequest = 0;

                // During the last second before the idle timeout, with keepAlive on, the round
                // sends Application data or a PING probe. For example, idleTimeout 30000 with
                // 29500 ms since the last activity leaves 500 ms, so a probe goes out.
                if (!sent && idleTimeout > 0L && lastActivityTime > 0L && keepAlive)
                {
                    long remaining = idleTimeout + lastActivityTime - Clock.MonotonicMilliseconds();
                    if (remaining > 0L && remaining < 1000L)
                    {
                        sent = await TrySendAsync(ApplicationSpace, true);
                    }
                }

                if (!sent)
                {
                    int delay = GetSenderDelay();
                    if (delay > 0)
                    {
                        await NetHelpers.DelayMilliseconds(syncObject, delay);
                    }
                }
            }

            LogDebug("Sender thread exited.");
            senderHandle = null;
            senderRunning = false;
        }

        /// <summary>
        /// Returns 0 before the handshake completes, so the loop polls continuously. After that the
        /// delay is at most 20 ms, and shorter when an ack is due sooner. An ack due in 5 ms gives
        /// 5, and an overdue ack gives a value of 0 or less, which skips the sleep.
        /// </summary>
        private int GetSenderDelay()
        {
            if (!handshakeDone)
            {
                return 0;
            }
            long nextAckTime = receiveManager.GetNextAckTime();
            if (nextAckTime == 0L)
            {
                return 20;
            }
            return Math.Min(20, (int)(nextAckTime - Clock.MonotonicMilliseconds()));
        }

        /// <summary>
        /// Initial and Handshake levels send a queued packet, or when probing resend an unacked
        /// one. The Application level builds a short-header packet from queued work. If nothing
        /// went out and probe is set, a PING probe is sent, so probe calls always report true.
        /// </summary>
        private async Task<bool> TrySendAsync(int level, bool probe)
        {
            bool sent = false;
            if (level == InitialSpace || level == HandshakeSpace)
            {
                sent = await RetransmitAsync(level, probe);
            }
            else if (level == ApplicationSpace)
            {
                sent = await SendPendingAsync();
            }

            if (sent)
            {
                return true;
            }
            if (!probe)
            {
                return false;
            }

            await SendProbeAsync(level);
            return true;
        }

        /// <summary>
        /// Takes only the newest queued ACK frame. The short-header packet built for it may also
        /// get a fresh ACK from receiveManager.
        /// </summary>
        private async Task<bool> TrySendAckAsync()
        {
            AckFrame2 ackFrame = null;
            for (int index = pendingFrames.Count - 1; index >= 0; index--)
            {
                Frame frame = (Frame)pendingFrames[index];
                if (frame is AckFrame2)
                {
                    ackFrame = (AckFrame2)frame;
                    pendingFrames.RemoveAt(index);
                    break;
                }
            }

            if (ackFrame == null)
            {
                return false;
            }

            ShortHeaderPacket2 packet = WrapShortHeaderPacket(ackFrame);
            await SendPacketAsync(packet);
            return true;
        }

        /// <summary>
        /// Sends and removes the first queued packet of this level. With none queued and probe set,
        /// it rebuilds the unacked packet that sendManager.GetSpace returns: one ACK frame,
        /// searched from the end, is removed, and the frames get a new packet number in the same
        /// space. Returns false when there is nothing to send or rebuild.
        /// </summary>
        private async Task<bool> RetransmitAsync(int level, bool probe)
        {
            int index = FindPacketIndex(pendingPackets, level);
            if (index < 0)
            {
                if (!probe)
                {
                    return false;
                }

                var unacked = sendManager.GetSpace(level);
                if (unacked == null)
                {
                    return false;
                }

                // Count is read before the new packet is added, so the index points at the rebuilt
                // packet appended below.
                index = pendingPackets.Count;
                ObjectList2 frames = unacked.GetPacket().GetFrames();
                for (int frameIndex = frames.Count - 1; frameIndex >= 0; frameIndex--)
                {
                    if (frames[frameIndex] is AckFrame2)
                    {
                        frames.RemoveAt(frameIndex);
                        break;
                    }
                }

                Packet resent;
                if (level != InitialSpace)
                {
                    resent = CreateHandshakePacket(frames);
                }
                else
                {
                    resent = CreateInitialPacket(frames);
                }

                if (IsLossLogEnabled())
                {
                    LogDebug("PTO timeout during handshake, resent an unacked packet: " + unacked.GetPacket().ToString());
                }
                pendingPackets.Add(resent);
            }

            Packet packet = (Packet)pendingPackets[index];
            pendingPackets.RemoveAt(index);
            await SendPacketAsync(packet);
            return true;
        }

        private async Task<bool> SendPendingAsync()
        {
            ShortHeaderPacket2 packet = BuildShortHeaderPacket();
            if (packet == null)
            {
                return false;
            }

            await SendPacketAsync(packet);
            return true;
        }

        /// <summary>
        /// Fills up to 1200 bytes, or up to the congestion window when that is smaller; a window of
        /// 800 caps the packet at 800. With no window left only a single ACK frame may go. Queued
        /// frames go first, newest first, and stream data follows when the connection flow window
        /// allows it.
        /// </summary>
        private ShortHeaderPacket2 BuildShortHeaderPacket()
        {
            int maxSize = 1200; // max packet size
            int size = 0; // current packet

            ObjectList2 frames = new ObjectList2();
            bool limited = false;
            long window = congestionController.GetAvailableWindow();
            if (!(window > 0L)) // can't send normal data due to congestion control
            {
                limited = true;
            }
            else if (window < maxSize)
            {
                maxSize = (int)window;
            }

            // Stops at the first frame that does not fit and leaves it and older frames queued for
            // later packets. In the limited case, non-ACK frames are skipped and remain queued.
            for (int index = pendingFrames.Count - 1; index >= 0; index--)
            {
                Frame frame = (Frame)pendingFrames[index];
                if (limited && !(frame is AckFrame2))
                {
                    continue;
                }

                int frameSize = frame.GetSize();
                if (size + frameSize > maxSize)
                {
                    break;
                }

                frames.Add(frame);
                size += frameSize;
                pendingFrames.RemoveAt(index);

                if (limited)
                {
                    break;
                }
            }

            // Another stream is tried only while at least 128 bytes of room remain. For example,
            // 1100 bytes used of 1200 leaves 100, so no stream is tried.
            if (connectionFlow.GetAvailableSendWindow() > 0L && !limited && pendingStreams.Count > 0)
            {
                while (pendingStreams.Count > 0)
                {
                    if (128 + size > maxSize)
                    {
                        break;
                    }

                    int streamIndex = 0;
                    QuicStream2 stream = (QuicStream2)pendingStreams[streamIndex];

                    // Skips streams whose flow window is 0. If every pending stream is blocked,
                    // stream data stops for this packet.
                    if (stream.GetFlowController().GetAvailableSendWindow() == 0L)
                    {
                        while (stream.GetFlowController().GetAvailableSendWindow() == 0L)
                        {
                            streamIndex++;
                            if (streamIndex >= pendingStreams.Count)
                            {
                                break;
                            }
                            stream = (QuicStream2)pendingStreams[streamIndex];
                        }
                        if (streamIndex >= pendingStreams.Count)
                        {
                            break;
                        }
                    }

                    // The chosen stream leaves the queue here and is re-added at the back when it
                    // still has work, which rotates among streams.
                    pendingStreams.RemoveAt(streamIndex);
                    int available = maxSize - size;
                    StreamFrame2 streamFrame = stream.GenerateStreamFrame(available);
                    if (streamFrame != null)
                    {
                        frames.Add(streamFrame);
                        size += streamFrame.GetSize();
                    }
                    else if (stream.IsWriteClosed())
                    {
                        // A write-closed stream with no data frame left sends its pending control
                        // frames. It is then reported closed and removed from the manager, which
                        // ends the wait in the reset-stream action.
                        ObjectList2 controlFrames = stream.GetPendingControlFrames();
                        for (int index = 0; index < controlFrames.Count; index++)
                        {
                            Frame controlFrame = (Frame)controlFrames[index];
                            frames.Add(controlFrame);
                            size += controlFrame.GetSize();
                        }

                        OnStreamClosed(stream.GetStreamId());
                        streamManager.CloseStream(stream.GetStreamId());
                    }

                    // A stream stays queued while it still has data to send, or when it is
                    // write-closed but just produced a data frame. Otherwise its id is removed so
                    // that EnqueueStream can add it again later.
                    if ((!stream.IsWriteClosed() && stream.HasPendingData()) || (stream.IsWriteClosed() && streamFrame != null))
                    {
                        pendingStreams.Add(stream);
                    }
                    else
                    {
                        pendingStreamIds.Remove(stream.GetStreamId());
                    }
                }
            }

            // Returns null when nothing fits, so SendPendingAsync reports that nothing was sent.
            if (frames.Count == 0) return null;
            return CreateShortHeaderPacket(frames);
        }

        /// <summary>
        /// Sends a PING with padding. Initial probes carry PaddingFrame2(1199), while Handshake and
        /// Application probes carry PaddingFrame2(3).
        /// </summary>
        private async Task SendProbeAsync(int level)
        {
            ObjectList2 frames = new ObjectList2();
            frames.Add(new QuicPingFrame());
            Packet packet = null;

            switch (level)
            {
                case InitialSpace:
                    frames.Add(new PaddingFrame2(1199));
                    packet = CreateInitialPacket(frames);
                    break;
                case HandshakeSpace:
                    frames.Add(new PaddingFrame2(3));
                    packet = CreateHandshakePacket(frames);
                    break;
                case ApplicationSpace:
                    frames.Add(new PaddingFrame2(3));
                    packet = CreateShortHeaderPacket(frames);
                    break;
            }

            await SendPacketAsync(packet);
        }

        /// <summary>
        /// Queues a DATA_BLOCKED frame when the connection flow says so, and a STREAM_DATA_BLOCKED
        /// frame for each pending stream whose own controller says so. These frames wait in
        /// pendingFrames for a short-header packet.
        /// </summary>
        private void QueueBlockedFrames()
        {
            if (connectionFlow.ShouldSendBlocked())
            {
                QueueFrame(new DataBlockedFrame2(connectionFlow.GetBlockedOffset()));
            }

            for (int index = 0; index < pendingStreams.Count; index++)
            {
                QuicStream2 stream = (QuicStream2)pendingStreams[index];
                if (stream.GetFlowController().ShouldSendBlocked())
                {
                    QueueFrame(new StreamDataBlockedFrame2(stream.GetStreamId(), stream.GetFlowController().GetBlockedOffset()));
                }
            }
        }

        /// <summary>
        /// Before the handshake completes, Initial and Handshake acks go out as their own packets
        /// in pendingPackets, and the Initial one is padded. Application acks are always queued as
        /// frames for the next short-header packet.
        /// </summary>
        private void QueueAcks()
        {
            if (!handshakeDone)
            {
                AckFrame2 initialAck = receiveManager.GenerateAck(InitialSpace, true);
                if (initialAck != null)
                {
                    pendingPackets.Add(WrapInitialPacket(initialAck));
                }

                AckFrame2 handshakeAck = receiveManager.GenerateAck(HandshakeSpace, true);
                if (handshakeAck != null)
                {
                    pendingPackets.Add(WrapHandshakePacket(handshakeAck));
                }
            }

            AckFrame2 appAck = receiveManager.GenerateAck(ApplicationSpace, true);
            if (appAck != null)
            {
                QueueFrame(appAck);
            }
        }

        /// <summary>
        /// A timer of 0 means it is not armed. The strict comparison means a deadline equal to the
        /// current time fires on a later round.
        /// </summary>
        private void CheckLossDetectionTimer()
        {
            long timer = sendManager.LossDetectionTimer;

            if (timer > 0L && Clock.MonotonicMilliseconds() > timer)
            {
                sendManager.OnLossDetectionTimeout();
            }
        }

        /// <summary>
        /// In Connecting or Retried, builds the ClientHello Initial: CRYPTO at offset 0, an
        /// optional Initial ACK, and padding sized from 1200. A 300-byte hello with a 20-byte ACK
        /// pads 880. In Handshaking, the TLS data goes into a Handshake packet padded the same way,
        /// and a client then discards Initial keys. In Connected, an empty short-header packet is
        /// sent at once.
        /// </summary>
        public async Task SendHandshakeDataAsync(byte[] data)
        {
            switch (state)
            {
                case StateConnecting:
                case StateRetried:
                    {
                        ObjectList2 frames = new ObjectList2();
                        localTransportParams.InitialSourceConnectionId = connectionIds.GetReadData();
                        LogVerbose("Transport Parameter: " + localTransportParams.ToString());
                        byte[] clientHello = await tlsSession.StartHandshakeAsync(localTransportParams);

                        CryptoFrame2 cryptoFrame = new CryptoFrame2(0L, clientHello);
                        frames.Add(cryptoFrame);
                        AckFrame2 ackFrame = receiveManager.GenerateAck(InitialSpace, true);
                        if (ackFrame != null)
                        {
                            frames.Add(ackFrame);
                        }
                        frames.Add(new PaddingFrame2(1200 - clientHello.Length - (ackFrame == null ? 0 : ackFrame.GetSize())));

                        InitialPacket2 initialPacket = CreateInitialPacket(frames);
                        // Initial keys are set from the packet's source connection id before the
                        // packet is queued, so that the sender can encrypt it when it writes the
                        // packet.
                        tlsSession.UpdateKeysFromSecret(initialPacket.GetSourceConnectionId());
                        pendingPackets.Add(initialPacket);
                        break;
                    }
                case StateHandshaking:
                    {
                        ObjectList2 frames = new ObjectList2();

                        CryptoFrame2 cryptoFrame = new CryptoFrame2(0L, data);
                        frames.Add(cryptoFrame);

                        AckFrame2 ackFrame = receiveManager.GenerateAck(HandshakeSpace, true);
                        if (ackFrame != null)
                        {
                            frames.Add(ackFrame);
                        }
                        // data must not be null in this state, because its length sizes the
                        // padding.
                        frames.Add(new PaddingFrame2(1200 - data.Length - (ackFrame == null ? 0 : ackFrame.GetSize())));

                        HandshakePacket2 handshakePacket = CreateHandshakePacket(frames);
                        pendingPackets.Add(handshakePacket);

                        if (IsClientRole())
                        {
                            DiscardKeys(InitialSpace);
                        }
                        break;
                    }
                case StateConnected:
                    {
                        ShortHeaderPacket2 packet = new ShortHeaderPacket2();
                        packet.SetConnectionId(connectionIds.GetWriteData());
                        packet.SetPacketNumber(sendManager.TotalBytesSent++);
                        packet.SetConnectionId(connectionIds.GetWriteData());

                        await SendPacketAsync(packet);
                        break;
                    }
            }
        }

        /// <summary>
        /// Serialises the packet into the shared buffer and records it with sendManager. In the
        /// server role the bytes go to the server object; otherwise they go to the socket. Code 135
        /// from the socket clears sendAllowed, and the same bytes are retried after EnableSending.
        /// Any other failure is caught below and reported as 508, without being rethrown.
        /// </summary>
        private async Task SendPacketAsync(Packet packet)
        {
            try
            {
                sendBuffer.Reset();
                packet.WriteTo(sendBuffer, tlsSession);
                sendManager.ProcessReceivedPacket(packet);
                if (CurrentLogLevel() >= 2)
                {
                    LogVerbose("==>" + packet.ToString());
                }

                if (server != null)
                {
                    byte[] bytes = sendBuffer.ToArray();
                    await server.HandlePacketAsync(bytes, RemoteHost(), RemotePort());
                }
                else
                {
                    while (true)
                    {
                        try
                        {
                            while (!sendAllowed)
                            {
                                await WaitForTimeoutAsync();
                            }
                            await SendRangeAsync(sendBuffer.GetBuffer(), 0, sendBuffer.GetLength());
                            break;
                        }
                        catch (CodecException ex)
                        {
                            if (ex.GetCode() == 135)
                            {
                                sendAllowed = false;
                            }
                            else
                            {
                                throw;
                            }
                        }
                    }
                }

                // Only the first ack-eliciting send after a receive stamps activity. Zeroing
                // lastReceiveTime keeps later sends from extending the idle window until a packet
                // arrives.
                if (lastReceiveTime > 0L && packet.HasAckElicitingFrame())
                {
                    lastActivityTime = Clock.MonotonicMilliseconds();
                    lastReceiveTime = 0L;
                }
            }
            catch (Exception)
            {
                FireError(508, "Failed to send packet.");
            }
        }

        /// <summary>
        /// Returns the index of the first packet whose type matches the level, or -1 when none
        /// does. An unknown level matches index 0 of any list that is not empty.
        /// </summary>
        private int FindPacketIndex(ObjectList2 packets, int level)
        {
            if (packets == null || packets.Count == 0) return -1;

            int index = 0;
            while (index < packets.Count)
            {
                Packet packet = (Packet)packets[index];
                if (level == InitialSpace)
                {
                    if (packet is InitialPacket2) break;
                }
                else if (level == HandshakeSpace)
                {
                    if (packet is HandshakePacket2) break;
                }
                else if (level == ApplicationSpace)
                {
                    if (packet is ShortHeaderPacket2) break;
                }
                else
                {
                    break;
                }
                index++;
            }
            return index >= packets.Count ? -1 : index;
        }

        /// <summary>
        /// Pads to 1200 minus the frame's own size. A 30-byte ACK gets PaddingFrame2(1170).
        /// </summary>
        private InitialPacket2 WrapInitialPacket(Frame frame)
        {
            ObjectList2 frames = new ObjectList2();
            frames.Add(frame);
            frames.Add(new PaddingFrame2(1200 - frame.GetSize()));

            return CreateInitialPacket(frames);
        }

        /// <summary>
        /// Initial packet numbers come from sendManager.BytesInFlight, incremented once per packet
        /// built. Handshake packets use PendingBytes and short-header packets use TotalBytesSent,
        /// so each space counts on its own.
        /// </summary>
        private InitialPacket2 CreateInitialPacket(ObjectList2 frames)
        {
            InitialPacket2 packet = new InitialPacket2();
            packet.SetVersion(version);
            packet.SetDestinationConnectionId(connectionIds.GetReadData());
            packet.SetSourceConnectionId(connectionIds.GetWriteData());
            packet.SetPacketNumber(sendManager.BytesInFlight++);
            packet.SetToken(token);

            for (int index = 0; index < frames.Count; index++)
            {
                Frame frame = (Frame)frames[index];
                packet.AddFrame(frame);
            }

            return packet;
        }

        /// <summary>
        /// Unlike the Initial wrapper, this adds no padding.
        /// </summary>
        private HandshakePacket2 WrapHandshakePacket(Frame frame)
        {
            ObjectList2 frames = new ObjectList2();
            frames.Add(frame);

            return CreateHandshakePacket(frames);
        }

        private HandshakePacket2 CreateHandshakePacket(ObjectList2 frames)
        {
            HandshakePacket2 packet = new HandshakePacket2();
            packet.SetVersion(version);
            packet.SetDestinationConnectionId(connectionIds.GetReadData());
            packet.SetSourceConnectionId(connectionIds.GetWriteData());
            packet.SetPacketNumber(sendManager.PendingBytes++);
            packet.SetDestinationConnectionId(connectionIds.GetReadData());
            packet.SetSourceConnectionId(connectionIds.GetWriteData());

            for (int index = 0; index < frames.Count; index++)
            {
                Frame frame = (Frame)frames[index];
                packet.AddFrame(frame);
            }

            return packet;
        }

        private ShortHeaderPacket2 WrapShortHeaderPacket(Frame frame)
        {
            ObjectList2 frames = new ObjectList2();
            frames.Add(frame);

            return CreateShortHeaderPacket(frames);
        }

        /// <summary>
        /// Adds a fresh Application ACK to the caller's frames list when one is due. This is why
        /// acks piggyback on every short-header packet built here.
        /// </summary>
        private ShortHeaderPacket2 CreateShortHeaderPacket(ObjectList2 frames)
        {
            AckFrame2 ackFrame = receiveManager.GenerateAck(ApplicationSpace, true);
            if (ackFrame != null)
            {
                frames.Add(ackFrame);
            }

            ShortHeaderPacket2 packet = new ShortHeaderPacket2();
            packet.SetConnectionId(connectionIds.GetWriteData());
            packet.SetPacketNumber(sendManager.TotalBytesSent++);
            packet.SetConnectionId(connectionIds.GetWriteData());

            for (int index = 0; index < frames.Count; index++)
            {
                packet.AddFrame((Frame)frames[index]);
            }

            return packet;
        }

        /// <summary>
        /// A client may send once the handshake is done or a Handshake-space ACK has arrived. The
        /// server role always may.
        /// </summary>
        public bool CanSendData()
        {
            if (IsClientRole())
            {
                return handshakeDone || handshakeAckReceived;
            }
            else
            {
                return true;
            }
        }

        public bool IsHandshakeDone()
        {
            return handshakeDone;
        }

        public bool IsSendAllowed()
        {
            return sendAllowed;
        }

        public QuicTlsSession GetTlsHandler()
        {
            return tlsSession;
        }

        public RttStats GetInboundBuffer()
        {
            return rttStats;
        }

        public ConnectionFlow GetFlowController()
        {
            return connectionFlow;
        }

        public TransportParameters2 GetPeerTransportParams()
        {
            return peerTransportParams;
        }

        /// <summary>
        /// The smaller of the congestion window and the connection flow window; 12000 and 5000
        /// gives 5000. It is 0 while socket sends are paused after code 135.
        /// </summary>
        public long GetAvailableSendCredit()
        {
            if (!IsSendAllowed()) return 0L;
            return Math.Min(congestionController.GetAvailableWindow(), connectionFlow.GetAvailableSendWindow());
        }

        /// <summary>
        /// Charges the sent packet's size to the congestion controller.
        /// </summary>
        public void UpdateCongestionWindow(SentPacket2 sentPacket)
        {
            congestionController.OnPacketSent(sentPacket.Size);
        }

        /// <summary>
        /// Updates the congestion controller first. Then, for short-header packets only, each
        /// stream learns which of its frames were acknowledged, and receiveManager learns which of
        /// our ACK frames reached the peer. Frames for streams that no longer exist are logged and
        /// dropped.
        /// </summary>
        public void ProcessAckPackets(ObjectList2 sentPackets)
        {
            congestionController.OnPacketsAcked(sentPackets);

            for (int index = 0; index < sentPackets.Count; index++)
            {
                SentPacket2 sentPacket = (SentPacket2)sentPackets[index];
                Packet packet = sentPacket.GetPacket();

                if (packet is ShortHeaderPacket2)
                {
                    ObjectList2 frames = packet.GetFrames();
                    for (int frameIndex = 0; frameIndex < frames.Count; frameIndex++)
                    {
                        Frame frame = (Frame)frames[frameIndex];
                        if (frame is StreamFrame2)
                        {
                            StreamFrame2 streamFrame = (StreamFrame2)frame;
                            QuicStream2 stream = streamManager.GetStream(streamFrame.StreamId);

                            if (stream != null)
                            {
                                stream.OnFrameAcked(streamFrame);
                            }
                            else
                            {
                                LogVerbose("Discard Ack Frames: " + streamFrame.ToString());
                            }
                        }
                        else if (frame is AckFrame2)
                        {
                            receiveManager.OnAckFrameAcknowledged(packet.GetEncryptionLevel(), (AckFrame2)frame);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lost Initial and Handshake packets are re-queued whole, with a new number from their
        /// space's counter. Short-header packets are split: stream frames go back to their stream,
        /// which is queued again, and every other frame, ACKs and padding included, returns to
        /// pendingFrames.
        /// </summary>
        public void HandleLostPackets(ObjectList2 sentPackets)
        {
            congestionController.OnPacketsLost(sentPackets);
            for (int index = 0; index < sentPackets.Count; index++)
            {
                SentPacket2 sentPacket = (SentPacket2)sentPackets[index];

                Packet packet = sentPacket.GetPacket();
                long oldNumber = packet.GetPacketNumber();

                if (packet is InitialPacket2)
                {
                    packet.SetPacketNumber(sendManager.BytesInFlight++);
                    pendingPackets.Add(packet);
                    LogVerbose("Retransmit packet: OldPkNum(" + oldNumber.ToString() + "), NewPkNum(" + packet.GetPacketNumber().ToString() + ")");
                }
                else if (packet is HandshakePacket2)
                {
                    packet.SetPacketNumber(sendManager.PendingBytes++);
                    pendingPackets.Add(packet);
                    LogVerbose("Retransmit packet: OldPkNum(" + oldNumber.ToString() + "), NewPkNum(" + packet.GetPacketNumber().ToString() + ")");
                }
                else if (packet is ShortHeaderPacket2)
                {
                    ObjectList2 frames = packet.GetFrames();
                    for (int frameIndex = 0; frameIndex < frames.Count; frameIndex++)
                    {
                        Frame frame = (Frame)frames[frameIndex];
                        if (frame is StreamFrame2)
                        {
                            StreamFrame2 streamFrame = (StreamFrame2)frame;
                            QuicStream2 stream = streamManager.GetStream(streamFrame.StreamId);
                            if (stream != null)
                            {
                                stream.OnFrameLost(streamFrame);
                                EnqueueStream(stream);
                            }
                        }
                        else
                        {
                            pendingFrames.Add(frame);
                        }
                    }
                }
                else
                {
                    ReportError(-1, "Unhandled loss packet for: " + packet.GetFlags().ToString());
                }
            }
        }

        /// <summary>
        /// Runs under syncObject and sets which space the next sender round probes. A non-probe
        /// request for the Application space is reported and ignored.
        /// </summary>
        public void SetPtoLevel(int level, bool probe)
        {
            lock (syncObject)
            {
                if (!probe && level == ApplicationSpace)
                {
                    ReportError(-1, "Error: Required to sending APP ack eliciting packet when it's not PTO timeout");
                    return;
                }

                switch (level)
                {
                    case InitialSpace:
                        ptoProbeRequest = 1;
                        break;
                    case HandshakeSpace:
                        ptoProbeRequest = 2;
                        break;
                    case ApplicationSpace:
                        ptoProbeRequest = 3;
                        break;
                }
            }
        }

        public void OnTimerTick()
        {
        }

        /// <summary>
        /// Drops this level's send records from sendManager and the congestion accounting, and
        /// removes queued packets of that level. The discarded flag then makes HandlePacketAsync
        /// drop later packets of that kind.
        /// </summary>
        public void DiscardKeys(int level)
        {
            ObjectList2 discarded = sendManager.DiscardSpace(level);
            congestionController.OnPacketsDiscarded(discarded);

            for (int index = pendingPackets.Count - 1; index >= 0; index--)
            {
                Packet packet = (Packet)pendingPackets[index];
                if (packet.GetEncryptionLevel() == level)
                {
                    pendingPackets.RemoveAt(index);
                }
            }

            if (level == InitialSpace)
            {
                initialKeysDiscarded = true;
                LogVerbose("Discard Initial Key");
            }
            else if (level == HandshakeSpace)
            {
                handshakeKeysDiscarded = true;
                LogVerbose("Discard Handshake Key");
            }
        }

        public bool SupportsConnectionMigration()
        {
            return false;
        }

        /// <summary>
        /// Queues a window update: MAX_DATA for the connection when forStream is false, and
        /// MAX_STREAM_DATA otherwise. The stream must exist, and the only caller here checks that
        /// first.
        /// </summary>
        public void SendBlockedFrame(bool forStream, long streamId)
        {
            if (!forStream)
            {
                QueueFrame(new MaxDataFrame2(connectionFlow.GetReceiveWindowUpdate()));
            }
            else
            {
                QuicStream2 stream = streamManager.GetStream(streamId);
                QueueFrame(new MaxStreamDataFrame2(streamId, stream.GetFlowController().GetReceiveWindowUpdate()));
            }
        }

        /// <summary>
        /// Runs on every Handshake CRYPTO delivery. It sets the connection send window from
        /// InitialMaxData and the stream limits in both directions. The idle timeout becomes the
        /// smaller of the two values, so 30000 and 60000 give 30000.
        /// </summary>
        public void ApplyPeerTransportParams()
        {
            peerTransportParams = tlsSession.GetPeerTransportParams();
            LogVerbose("Transport Parameter (Peer): " + peerTransportParams.ToString());

            connectionFlow.UpdateSendWindow(peerTransportParams.InitialMaxData);
            if (peerTransportParams.MaxIdleTimeout != 0 || localTransportParams.MaxIdleTimeout != 0)
            {
                idleTimeout = peerTransportParams.MaxIdleTimeout < localTransportParams.MaxIdleTimeout ? peerTransportParams.MaxIdleTimeout : localTransportParams.MaxIdleTimeout;
            }
            else
            {
                idleTimeout = 0L;
            }

            streamManager.SetBidiStreamLimit((long)localTransportParams.InitialMaxStreamsBidi);
            streamManager.SetUniStreamLimit(localTransportParams.InitialMaxStreamsUni);
            streamManager.SetPeerBidiStreamLimit((long)peerTransportParams.InitialMaxStreamsBidi);
            streamManager.SetPeerUniStreamLimit(peerTransportParams.InitialMaxStreamsUni);
        }

        /// <summary>
        /// Replays queued app packets now that their keys exist. Only the server role marks the
        /// handshake complete here, because a client waits for HANDSHAKE_DONE.
        /// </summary>
        public async Task FinishHandshakeAsync()
        {
            await DecryptQueuedPacketsAsync(ApplicationSpace);
            if (!IsClientRole()) MarkHandshakeComplete();
        }

        /// <summary>
        /// Clears both CRYPTO reassemblers and discards Handshake keys, and from then on the sender
        /// loop serves the Application space.
        /// </summary>
        public void MarkHandshakeComplete()
        {
            handshakeDone = true;
            initialCrypto.Reset();
            handshakeCrypto.Reset();
            DiscardKeys(HandshakeSpace);
        }

        public void QueueFrame(Frame frame)
        {
            pendingFrames.Add(frame);
        }

        /// <summary>
        /// Replays each queued datagram through ProcessPacketAsync and reports every failure
        /// without stopping the rest. The list is cleared afterwards. Initial-level requests do
        /// nothing.
        /// </summary>
        public async Task DecryptQueuedPacketsAsync(int level)
        {
            if (level == InitialSpace)
            {
                return;
            }

            if (level == HandshakeSpace)
            {
                LogDebug("Handshake key is available");
                if (queuedHandshakePackets.Count > 0)
                {
                    LogDebug("Pending Handshake packets count: " + queuedHandshakePackets.Count.ToString() + ", try to decrypt them");
                    for (int index = 0; index < queuedHandshakePackets.Count; index++)
                    {
                        try
                        {
                            await ProcessPacketAsync((byte[])queuedHandshakePackets[index], RemoteAddressText(), RemotePort());
                            ThrowPendingErrors();
                        }
                        catch (Exception ex)
                        {
                            ReportError(CodecException.GetErrorCode(ex), "Failed to parse the queued handshake packet: " + CodecException.FormatMessage(ex));
                        }
                    }
                    queuedHandshakePackets.Clear();
                }
            }
            else if (level == ApplicationSpace)
            {
                LogDebug("App key is available");
                if (queuedAppPackets.Count > 0)
                {
                    LogDebug("Pending App packets count: " + queuedAppPackets.Count.ToString() + ", try to decrypt them");
                    for (int index = 0; index < queuedAppPackets.Count; index++)
                    {
                        try
                        {
                            await ProcessPacketAsync((byte[])queuedAppPackets[index], RemoteAddressText(), RemotePort());
                            ThrowPendingErrors();
                        }
                        catch (Exception ex)
                        {
                            ReportError(CodecException.GetErrorCode(ex), "Failed to parse the queued App packet: " + CodecException.FormatMessage(ex));
                        }
                    }
                    queuedAppPackets.Clear();
                }
            }
        }

        /// <summary>
        /// Adds the stream at most once, using its id as the key in pendingStreamIds.
        /// </summary>
        private void EnqueueStream(QuicStream2 stream)
        {
            if (NetHelpers.SyncGet(pendingStreamIds, stream.GetStreamId()) == null)
            {
                NetHelpers.SyncSet(pendingStreamIds, stream.GetStreamId(), stream.GetStreamId());
                pendingStreams.Add(stream);
            }
        }

        /// <summary>
        /// Creates the TLS session the first time and resets it on later calls. Every other
        /// manager, queue, counter and key flag is rebuilt. Settings, state and any running sender
        /// are left as they are.
        /// </summary>
        private void ResetState()
        {
            if (tlsSession == null)
            {
                tlsSession = new QuicTlsSession(this);
            }
            else
            {
                tlsSession.ResetSession();
            }
            peerTransportParams = null;
            connectionIds = new CryptoStreamBuffer();
            streamManager = new StreamManager(this);
            sendManager = new SendManager(this);
            receiveManager = new ReceiveManager(this);
            rttStats = new RttStats();
            congestionController = new CongestionController2(this);
            connectionFlow = new ConnectionFlow(this, initialConnectionWindow, maxConnectionWindow);

            ptoProbeRequest = 0;

            handshakeDone = false;
            handshakeAckReceived = false;
            pendingStreamIds = new Hashtable();
            pendingStreams = new ObjectList2();
            pendingFrames = new ObjectList2();
            pendingPackets = new ObjectList2();
            initialKeysDiscarded = false;
            handshakeKeysDiscarded = false;
            idleTimeout = -1L;
            lastReceiveTime = -1L;
            lastActivityTime = -1L;

            token = CryptoProviderBase.emptyBytes;

            initialCrypto.Reset();
            handshakeCrypto.Reset();
            queuedHandshakePackets.Clear();
            queuedAppPackets.Clear();
        }

        /// <summary>
        /// These virtual methods have empty bodies, so a derived class receives close, status,
        /// error, log, stream and TLS events by overriding them.
        /// </summary>
        public virtual async Task SendCloseAsync(int code, string message)
        {
        }

        public virtual void OnStatusChanged(string status, int code, string description)
        {
        }

        public virtual async Task OnErrorAsync(int code, string message)
        {
        }

        public override void FireError(int code, string message)
        {
        }

        /// <summary>
        /// Lets SendPacketAsync resume socket writes that were paused after code 135.
        /// </summary>
        public override void EnableSending()
        {
            sendAllowed = true;
        }

        public virtual void OnLog(int level, string message, string logType)
        {
        }

        public virtual void OnStreamCreated(long streamId)
        {
        }

        public virtual void OnStreamFrameReceived(long streamId)
        {
        }

        public virtual async Task OnStreamDataAsync(long streamId, byte[] data, int offset, int length)
        {
        }

        public virtual void OnStreamClosed(long streamId)
        {
        }

        public virtual void OnStatusMessage(string message)
        {
        }

        public virtual void OnHandshakeCallback(byte[] certificate, string subject, string issuer, string status, bool[] accept)
        {
        }

        public virtual void OnAuthenticationCallback(string name, byte[] certificate, string subject, string issuer, string status, bool[] accept)
        {
        }

        public virtual void OnConfigChanged(string name, string value)
        {
        }

        public virtual void OnConnectionDiagnostics(string version, string cipher, string keyExchange, int[] sizes, string[] names, string[] values, string[] extensions)
        {
        }
    }
}
