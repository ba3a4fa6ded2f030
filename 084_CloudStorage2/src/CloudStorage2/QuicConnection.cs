/*
 * Runs a QUIC connection over a datagram channel: Connect drives the TLS handshake through
 * Initial, Handshake and short-header packets, and the stream methods then write application data.
 * Public entry points store their arguments in fields and call RunAction, which runs under
 * senderLock. A background sender thread, under the same lock, queues ACK and blocked frames,
 * checks the loss timer and sends from whichever packet space has work. Incoming datagrams pass
 * through OnDataReceived to ProcessPacket, which dispatches each frame by type to streams, flow
 * control, the loss detector or the TLS handshake. The loss detector calls back into
 * OnPacketsAcked, OnPacketsLost and RequestProbe to release, requeue or probe; packet spaces are
 * numbered 0 Initial, 1 Handshake and 2 application throughout.
 */
using System;
using System.Collections;
using System.Net.Sockets;
using System.Threading;

namespace CloudStorage2 {
internal partial class QuicConnection : ForwardingChannel {
/// <summary>
/// When set, encoded packets go to this sink instead of SendData, and GetCharsetName returns false,
/// which switches off received-datagram processing, HANDSHAKE_DONE handling and the discarding of
/// Initial keys after the Handshake flight.
/// </summary>
private PacketSender packetSink;
private int quicVersion;
private TlsHandshake handshake;
private TransportParameters localParameters;
private TransportParameters peerParameters;
private CryptoStream cryptoStream;
private SequenceCache streams;
private LossDetector packetSpaces;
private AckManager frameScheduler;
private RttEstimator rttEstimator;
private CongestionController flowControl;
private ConnectionFlowControl connectionFlow;
/// <summary>
/// Connection phase as this class sets it: 0 idle or sender stopping, 1 first Initial queued, 2
/// Initial resent after a Retry, 3 a Handshake packet received, 4 connected, 5 local close sent, 7
/// closed. The sender thread keeps looping while it is non-zero.
/// </summary>
private int state;
private Thread senderThread;
private readonly object senderLock = new object();
/// <summary>
/// Probe request written by RequestProbe: 1, 2 or 3 forces a send in space 0, 1 or 2 on the next
/// sender pass, which then resets it to 0.
/// </summary>
private int senderAction;
/// <summary>
/// Cleared when SendData fails with code 135 and set again by OnWritable; TransmitPacket waits
/// while it is false, and GetSendableBytes reports 0.
/// </summary>
private bool sendEnabled;
private bool handshakeConfirmed;
private bool ackedFirstPacket;
/// <summary>
/// Stream ids currently in sendableStreams; ScheduleStream checks it so each stream is queued at
/// most once.
/// </summary>
private Hashtable pendingStreams;
/// <summary>
/// Streams with data or closing frames to send, served from the front by BuildApplicationPacket.
/// </summary>
private ObjectList sendableStreams;
/// <summary>
/// Application-space frames (ACKs, MAX_DATA, blocked notices, requeued lost frames) waiting for
/// BuildApplicationPacket or SendPendingAck.
/// </summary>
private ObjectList pendingFrames;
/// <summary>
/// Fully built Initial and Handshake packets waiting for SendLongHeaderPacket, which sends the
/// first one of the requested space.
/// </summary>
private ObjectList pendingPackets;
private bool initialKeysDropped;
private bool handshakeKeysDropped;
/// <summary>
/// Effective idle timeout in milliseconds: -1 until the peer parameters arrive, 0 when idle checks
/// are off.
/// </summary>
private long idleTimeoutMs;
/// <summary>
/// Set to the receive time by ProcessPacket and cleared by TransmitPacket after the next
/// ack-eliciting send, so only that first send after a receive also refreshes lastActivity.
/// </summary>
private long activityMarker;
private long lastActivity;
/// <summary>
/// Holds the Retry token once a Retry is accepted; every Initial built afterwards carries it as its
/// token.
/// </summary>
private byte[] destinationId;
private long receiveWindowInitial;
private long receiveWindowMax;
private long streamWindowDefault;
private long connectionWindowDefault;
private bool keepAlive;
private bool logCongestionControl;
private bool logFlowControl;
private bool logRtt;
private bool logLossDetection;
private bool logReceivedPackets;
private bool useBidirectionalStream;
private int connectionTimeout;
private int maxCloseDelay;
/// <summary>
/// One 1500-byte encode buffer reused by every TransmitPacket call, so a packet must be fully
/// handed off before the next one is encoded.
/// </summary>
private VarIntBuffer packetBuffer;
/// <summary>
/// Reassembles CRYPTO frames from Initial packets by offset; Settings below does the same for
/// Handshake packets.
/// </summary>
private SegmentedBuffer cryptoInitial;
private SegmentedBuffer Settings;
/// <summary>
/// Whole datagrams that arrived before the matching keys existed; OnKeysAvailable replays and then
/// clears them.
/// </summary>
private ObjectList queuedHandshakePackets;
private ObjectList queuedAppPackets;
/// <summary>
/// Hand-off fields: the public stream calls store their arguments here and RunAction reads them
/// under senderLock.
/// </summary>
private long streamId;
private byte[] sendBuffer;
private int sendOffset;
private int sendLength;
private bool sendFin;
private bool blockingWrite;
private long errorCode;
/// <summary>
/// Most values set here are replaced again by InitializeState, called last, which builds the
/// handshake, stream table, loss detector, ACK manager, RTT estimator and both flow controllers.
/// </summary>
public QuicConnection(object owner, object context, PacketSender sink) : base(owner, context) {
	packetSink = null;
	quicVersion = 1;
	handshake = null;
	localParameters = new TransportParameters();
	peerParameters = null;
	this.cryptoStream = new CryptoStream();
	streams = null;
	packetSpaces = null;
	frameScheduler = null;
	this.rttEstimator = new RttEstimator();
	flowControl = null;
	connectionFlow = null;
	state = 0;
	this.senderThread = null;
	senderAction = 0;
	sendEnabled = true;
	handshakeConfirmed = false;
	ackedFirstPacket = false;
	pendingStreams = new Hashtable();
	sendableStreams = new ObjectList();
	pendingFrames = new ObjectList();
	pendingPackets = new ObjectList();
	initialKeysDropped = false;
	handshakeKeysDropped = false;
	idleTimeoutMs = -1;
	activityMarker = -1;
	lastActivity = -1;
	destinationId = CryptoBase.EmptyBytes;
	receiveWindowInitial = 524288;
	receiveWindowMax = 15728640;
	streamWindowDefault = 524288;
	connectionWindowDefault = 6291456;
	keepAlive = false;
	logCongestionControl = true;
	logFlowControl = true;
	logRtt = true;
	logLossDetection = true;
	logReceivedPackets = true;
	useBidirectionalStream = true;
	connectionTimeout = 0;
	maxCloseDelay = 3;
	packetBuffer = new VarIntBuffer(new byte[1500]);
	cryptoInitial = new SegmentedBuffer();
	Settings = new SegmentedBuffer();
	queuedHandshakePackets = new ObjectList();
	queuedAppPackets = new ObjectList();
	streamId = 0;
	sendBuffer = null;
	sendOffset = 0;
	sendLength = 0;
	sendFin = false;
	blockingWrite = false;
	errorCode = 0;
	packetSink = sink;
	InitializeState();
}
public ObjectList IsUseMasterThread() {
	return streams.GetAllEntries();
}
/// <summary>
/// True only in state 4, which ProcessPacket sets on HANDSHAKE_DONE; Connect, stream writes and
/// disconnect all test it.
/// </summary>
public bool IsSynchronizeEvents() {
	return state == 4;
}
public void ParseLong(string serverName) {
	handshake.SetServerName(serverName);
}
public int GetCodePageMode() {
	return localParameters.AckDelayExponent;
}
public long GetThreadCulture() {
	return streamWindowDefault;
}
public long GetError() {
	return connectionWindowDefault;
}
/// <summary>
/// Restores three settings to their defaults and rebuilds per-connection state; settings such as
/// IdleTimeout, KeepAlive and the log flags keep their current values.
/// </summary>
public override void Reset() {
	connectionTimeout = 0;
	useBidirectionalStream = true;
	maxCloseDelay = 3;
	InitializeState();
}
/// <summary>
/// Does nothing unless connected; action 1 sends an application CONNECTION_CLOSE and waits out the
/// close delay.
/// </summary>
public void IsAbsoluteTimeout() {
	if (!IsSynchronizeEvents()) return;
	this.RunAction(1);
}
/// <summary>
/// Opens a stream whose direction follows UseBidirectionalStream; a null result from the stream
/// table becomes error 202.
/// </summary>
public long GetSyncRoot() {
	QuicStream stream = streams.CreateFromFlags(useBidirectionalStream, GetCharsetName());
	if (stream == null) throw new CryptoException(202, "The number of streams created exceeded the maximum allowed value");
	return stream.GetStreamId();
}
/// <summary>
/// Same as above but passes false for the direction flag, so the stream is always created
/// unidirectional.
/// </summary>
public long GetTimeoutSeconds() {
	QuicStream stream = streams.CreateFromFlags(false, GetCharsetName());
	if (stream == null) throw new CryptoException(202, "The number of streams created exceeded the maximum allowed value");
	return stream.GetStreamId();
}
/// <summary>
/// Null or zero-length data returns silently without a send; offset and length are passed on
/// unchecked.
/// </summary>
public void SendStream(long id, byte[] data, int offset, int length) {
	if (data == null || data.Length == 0) return;
	SendStreamData(id, data, offset, length, false);
}
/// <summary>
/// The arguments travel through fields to RunAction(2), which picks a direct or blocking write.
/// </summary>
public void SendStreamData(long id, byte[] data, int offset, int length, bool fin) {
	streamId = id;
	sendBuffer = data;
	sendOffset = offset;
	sendLength = length;
	sendFin = fin;
	this.RunAction(2);
}
/// <summary>
/// blockingWrite forces RunAction(2) onto WriteDirect; the finally restores the flag even when the
/// write throws.
/// </summary>
public void QueueStreamData(long id, byte[] data, int offset, int length, bool fin) {
	blockingWrite = true;
	try {
		SendStreamData(id, data, offset, length, fin);
	} finally {
		blockingWrite = false;
	}
}
/// <summary>
/// RunAction(4) resets the stream if it has sent data and removes it from the stream table.
/// </summary>
public void CloseStream(long id, long code) {
	streamId = id;
	errorCode = code;
	this.RunAction(4);
}
/// <summary>
/// Returns at once when already connected; otherwise stores the peer address and runs the connect
/// action, which blocks until connected or timed out.
/// </summary>
public void Connect(string host, int port) {
	if (IsSynchronizeEvents()) return;
	this.SetRemoteHostName(host);
	this.SetRemotePort(port);
	this.RunAction(0);
}
/// <summary>
/// After the base sleep, checks idle expiry. Example: idleTimeoutMs 30000 and lastActivity 1000
/// throw 1005 once the clock passes 31000; lastActivity is zeroed first so the error is raised a
/// single time.
/// </summary>
internal override void SleepFor(int milliseconds) {
	base.SleepFor(milliseconds);
	if (idleTimeoutMs > 0 && lastActivity > 0) {
		if (idleTimeoutMs + lastActivity < ArrayHelper.NowMillis()) {
			lastActivity = 0;
			throw new CryptoException(1005, "Idle timeout");
		}
	}
}
/// <summary>
/// Each named setting returns its current value as a string on a query and is assigned otherwise;
/// an assignment returns an empty string.
/// </summary>
protected internal override string ApplyConfigProperty(ConfigEntry entry) {
	if (entry.HasName("ConnectionTimeout")) {
		if (entry.IsQuery()) return connectionTimeout.ToString();
		connectionTimeout = entry.AsInt();
	} else if (entry.HasName("IdleTimeout")) {
		if (entry.IsQuery()) return localParameters.MaxIdleTimeout.ToString();
		localParameters.MaxIdleTimeout = entry.AsInt();
	} else if (entry.HasName("KeepAlive")) {
		if (entry.IsQuery()) return keepAlive ? "True" : "False";
		keepAlive = entry.AsBool();
	} else if (entry.HasName("LogCongestionControl")) {
		if (entry.IsQuery()) return logCongestionControl ? "True" : "False";
		logCongestionControl = entry.AsBool();
	} else if (entry.HasName("LogFlowControl")) {
		if (entry.IsQuery()) return logFlowControl ? "True" : "False";
		logFlowControl = entry.AsBool();
	} else if (entry.HasName("LogRTT")) {
		if (entry.IsQuery()) return logRtt ? "True" : "False";
		logRtt = entry.AsBool();
	} else if (entry.HasName("LogLossDetection")) {
		if (entry.IsQuery()) return logLossDetection ? "True" : "False";
		logLossDetection = entry.AsBool();
	} else if (entry.HasName("LogReceivedPackets")) {
		if (entry.IsQuery()) return logReceivedPackets ? "True" : "False";
		logReceivedPackets = entry.AsBool();
	} else if (entry.HasName("UseBidirectionalStream")) {
		if (entry.IsQuery()) return useBidirectionalStream ? "True" : "False";
		useBidirectionalStream = entry.AsBool();
	} else if (entry.HasName("MaxCloseDelay")) {
		if (entry.IsQuery()) return maxCloseDelay.ToString();
		maxCloseDelay = entry.AsInt();
	} else {
		// Queries for the six SSLNegotiated names or SSLNegotiatedKeyExchangeSize are answered
		// from the handshake's TLS extension table; an empty string comes back when there is no
		// handshake, no table or no entry.
		if (entry.IsQuery() && ( !(!entry.HasName("SSLNegotiatedVersion") && !entry.HasName("SSLNegotiatedCipher") && !entry.HasName("SSLNegotiatedCipherEncAlg") && !entry.HasName("SSLNegotiatedCipherSuite") && !entry.HasName("SSLNegotiatedKeySize") && !entry.HasName("SSLNegotiatedKeyExchange")) || entry.HasName("SSLNegotiatedKeyExchangeSize") )) {
			Hashtable extensions = null;
			if (handshake != null) extensions = handshake.GetTlsExtensions();
			if (extensions == null) return "";
			// SSLNegotiatedCipherEncAlg is served from the SSLNegotiatedCipher entry rather than
			// its own key.
			if (entry.HasName("SSLNegotiatedCipherEncAlg") && extensions.ContainsKey("SSLNegotiatedCipher")) return (string)((IDictionary)extensions)["SSLNegotiatedCipher"];
			if (!extensions.ContainsKey(entry.WithoutTarget())) return "";
			return (string)((IDictionary)extensions)[entry.WithoutTarget()];
		}
		return base.ApplyConfigProperty(entry);
	}
	return "";
}
/// <summary>
/// True when no packet sink is set; ProcessPacket's messages treat the false case as the side that
/// receives frames sent by the client.
/// </summary>
protected internal bool GetCharsetName() {
	return packetSink == null;
}
/// <summary>
/// Parses every packet coalesced in one datagram in turn; nothing is processed when a packet sink
/// is set. Any exception escaping the loop is stored through SetError instead of propagating.
/// </summary>
public override void OnDataReceived(byte[] data, string host, int port) {
	try {
		VarIntBuffer buffer = new VarIntBuffer(data);
		this.SetRemoteHostName(host);
		this.SetRemotePort(port);
		if (GetCharsetName()) {
			while (buffer.Remaining() > 0) {
				QuicPacket packet;
				// Before confirmation, a packet whose keys are not yet derived is kept for replay
				// by OnKeysAvailable, and the rest of the datagram is left unparsed.
				if (!handshakeConfirmed) {
					int headerType = QuicPacket.PeekHeaderType(buffer);
					if (headerType == 224 && !handshake.HasHandshakeSecrets()) {
						// The whole datagram is cloned, because the caller may reuse its array.
						queuedHandshakePackets.Add((object)ByteArrayHelper.CloneBytes(data));
						LogDebug("Queueing handshake packet (" + data.Length.ToString() + "bytes) for later decryption");
						break;
					}
					if (headerType == 64 && !handshake.HasApplicationSecrets()) {
						queuedAppPackets.Add((object)ByteArrayHelper.CloneBytes(data));
						LogDebug("Queueing app packet (" + data.Length.ToString() + "bytes) for later decryption");
						break;
					}
				}
				packet = null;
				try {
					// A parse failure is reported and drops the remainder of the datagram; earlier
					// packets from it stay processed.
					packet = QuicPacket.ParsePacket(buffer, handshake);
				} catch (Exception ex) {
					LogError(CryptoException.CodeOf(ex), "Failed to parse the received packet: " + CryptoException.ExceptionMessage(ex));
					break;
				}
				ProcessPacket(packet);
			}
		}
	} catch (Exception ex) {
		SetError(ex);
	}
}
/// <summary>
/// Runs one public action while holding senderLock, so it does not interleave with a sender pass: 0
/// connect, 1 disconnect, 2 write stream data, 4 close stream.
/// </summary>
private void RunAction(int action) {
	lock (this.senderLock) {
	this.ResetSession();
	switch (action) {
		case 0 :
			{
				if (IsSynchronizeEvents()) return;
				LogInfo("Start to connect to the remote server");
				InitializeState();
				// Deadline choice: ConnectionTimeout 5 gives now+5000 ms; otherwise a positive
				// session timeout of, say, 10 s gives now+10000 ms; otherwise 60000 ms.
				long deadline = ArrayHelper.NowMillis() + 60000;
				if (connectionTimeout > 0) deadline = ArrayHelper.NowMillis() + connectionTimeout * 1000;
				else if (((ExpectSession)this).GetTimeoutSeconds() > 0) deadline = ArrayHelper.NowMillis() + ((ExpectSession)this).GetTimeoutSeconds() * 1000;
				state = 1;
				// The channel is activated and the sender thread started only when the UdpSocket
				// GetSyncRoot check returns false.
				if ( !((UdpSocket)this).GetSyncRoot()) {
					SetActive(true);
					StartSenderThread();
				}
				// In state 1 this builds the first Initial packet and queues it for the sender
				// thread.
				this.SendCryptoData((byte[])null);
				while ( !IsSynchronizeEvents() && ArrayHelper.NowMillis() < deadline) this.WaitRemaining();
				if (!IsSynchronizeEvents()) throw new CryptoException(201, "Connection timeout");
				LogInfo("Connected to the remote server successfully");
				break;
			}
		case 2 :
			{
				if (!IsSynchronizeEvents()) throw new CryptoException(1006, "Action impossible while not connected.");
				QuicStream stream = streams.GetEntry(streamId);
				if (stream == null) throw new CryptoException(202, "invalid stream id");
				// Blocking writes only happen when a session timeout is set and the caller did not
				// force a direct write.
				if (blockingWrite || !(((ExpectSession)this).GetTimeoutSeconds() > 0)) {
					WriteDirect(stream, sendBuffer, sendOffset, sendLength, sendFin);
				} else {
					WriteBlocking(stream, sendBuffer, sendOffset, sendLength, sendFin);
				}
				break;
			}
		case 4 :
			{
				LogInfo("Close stream: " + streamId.ToString() + ", Error: " + errorCode.ToString());
				QuicStream stream = streams.GetEntry(streamId);
				if (stream == null) throw new CryptoException(202, "invalid stream id");
				// A stream that has sent data is reset with the error code and scheduled, and the
				// call waits until the sender removes it from the table after sending its closing
				// frames.
				if (stream.HasWrittenData()) {
					stream.Reset(errorCode);
					ScheduleStream(stream);
					while (streams.GetEntry(stream.GetStreamId()) != null) this.WaitRemaining();
				}
				streams.RemoveEntry(stream.GetStreamId());
				break;
			}
		case 1 :
			{
				LogInfo("Start to disconnect from the remote server");
				// Frame type 29 is the close type the switch in ProcessPacket also handles, here
				// with error code 0 and no reason.
				ConnectionCloseFrame closeFrame = new ConnectionCloseFrame(29, 0, "", 0);
				CloseConnection(true, closeFrame);
				LogInfo("Disconnect from the remote server successfully");
				break;
			}
	}
}
}
/// <summary>
/// Writes in pieces until length bytes are accepted or the stream closes, then waits until no data
/// is in flight. On code 135 it waits until the stream can send again and retries the rest; other
/// errors propagate.
/// </summary>
private void WriteBlocking(QuicStream stream, byte[] data, int offset, int length, bool fin) {
	int written = 0;
	while (true) {
		if (written < length && !stream.IsClosed()) {
			try {
				ScheduleStream(stream);
				stream.Write(data, offset + written, length - written, fin);
			} catch (CryptoException ex) {
				if (!(ex.Code() == 135)) {
					throw ex;
				}
				while (!stream.CanSend()) this.WaitRemaining();
			}
			// The stream's last write count is added on both the success and the 135 path, so a
			// partly accepted write is not repeated.
			written += stream.GetLastWriteCount();
		} else if (stream.HasInFlightData()) {
			this.WaitRemaining();
		} else {
			return;
		}
	}
}
/// <summary>
/// Schedules the stream first so the sender picks up whatever Write buffers, without waiting for
/// delivery.
/// </summary>
private void WriteDirect(QuicStream stream, byte[] data, int offset, int length, bool fin) {
	ScheduleStream(stream);
	stream.Write(data, offset, length, fin);
}
private void Abort(string message) {
}
/// <summary>
/// Stops the sender thread first so this method has the send path to itself. A local close sends
/// the frame, enters state 5 and waits; a peer close raises its error code. Cleanup in the finally
/// runs on every path.
/// </summary>
private void CloseConnection(bool local, ConnectionCloseFrame closeFrame) {
	try {
		this.StopSenderThread();
		if (local) {
			TransmitPacket(CreateShortPacket(closeFrame));
			state = 5;
		} else {
			// A peer close arriving before the connection is up returns quietly; the finally still
			// clears streams and reports the disconnect.
			if (!IsSynchronizeEvents()) {
				return;
			}
			throw new CryptoException((int)closeFrame.ErrorCode, closeFrame.GetFrameType());
		}
		// Example: a 400 ms PTO gives 1200 ms; with MaxCloseDelay 3 the wait is capped at 3000 ms,
		// and a negative MaxCloseDelay removes the cap.
		long delay = ((long)3) * this.rttEstimator.GetPtoDuration(GetPeerParameters() == null ? 0 : GetPeerParameters().MaxAckDelay);
		if (maxCloseDelay >= 0 && delay > maxCloseDelay * 1000) delay = maxCloseDelay * 1000;
		long deadline = delay + ArrayHelper.NowMillis();
		while (ArrayHelper.NowMillis() < deadline) this.WaitRemaining();
	} finally {
		// Each cleanup step swallows its own failure so state 7 and OnDisconnected are always
		// reached.
		try {
			streams.ClearAll();
		} catch (Exception ) {
		}
		try {
			base.SetActive(false);
		} catch (Exception ) {
		}
		state = 7;
		OnDisconnected((int)closeFrame.ErrorCode, ByteArrayHelper.Utf8Text(closeFrame.Reason));
	}
}
/// <summary>
/// Handles packet-type checks first, then each frame in order, then records the packet for
/// acknowledgement and refreshes the idle clock.
/// </summary>
private void ProcessPacket(QuicPacket packet) {
	if ( !(this.GetLogLevel() < 2)) {
		LogVerbose("<==" + packet.ToString());
	}
	ObjectList frames;
	if (packet is InitialPacket) {
		// Frameless Initials and Initials arriving after the Initial keys were discarded are
		// dropped before any frame is touched.
		if (packet.FrameCount() == 0) {
			LogVerbose("Receive Initial packet without any frames, drop it");
			return;
		}
		if (initialKeysDropped) {
			LogVerbose("Receive Initial packet after the InitialKey has been discarded, drop it");
			return;
		}
		InitialPacket initial = (InitialPacket)packet;
		// The packet number is recorded on the crypto stream before frames are handled.
		this.cryptoStream.UpdateReceived(initial.GetPacketNumber());
	} else if (packet is RetryPacket) {
		// An accepted Retry restarts loss detection with a new LossDetector after the checks
		// below. The Initial packets sent before the Retry are no longer tracked.
		RetryPacket retry = (RetryPacket)packet;
		this.cryptoStream.UpdateReceived(retry.GetPacketNumber());
		// Only state 1 accepts a Retry; acceptance moves to state 2, so any later Retry is
		// rejected here.
		if (!(state == 1)) {
			LogError(1002, "Ignore duplicated RETRY packet.");
			return;
		}
		byte[] integrityHeader = retry.GetIntegrityHeader();
		byte[] integrityTag = retry.GetIntegrityTag();
		byte[] previousData = this.cryptoStream.GetPreviousData();
		// The expected integrity tag is computed by the handshake from the crypto stream's
		// previous data and the Retry header; a mismatch abandons the Retry.
		byte[] expectedTag = handshake.ComputeVerifyData(previousData, integrityHeader);
		if (!BitWriter.SameBytes(integrityTag, expectedTag)) {
			Abort("Failed to verify RETRY INTEGRITY TAG. Abort the connection.");
			return;
		}
		packetSpaces = new LossDetector(this);
		destinationId = retry.GetRetryToken();
		state = 2;
		// Resends the handshake start in a fresh Initial that now carries the Retry token.
		this.SendCryptoData((byte[])null);
		return;
	} else if (packet is HandshakePacket) {
		if (handshakeKeysDropped) {
			LogVerbose("Receive Handshake packet after the HandshakeKey has been discarded, drop it");
			return;
		}
		// The first accepted Handshake packet moves the connection to state 3, which makes
		// SendCryptoData build Handshake packets.
		state = 3;
	} else if (packet is VersionNegotiationPacket) {
		LogError(0, "Version negotiate is not supported, drop the connect");
		throw new CryptoException(1999, "Unsupported QUIC version");
	}
	frames = packet.GetFrames();
	for (int i = 0; i < frames.Count; i++) {
		QuicFrame frame = (QuicFrame)frames[i];
		int frameType = frame.GetFrameType();
		switch (frameType) {
			// Types 0 and 1 carry no state to process; they still count toward the acknowledgement
			// recorded after the loop.
			case 0 :
				break;
			case 1 :
				break;
			case 2 :
				{
					// An ACK inside a packet of type 1 marks the address as validated for
					// IsAddressValidated.
					if (packet.GetPacketType() == 1) {
						ackedFirstPacket = true;
					}
					packetSpaces.OnAckReceived(packet.GetPacketType(), (AckFrame)frame, ArrayHelper.NowMillis());
					break;
				}
			case 3 :
				{
					LogError(1999, "Receive unsupported frame: ACK_ECN");
					break;
				}
			case 4 :
				{
					ResetStreamFrame2 resetFrame = (ResetStreamFrame2)frame;
					QuicStream stream = streams.GetEntry(resetFrame.StreamId);
					if (stream == null) {
						LogError(1001, "Received a RESET_STREAM for an unknow stream: " + resetFrame.StreamId.ToString());
					} else {
						stream.OnResetStream(resetFrame);
					}
					break;
				}
			// The stream's in-flight application packets are taken from the loss detector and
			// treated as acked, so congestion state releases them, and the stream leaves both send
			// queues.
			case 5 :
				{
					StopSendingFrame stopFrame = (StopSendingFrame)frame;
					ObjectList streamPackets = packetSpaces.TakeAppPacketsForStream(stopFrame.StreamId);
					QuicStream stream = streams.GetEntry(stopFrame.StreamId);
					if (stream == null) {
						LogError(1001, "Received a STOP_SENDING for an unknow stream: " + stopFrame.StreamId.ToString());
					} else {
						OnPacketsAcked(streamPackets);
						stream.OnStopSending(stopFrame);
						pendingStreams.Remove((object)(stream.GetStreamId()));
						for (int j = 0; j < sendableStreams.Count; j++) {
							QuicStream sendable = (QuicStream)sendableStreams[j];
							if (sendable.GetStreamId() == stream.GetStreamId()) {
								sendableStreams.RemoveAt(j);
								break;
							}
						}
					}
					break;
				}
			case 6 :
				{
					CryptoFrame cryptoFrame = (CryptoFrame)frame;
					// CRYPTO data is reassembled per space; WriteAt returns -1 for a duplicate, 1
					// for a gap, and otherwise the contiguous content is handed to the TLS
					// handshake.
					if (packet is InitialPacket || packet is HandshakePacket) {
						SegmentedBuffer buffer = packet is InitialPacket ? cryptoInitial : Settings;
						int result = buffer.WriteAt(cryptoFrame.Offset, cryptoFrame.Data);
						if (result == -1) {
							LogVerbose("Duplicated Crypto frame: " + cryptoFrame.ToString());
						} else if (result == 1) {
							LogVerbose("Out of order Crypto frame: " + cryptoFrame.ToString());
						} else {
							byte[] content = buffer.GetContent();
							handshake.ProcessHandshakeMessage(content);
							// The Initial callback fires only when the buffer's length equals the
							// delivered content, meaning the whole reassembled Initial data was
							// delivered.
							if (packet is InitialPacket && cryptoInitial.GetLength() == content.Length) OnKeysAvailable(1);
							// Crypto data in a Handshake packet triggers reading the peer's
							// transport parameters.
							if (packet is HandshakePacket) OnPeerParametersReceived();
						}
					}
					if (packet is ZeroRttPacket) FireError(1001, "Ignore CRYPTO frame in the 0RTT packet.");
					break;
				}
			case 7 :
				{
					if (GetCharsetName()) {
						LogVerbose("Receive NEW_TOKEN frame, ignore it");
					} else {
						FireError(1001, "Ignore NEW_TOKEN frame sent by the client.");
					}
					break;
				}
			case 8 :
			case 9 :
			case 10 :
			case 11 :
			case 12 :
			case 13 :
			case 14 :
			case 15 :
				{
					StreamFrame streamFrame = (StreamFrame)frame;
					QuicStream stream = streams.GetEntry(streamFrame.StreamId);
					// An unknown id is ignored if the table reports it retired; otherwise the
					// stream is created, and a failed creation drops the frame.
					if (stream == null) {
						if (streams.IsRetired(streamFrame.StreamId)) {
							LogVerbose("Recv STREAM frame for an old stream: " + streamFrame.StreamId.ToString() + ", ignore it");
							break;
						}
						LogVerbose("Open stream: " + streamFrame.StreamId.ToString());
						stream = streams.CreateEntry(streamFrame.StreamId);
						if (stream == null) {
							LogVerbose("Cannot create the stream for '" + streamFrame.StreamId + "'");
							break;
						}
					}
					// A frame without an offset, or at offset 0, raises OnStreamOpened.
					if (!streamFrame.HasOffset() || streamFrame.Offset == 0) {
						OnStreamOpened(streamFrame.StreamId);
					}
					if (streamFrame.Data.Length != 0) {
						// Data is delivered only when the stream returns a non-null array; the
						// flow controller is credited with the frame's full length either way.
						byte[] received = stream.ReceiveStreamFrame(streamFrame);
						if (received != null) {
							OnStreamData(streamFrame.StreamId, received, 0, received.Length);
						}
						stream.GetFlowController().OnBytesRead(streamFrame.Data.Length);
					}
					if (streamFrame.IsFinished()) {
						// Only a FIN on a stream of type 3 closes it and removes it from the table
						// here.
						if (stream.GetStreamType() == 3) {
							OnStreamClosed(streamFrame.StreamId);
							streams.RemoveEntry(streamFrame.StreamId);
						}
					}
					break;
				}
			case 16 :
				{
					MaxDataFrame maxDataFrame = (MaxDataFrame)frame;
					connectionFlow.UpdateSendWindow(maxDataFrame.MaxData);
					break;
				}
			case 17 :
				{
					MaxStreamDataFrame maxStreamDataFrame = (MaxStreamDataFrame)frame;
					QuicStream stream = streams.GetEntry(maxStreamDataFrame.StreamId);
					if (stream == null) {
						LogError(1001, "Received a MAX_STREAM_DATA for an unknow stream: " + maxStreamDataFrame.StreamId.ToString());
					} else {
						stream.GetFlowController().UpdateSendWindow(maxStreamDataFrame.MaxStreamData);
					}
					break;
				}
			// Types 18 and 19 raise the limits the peer parameters set as LimitC and LimitD; a
			// value that does not raise the limit is ignored.
			case 18 :
				{
					MaxStreamsFrame maxStreamsFrame = (MaxStreamsFrame)frame;
					if (maxStreamsFrame.MaxStreams > streams.GetLimitC()) {
						streams.SetLimitC(maxStreamsFrame.MaxStreams);
					} else {
						LogVerbose("Received a MAX_STREAMS frame that does not increase the stream limit, ignore it");
					}
					break;
				}
			case 19 :
				{
					MaxStreamsFrame maxStreamsFrame = (MaxStreamsFrame)frame;
					if (maxStreamsFrame.MaxStreams > streams.GetLimitD()) {
						streams.SetLimitD(maxStreamsFrame.MaxStreams);
					} else {
						LogVerbose("Received a MAX_STREAMS frame that does not increase the stream limit, ignore it");
					}
					break;
				}
			// Replies with a MAX_DATA only when the connection flow controller says the receive
			// window should grow.
			case 20 :
				{
					if (connectionFlow.ShouldUpdateReceiveWindow()) {
						QueueMaxDataFrame(false, -1);
					} else {
						LogVerbose("Received a DATA_BLOCKED frame, but the receive window is large enough, ignore it");
					}
					break;
				}
			case 21 :
				{
					StreamDataBlockedFrame blockedFrame = (StreamDataBlockedFrame)frame;
					QuicStream stream = streams.GetEntry(blockedFrame.StreamId);
					if (stream == null) {
						LogError(1001, "Received a STREAM_DATA_BLOCKED for an unknow stream: " + blockedFrame.StreamId.ToString());
					} else if (stream.GetFlowController().ShouldUpdateStreamWindow()) {
						QueueMaxDataFrame(true, blockedFrame.StreamId);
					} else {
						LogVerbose("Received a STREAM_DATA_BLOCKED frame for stream: " + blockedFrame.StreamId.ToString() + ", but the receive window is large enough, ignore it");
					}
					break;
				}
			case 22 :
			case 23 :
				{
					FireError(1999, "Received STREAMS_BLOCKED frame");
					break;
				}
			case 24 :
				{
					// New connection ids are stored on the crypto stream under their sequence
					// number.
					NewConnectionIdFrame newIdFrame = (NewConnectionIdFrame)frame;
					this.cryptoStream.InsertChunk(newIdFrame.ConnectionId, newIdFrame.SequenceNumber);
					break;
				}
			case 25 :
				{
					LogError(1999, "Receive unsupported frame: RETIRE_CONN_ID");
					break;
				}
			case 26 :
				{
					LogError(1999, "Receive unsupported frame: PATH_CHALLENGE");
					break;
				}
			case 27 :
				{
					LogError(1999, "Receive unsupported frame: PATH_RESPONSE");
					break;
				}
			// Both close types end the connection; for a peer close while connected,
			// CloseConnection throws out of this loop.
			case 29 :
			case 28 :
				{
					ConnectionCloseFrame closeFrame = (ConnectionCloseFrame)frame;
					CloseConnection(false, closeFrame);
					break;
				}
			// On the side where GetCharsetName is true, HANDSHAKE_DONE confirms the handshake,
			// sets state 4 and ends Connect's wait loop.
			case 30 :
				{
					if (GetCharsetName()) {
						ConfirmHandshake();
						state = 4;
						OnConnected(0, "OK");
					} else {
						FireError(1001, "Ignore HANDSHAKE_DONE frame sent by the client.");
					}
					break;
				}
		}
	}
	// The ACK manager records every processed packet so ACK frames for it can be built later.
	frameScheduler.OnPacketReceived(packet);
	// Receipt refreshes the idle clock and arms activityMarker for the next ack-eliciting send.
	if (idleTimeoutMs > 0) {
		lastActivity = ArrayHelper.NowMillis();
		activityMarker = lastActivity;
	}
}
/// <summary>
/// Reports through FireError and also writes an INFO log line.
/// </summary>
public void LogError(int code, string message) {
	FireError(code, message);
	LogInfo("ERROR: " + message);
}
/// <summary>
/// Log levels: 1 INFO, 2 VERB, 3 DEBUG; a message is emitted when GetLogLevel is at least its
/// level.
/// </summary>
public void LogDebug(string message) {
	if ( !(this.GetLogLevel() < 3)) {
		this.OnLog(3, message, "DEBUG");
	}
}
public void LogVerbose(string message) {
	if ( !(this.GetLogLevel() < 2)) {
		this.OnLog(2, message, "VERB");
	}
}
public void LogInfo(string message) {
	if ( !(this.GetLogLevel() < 1)) {
		this.OnLog(1, message, "INFO");
	}
}
/// <summary>
/// Each component log flag takes effect only at LogLevel 3 or higher.
/// </summary>
public bool IsUseCustomAWTEventQueue() {
	return LogLevel >= 3 && logCongestionControl;
}
public bool UpdateDeadline() {
	return LogLevel >= 3 && logFlowControl;
}
public bool UpdateIdleMark() {
	return LogLevel >= 3 && logRtt;
}
public bool IsMacOSX() {
	return LogLevel >= 3 && logLossDetection;
}
public bool ShouldLogReceivedPackets() {
	return LogLevel >= 3 && logReceivedPackets;
}
/// <summary>
/// The thread's background flag follows UseDaemonThreads; the loop runs until state becomes 0.
/// </summary>
private void StartSenderThread() {
	this.senderThread = new Thread(new ThreadStart(this.SenderLoop));
#pragma warning disable 0618
	this.senderThread.IsBackground = UseDaemonThreads;
#pragma warning restore 0618
	this.senderThread.Name = "QUIC-Sender-Thread";
	this.senderThread.Start();
}
/// <summary>
/// Setting state 0 ends SenderLoop's while condition; the wait then lasts until SenderLoop clears
/// senderThread on exit.
/// </summary>
private void StopSenderThread() {
	state = 0;
	lock (this.senderLock) {
	while (this.senderThread != null) this.WaitRemaining();
	}
}
/// <summary>
/// Each pass holds senderLock, queues blocked and ACK frames, checks the loss timer, then sends
/// either by senderAction's forced space or by the normal order Initial, Handshake, application.
/// </summary>
private void SenderLoop() {
	while (state != 0) {
	lock (this.senderLock) {
	QueueBlockedFrames();
	QueueAckFrames();
	CheckLossTimer();
	bool sent = false;
	switch (senderAction) {
		case 0 :
			{
				// The || chain stops at the first space that sends, so at most one packet leaves
				// per pass. Before confirmation only a pending application ACK may go out in place
				// of application data.
				sent = this.SendForSpace(0, false);
				sent = sent || this.SendForSpace(1, false);
				if (handshakeConfirmed) {
					sent = sent || this.SendForSpace(2, false);
				} else {
					sent = sent || SendPendingAck();
				}
				break;
			}
		case 1 :
			{
				sent = sent || this.SendForSpace(0, true);
				break;
			}
		case 2 :
			{
				sent = sent || this.SendForSpace(1, true);
				break;
			}
		case 3 :
			{
				sent = sent || this.SendForSpace(2, true);
				break;
			}
	}
	// Cleared after each pass, so a probe request triggers at most one forced send.
	senderAction = 0;
	// Keep-alive: with idleTimeoutMs 30000 and lastActivity 10000, a quiet pass between 39000 and
	// 40000 forces an application send, which becomes a PING probe when nothing else is pending.
	if (!sent && idleTimeoutMs > 0 && lastActivity > 0 && keepAlive) {
		long remaining = idleTimeoutMs + lastActivity - ArrayHelper.NowMillis();
		if (remaining > 0 && remaining < 1000) {
			sent = this.SendForSpace(2, true);
		}
	}
	// The wait runs only when nothing was sent, so queued work drains without pauses.
	if (!sent) {
		int waitMs = GetSenderWaitTime();
		if (waitMs > 0) ThreadWaiter.WaitOn(this.senderLock, waitMs);
	}
	}
	}
	this.LogDebug("Sender thread exited.");
	this.senderThread = null;
}
/// <summary>
/// Zero before confirmation, so the sender loops without waiting. Afterwards at most 20 ms;
/// example: an ACK timer due in 5 ms gives 5, and a past-due timer gives a negative value, so no
/// wait.
/// </summary>
private int GetSenderWaitTime() {
	if (!handshakeConfirmed) {
		return 0;
	} else {
		long ackTimer = frameScheduler.GetNextAckTimer();
		if (ackTimer == 0) {
			return 20;
		} else return System.Math.Min(20, (int)(ackTimer - ArrayHelper.NowMillis()));
	}
}
/// <summary>
/// A forced call that finds nothing to send sends a PING probe in that space, so it always reports
/// a send.
/// </summary>
private bool SendForSpace(int space, bool force) {
	bool sent = false;
	if (space == 0 || space == 1) {
		sent = this.SendLongHeaderPacket(space, force);
	} else if (space == 2) {
		sent = SendShortHeaderPacket();
	}
	if (sent) return true;
	if ( !force) return false;
	this.SendProbe(space);
	return true;
}
/// <summary>
/// Takes the newest pending ACK frame and sends it in its own short-header packet; false when none
/// is queued.
/// </summary>
private bool SendPendingAck() {
	AckFrame ackFrame = null;
	for (int i = pendingFrames.Count - 1; i >= 0; i--) {
		QuicFrame frame = (QuicFrame)pendingFrames[i];
		if (frame is AckFrame) {
			ackFrame = (AckFrame)frame;
			pendingFrames.RemoveAt(i);
			break;
		}
	}
	if (ackFrame == null) return false;
	QuicPacket packet = CreateShortPacket(ackFrame);
	TransmitPacket(packet);
	return true;
}
/// <summary>
/// Sends the first queued packet of the space. When forced with none queued, it rebuilds the oldest
/// ack-eliciting sent packet from the loss detector under a new number, without one ACK frame, and
/// sends that.
/// </summary>
private bool SendLongHeaderPacket(int space, bool force) {
	int index = this.FindPendingPacket(pendingPackets, space);
	if (index < 0) {
		if ( !force) return false;
		SentPacket sentPacket = packetSpaces.DequeueAckEliciting(space);
		if (sentPacket == null) return false;
		// The rebuilt packet is appended, so its index equals the count taken before the Add.
		index = pendingPackets.Count;
		ObjectList frames = sentPacket.GetPacket().GetFrames();
		for (int i = frames.Count - 1; i >= 0; i--) {
			if (frames[i] is AckFrame) {
				frames.RemoveAt(i);
				break;
			}
		}
		QuicPacket resent;
		if (space != 0) resent = this.BuildHandshakePacket(frames); else resent = BuildInitialPacket(frames);
		if (this.IsMacOSX()) {
			LogDebug("PTO timeout during handshake, resent an unacked packet: " + sentPacket.GetPacket().ToString());
		}
		pendingPackets.Add((object)resent);
	}
	QuicPacket packet = (QuicPacket)pendingPackets[index];
	pendingPackets.RemoveAt(index);
	TransmitPacket(packet);
	return true;
}
private bool SendShortHeaderPacket() {
	ShortHeaderPacket packet = BuildApplicationPacket();
	if (packet == null) return false;
	TransmitPacket(packet);
	return true;
}
/// <summary>
/// Fills up to 1200 bytes, or less when the congestion window is smaller, first with pending frames
/// and then with stream frames. With no window only one ACK frame may go. Example: a 700-byte
/// window gives maxSize 700; a 40-byte ACK leaves 660 for stream data.
/// </summary>
private ShortHeaderPacket BuildApplicationPacket() {
	int maxSize = 1200;
	int size = 0;
	ObjectList frames = new ObjectList();
	bool ackOnly = false;
	long window = flowControl.GetAvailableCongestionWindow();
	if ( !(window > 0)) {
		ackOnly = true;
	} else if (window < maxSize) {
		maxSize = (int)window;
	}
	// Walks from the newest frame and stops at the first that does not fit, leaving it and older
	// frames queued.
	for (int i = pendingFrames.Count - 1; i >= 0; i--) {
		QuicFrame frame = (QuicFrame)pendingFrames[i];
		if (ackOnly && !(frame is AckFrame)) {
			continue;
		}
		int frameLength = frame.GetEncodedLength();
		if (size + frameLength > maxSize) {
			break;
		}
		frames.Add((object)frame);
		size += frameLength;
		pendingFrames.RemoveAt(i);
		if (ackOnly) {
			break;
		}
	}
	if (connectionFlow.GetAvailableSendWindow() > 0 && !ackOnly && sendableStreams.Count > 0) {
		while (sendableStreams.Count > 0) {
			// Stream data is only attempted with at least 128 bytes of room left.
			if (128 + size > maxSize) {
				break;
			}
			int index = 0;
			QuicStream stream = (QuicStream)sendableStreams[index];
			// Skips streams whose own send window is zero; if all are blocked the loop stops and
			// they stay queued.
			if (stream.GetFlowController().GetAvailableSendWindow() == 0) {
				while (stream.GetFlowController().GetAvailableSendWindow() == 0) {
					index++;
					if ( !(index < sendableStreams.Count)) {
						break;
					}
					stream = (QuicStream)sendableStreams[index];
				}
				if ( !(index < sendableStreams.Count)) {
					break;
				}
			}
			sendableStreams.RemoveAt(index);
			int remaining = maxSize - size;
			StreamFrame streamFrame = stream.CreateStreamFrame(remaining);
			if (streamFrame != null) {
				frames.Add((object)streamFrame);
				size += streamFrame.GetEncodedLength();
			} else if (stream.IsClosed()) {
				ObjectList closingFrames = stream.GetPendingFrames();
				for (int j = 0; j < closingFrames.Count; j++) {
					QuicFrame closingFrame = (QuicFrame)closingFrames[j];
					frames.Add((object)closingFrame);
					size += closingFrame.GetEncodedLength();
				}
				OnStreamClosed(stream.GetStreamId());
				streams.RemoveEntry(stream.GetStreamId());
			}
			// The stream goes back to the end of the queue if it is open with pending data, or
			// closed but just produced a frame; otherwise it leaves pendingStreams too.
			if ( !(stream.IsClosed() || !stream.HasPendingData()) || stream.IsClosed() && streamFrame != null) {
				sendableStreams.Add((object)stream);
			} else {
				pendingStreams.Remove((object)(stream.GetStreamId()));
			}
		}
	}
	if (frames.Count == 0) return null;
	return BuildShortPacket(frames);
}
/// <summary>
/// A PING plus padding: 1199 bytes in Initial, 3 bytes in the other spaces.
/// </summary>
private void SendProbe(int space) {
	ObjectList frames = new ObjectList();
	frames.Add((object)new PingFrame());
	QuicPacket packet = null;
	switch (space) {
		case 0 :
			{
				frames.Add((object)new PaddingFrame(1199));
				packet = BuildInitialPacket(frames);
				break;
			}
		case 1 :
			{
				frames.Add((object)new PaddingFrame(3));
				packet = this.BuildHandshakePacket(frames);
				break;
			}
		case 2 :
			{
				frames.Add((object)new PaddingFrame(3));
				packet = BuildShortPacket(frames);
				break;
			}
	}
	TransmitPacket(packet);
}
/// <summary>
/// Queues DATA_BLOCKED for the connection and STREAM_DATA_BLOCKED for each queued stream whose flow
/// controller reports a newly reached blocked offset.
/// </summary>
private void QueueBlockedFrames() {
	if (connectionFlow.TryAdvanceBlockedOffset()) {
		QueueFrame((new DataBlockedFrame(connectionFlow.GetBlockedOffset())));
	}
	for (int i = 0; i < sendableStreams.Count; i++) {
		QuicStream stream = (QuicStream)sendableStreams[i];
		if (stream.GetFlowController().TryAdvanceBlockedOffset()) {
			QueueFrame((new StreamDataBlockedFrame(stream.GetStreamId(), stream.GetFlowController().GetBlockedOffset())));
		}
	}
}
/// <summary>
/// Before confirmation, Initial and Handshake ACKs go out as whole packets in pendingPackets;
/// application ACKs always join pendingFrames.
/// </summary>
private void QueueAckFrames() {
	if ( !handshakeConfirmed) {
		AckFrame initialAck = frameScheduler.BuildAckFrame(0, true);
		if (initialAck != null) {
			pendingPackets.Add((object)this.CreateInitialPacket((QuicFrame)initialAck));
		}
		AckFrame handshakeAck = frameScheduler.BuildAckFrame(1, true);
		if (handshakeAck != null) {
			pendingPackets.Add((object)CreateHandshakePacket((QuicFrame)handshakeAck));
		}
	}
	AckFrame appAck = frameScheduler.BuildAckFrame(2, true);
	if (appAck != null) QueueFrame((QuicFrame)appAck);
}
/// <summary>
/// Runs the loss detector's timeout handler once the armed timer has passed; a timer of 0 or less
/// is unarmed.
/// </summary>
private void CheckLossTimer() {
	long timer = packetSpaces.lossDetectionTimer;
	if (timer > 0 && ArrayHelper.NowMillis() > timer) {
		packetSpaces.OnLossDetectionTimeout();
	}
}
/// <summary>
/// States 1 and 2 build the handshake start in an Initial packet, state 3 sends data in a Handshake
/// packet, and other states up to 3 do nothing.
/// </summary>
public void SendCryptoData(byte[] data) {
	switch (state) {
		case 1 :
		case 2 :
			{
				ObjectList frames = new ObjectList();
				localParameters.InitialSourceConnectionId = this.cryptoStream.GetSendChunkData();
				LogVerbose("Transport Parameter: " + localParameters.ToString());
				byte[] hello = handshake.StartHandshake(localParameters);
				CryptoFrame cryptoFrame = new CryptoFrame(0, hello);
				frames.Add((object)cryptoFrame);
				AckFrame ackFrame = frameScheduler.BuildAckFrame(0, true);
				if (ackFrame != null) {
					frames.Add((object)ackFrame);
				}
				// Frame bytes total 1200. Example: a 300-byte hello with a 20-byte ACK gets 880
				// bytes of padding.
				frames.Add((object)new PaddingFrame(1200 - hello.Length - ((ackFrame == null) ? 0 : ackFrame.GetEncodedLength())));
				InitialPacket initial = BuildInitialPacket(frames);
				// Initial keys are derived from the destination connection id of the packet just
				// built, so the build must come first.
				handshake.DeriveInitialKeys(initial.GetDestinationConnectionId());
				pendingPackets.Add((object)initial);
				return;
			}
		case 3 :
			{
				ObjectList frames = new ObjectList();
				CryptoFrame cryptoFrame = new CryptoFrame(0, data);
				frames.Add((object)cryptoFrame);
				AckFrame ackFrame = frameScheduler.BuildAckFrame(1, true);
				if (ackFrame != null) {
					frames.Add((object)ackFrame);
				}
				frames.Add((object)new PaddingFrame(1200 - data.Length - ((ackFrame == null) ? 0 : ackFrame.GetEncodedLength())));
				HandshakePacket handshakePacket = BuildHandshakePacket(frames);
				pendingPackets.Add((object)handshakePacket);
				// After its Handshake flight the side where GetCharsetName is true discards the
				// Initial keys and their pending packets.
				if (GetCharsetName()) DiscardKeys(0);
				return;
			}
		default :
			{
				return;
			}
		case 4 :
			{
				break;
			}
	}
	ShortHeaderPacket packet = new ShortHeaderPacket();
	packet.SetDestinationConnectionId((byte[])(this.cryptoStream.GetReceiveChunkData()));
	packet.SetPacketNumber(packetSpaces.ProbeDeadline++);
	packet.SetDestinationConnectionId((byte[])(this.cryptoStream.GetReceiveChunkData()));
	TransmitPacket(packet);
}
/// <summary>
/// Encodes into packetBuffer, registers the packet with the loss detector, then hands it to the
/// sink or to SendData. Any failure is reported as error 508 and not rethrown.
/// </summary>
private void TransmitPacket(QuicPacket packet) {
	try {
		packetBuffer.Reset();
		packet.WriteTo(packetBuffer, handshake);
		packetSpaces.OnPacketSent(packet);
		if ( !(this.GetLogLevel() < 2)) {
			LogVerbose("==>" + packet.ToString());
		}
		if (packetSink != null) {
			byte[] bytes = packetBuffer.ToArray();
			packetSink.o(bytes, this.GetRemoteHost(), this.GetRemotePort());
		} else {
			while (true) {
				try {
					// Code 135 disables sending and the loop retries the same bytes once
					// OnWritable sets sendEnabled again; other errors leave the loop.
					while (!sendEnabled) {
						this.WaitRemaining();
					}
					this.SendData(packetBuffer.GetContent(), 0, packetBuffer.GetLength());
					break;
				} catch (CryptoException ex) {
					if (ex.Code() == 135) {
						sendEnabled = false;
					} else {
						throw ex;
					}
				}
			}
		}
		if (activityMarker > 0 && packet.ContainsAckEliciting()) {
			lastActivity = ArrayHelper.NowMillis();
			activityMarker = 0;
		}
	} catch (Exception ) {
		FireError(508, "Failed to send packet.");
	}
}
/// <summary>
/// Returns the index of the first packet of the space's class, or -1; an unknown space matches
/// index 0.
/// </summary>
private int FindPendingPacket(ObjectList packets, int space) {
	if (packets == null || packets.Count == 0) return -1;
	int index = 0;
	while (index < packets.Count) {
		QuicPacket packet = (QuicPacket)packets[index];
		if (space == 0) {
			if (packet is InitialPacket) {
				break;
			}
		} else if (space == 1) {
			if (packet is HandshakePacket) {
				break;
			}
		} else if (space == 2) {
			if (packet is ShortHeaderPacket) {
				break;
			}
		} else {
			break;
		}
		index++;
	}
	return index >= packets.Count ? -1 : index;
}
/// <summary>
/// Pads so the frames total 1200 bytes.
/// </summary>
private InitialPacket CreateInitialPacket(QuicFrame frame) {
	ObjectList frames = new ObjectList();
	frames.Add((object)frame);
	frames.Add((object)new PaddingFrame(1200 - frame.GetEncodedLength()));
	return BuildInitialPacket(frames);
}
/// <summary>
/// Initial numbers come from the LastSendTime counter, Handshake numbers from LastAckTime and
/// short-header numbers from ProbeDeadline, each post-incremented so every packet in a space gets
/// the next number.
/// </summary>
private InitialPacket BuildInitialPacket(ObjectList frames) {
	InitialPacket packet = new InitialPacket();
	packet.SetVersion(quicVersion);
	packet.SetSourceConnectionId(this.cryptoStream.GetSendChunkData());
	packet.SetDestinationConnectionId(this.cryptoStream.GetReceiveChunkData());
	packet.SetPacketNumber(packetSpaces.LastSendTime++);
	packet.SetToken(destinationId);
	for (int i = 0; i < frames.Count; i++) {
		packet.AddFrame((QuicFrame)frames[i]);
	}
	return packet;
}
private HandshakePacket CreateHandshakePacket(QuicFrame frame) {
	ObjectList frames = new ObjectList();
	frames.Add((object)frame);
	return BuildHandshakePacket(frames);
}
private HandshakePacket BuildHandshakePacket(ObjectList frames) {
	HandshakePacket packet = new HandshakePacket();
	packet.SetVersion(quicVersion);
	packet.SetSourceConnectionId(this.cryptoStream.GetSendChunkData());
	packet.SetDestinationConnectionId(this.cryptoStream.GetReceiveChunkData());
	packet.SetPacketNumber(packetSpaces.LastAckTime++);
	packet.SetSourceConnectionId(this.cryptoStream.GetSendChunkData());
	packet.SetDestinationConnectionId(this.cryptoStream.GetReceiveChunkData());
	for (int i = 0; i < frames.Count; i++) {
		packet.AddFrame((QuicFrame)frames[i]);
	}
	return packet;
}
private ShortHeaderPacket CreateShortPacket(QuicFrame frame) {
	ObjectList frames = new ObjectList();
	frames.Add((object)frame);
	return BuildShortPacket(frames);
}
/// <summary>
/// Any ACK the manager has ready for the application space is appended, so every short-header
/// packet also acknowledges.
/// </summary>
private ShortHeaderPacket BuildShortPacket(ObjectList frames) {
	AckFrame ackFrame = frameScheduler.BuildAckFrame(2, true);
	if (ackFrame != null) {
		frames.Add((object)ackFrame);
	}
	ShortHeaderPacket packet = new ShortHeaderPacket();
	packet.SetDestinationConnectionId((byte[])(this.cryptoStream.GetReceiveChunkData()));
	packet.SetPacketNumber(packetSpaces.ProbeDeadline++);
	packet.SetDestinationConnectionId((byte[])(this.cryptoStream.GetReceiveChunkData()));
	for (int i = 0; i < frames.Count; i++) {
		packet.AddFrame((QuicFrame)frames[i]);
	}
	return packet;
}
/// <summary>
/// On the side where GetCharsetName is true, the address counts as validated once the handshake is
/// confirmed or an ACK arrived in a type 1 packet; the other side returns true.
/// </summary>
public bool IsAddressValidated() {
	if (GetCharsetName()) {
		return handshakeConfirmed || ackedFirstPacket;
	} else {
		return true;
	}
}
public bool IsHandshakeConfirmed() {
	return handshakeConfirmed;
}
public bool IsSendEnabled() {
	return sendEnabled;
}
public TlsHandshake GetHandshake() {
	return handshake;
}
public RttEstimator GetRttEstimator() {
	return this.rttEstimator;
}
public ConnectionFlowControl GetConnectionFlow() {
	return connectionFlow;
}
public TransportParameters GetPeerParameters() {
	return peerParameters;
}
/// <summary>
/// The smaller of the congestion window and the connection send window; 0 while writes are blocked.
/// </summary>
public long GetSendableBytes() {
	if ( !this.IsSendEnabled()) return 0;
	return System.Math.Min(flowControl.GetAvailableCongestionWindow(), ((long)connectionFlow.GetAvailableSendWindow()));
}
public void RecordSentPacket(SentPacket sentPacket) {
	flowControl.OnPacketSent(sentPacket.PacketSize);
}
/// <summary>
/// The congestion controller is updated first; then only short-header packets are inspected, acked
/// stream frames go to their streams and acked ACK frames to the ACK manager.
/// </summary>
public void OnPacketsAcked(ObjectList packets) {
	flowControl.OnPacketsAcked(packets);
	for (int i = 0; i < packets.Count; i++) {
		SentPacket sentPacket = (SentPacket)packets[i];
		QuicPacket packet = sentPacket.GetPacket();
		if (packet is ShortHeaderPacket) {
			ObjectList frames = packet.GetFrames();
			for (int j = 0; j < frames.Count; j++) {
				QuicFrame frame = (QuicFrame)frames[j];
				if (frame is StreamFrame) {
					StreamFrame streamFrame = (StreamFrame)frame;
					QuicStream stream = streams.GetEntry(streamFrame.StreamId);
					if (stream != null) {
						stream.OnFrameAcked(streamFrame);
					} else {
						LogVerbose("Discard Ack Frames: " + streamFrame.ToString());
					}
				} else if (frame is AckFrame) {
					frameScheduler.OnAckFrameAcked(packet.GetPacketType(), (AckFrame)frame);
				}
			}
		}
	}
}
/// <summary>
/// Initial and Handshake packets are renumbered and requeued whole. Short-header packets are split:
/// stream frames return to their stream, which is rescheduled, and all other frames rejoin
/// pendingFrames.
/// </summary>
public void OnPacketsLost(ObjectList packets) {
	flowControl.OnPacketsLost(packets);
	for (int i = 0; i < packets.Count; i++) {
		SentPacket sentPacket = (SentPacket)packets[i];
		QuicPacket packet = sentPacket.GetPacket();
		long oldNumber = packet.GetPacketNumber();
		if (packet is InitialPacket) {
			packet.SetPacketNumber(packetSpaces.LastSendTime++);
			pendingPackets.Add((object)packet);
			LogVerbose("Retransmit packet: OldPkNum(" + oldNumber.ToString() + "), NewPkNum(" + (packet).GetPacketNumber().ToString() + ")");
		} else if (packet is HandshakePacket) {
			packet.SetPacketNumber(packetSpaces.LastAckTime++);
			pendingPackets.Add((object)packet);
			LogVerbose("Retransmit packet: OldPkNum(" + oldNumber.ToString() + "), NewPkNum(" + (packet).GetPacketNumber().ToString() + ")");
		} else if (packet is ShortHeaderPacket) {
			ObjectList frames = packet.GetFrames();
			for (int j = 0; j < frames.Count; j++) {
				QuicFrame frame = (QuicFrame)frames[j];
				if (frame is StreamFrame) {
					StreamFrame streamFrame = (StreamFrame)frame;
					QuicStream stream = streams.GetEntry(streamFrame.StreamId);
					if (stream != null) {
						stream.OnFrameLost(streamFrame);
						ScheduleStream(stream);
					}
				} else {
					pendingFrames.Add((object)frame);
				}
			}
		} else {
			LogError(-1, "Unhandled loss packet for: " + packet.GetHeaderFlags().ToString());
		}
	}
}
/// <summary>
/// Translates a space into senderAction for the next sender pass; an application probe is refused
/// unless it comes from a PTO timeout.
/// </summary>
public void RequestProbe(int space, bool ptoTimeout) {
	lock (this.senderLock) {
	if ( !ptoTimeout && space == 2) {
		LogError(-1, "Error: Required to sending APP ack eliciting packet when it's not PTO timeout");
		return;
	}
	switch (space) {
		case 0 :
			{
				senderAction = 1;
				break;
			}
		case 1 :
			{
				senderAction = 2;
				break;
			}
		case 2 :
			{
				senderAction = 3;
				break;
			}
	}
	}
}
public void Refresh() {
}
/// <summary>
/// Drops the space from the loss detector, returns its bytes to the congestion controller, removes
/// queued packets of that type and sets the flag that makes ProcessPacket drop later packets of it.
/// </summary>
public void DiscardKeys(int space) {
	ObjectList discarded = packetSpaces.DiscardSpace(space);
	flowControl.OnPacketsDiscarded(discarded);
	for (int i = pendingPackets.Count - 1; i >= 0; i--) {
		QuicPacket packet = (QuicPacket)pendingPackets[i];
		if (packet.GetPacketType() == space) pendingPackets.RemoveAt(i);
	}
	if (space == 0) {
		initialKeysDropped = true;
		LogVerbose("Discard Initial Key");
	} else if (space == 1) {
		handshakeKeysDropped = true;
		LogVerbose("Discard Handshake Key");
	}
}
public bool IsZeroRttAccepted() {
	return false;
}
/// <summary>
/// Queues a MAX_DATA for the connection, or a MAX_STREAM_DATA for the given stream, carrying the
/// window update its flow controller computes.
/// </summary>
public void QueueMaxDataFrame(bool forStream, long id) {
	if ( !forStream) {
		QueueFrame((new MaxDataFrame(connectionFlow.GetWindowUpdate())));
	} else {
		QuicStream stream = streams.GetEntry(id);
		QueueFrame((new MaxStreamDataFrame(id, stream.GetFlowController().GetWindowUpdate())));
	}
}
/// <summary>
/// Idle timeout is the smaller of the two values. Example: peer 30000, local 10000 gives 10000;
/// peer 0, local 10000 gives 0, which turns idle checks off; both 0 gives 0.
/// </summary>
public void OnPeerParametersReceived() {
	peerParameters = handshake.GetPeerTransportParameters();
	LogVerbose("Transport Parameter (Peer): " + peerParameters.ToString());
	connectionFlow.UpdateSendWindow(peerParameters.InitialMaxData);
	if (peerParameters.MaxIdleTimeout != 0 || localParameters.MaxIdleTimeout != 0) {
		idleTimeoutMs = peerParameters.MaxIdleTimeout < localParameters.MaxIdleTimeout ? peerParameters.MaxIdleTimeout : localParameters.MaxIdleTimeout;
	} else {
		idleTimeoutMs = 0;
	}
	// Limits A and B come from local parameters and C and D from the peer's, which MAX_STREAMS
	// frames later raise.
	streams.SetLimitA(((long)localParameters.InitialMaxStreamsBidi));
	streams.SetLimitB(((long)localParameters.InitialMaxStreamsUni));
	streams.SetLimitC(peerParameters.InitialMaxStreamsBidi);
	streams.SetLimitD(peerParameters.InitialMaxStreamsUni);
}
/// <summary>
/// Replays queued application packets; when GetCharsetName is false the handshake is confirmed at
/// this point.
/// </summary>
public void OnApplicationKeysReady() {
	OnKeysAvailable(2);
	if (!GetCharsetName()) {
		ConfirmHandshake();
	}
}
/// <summary>
/// Clears both crypto reassembly buffers and discards Handshake keys; the sender then also moves
/// application data.
/// </summary>
public void ConfirmHandshake() {
	handshakeConfirmed = true;
	cryptoInitial.Reset();
	Settings.Reset();
	DiscardKeys(1);
}
public void QueueFrame(QuicFrame frame) {
	pendingFrames.Add((object)frame);
}
/// <summary>
/// Level 1 replays queued Handshake datagrams, level 2 queued application datagrams. A replay
/// failure is logged and the next one tried; the queue is cleared afterwards.
/// </summary>
public void OnKeysAvailable(int level) {
	if (level == 1) {
		LogDebug("Handshake key is available");
		if (queuedHandshakePackets.Count > 0) {
			LogDebug("Pending Handshake packets count: " + queuedHandshakePackets.Count.ToString() + ", try to decrypt them");
			for (int i = 0; i < queuedHandshakePackets.Count; i++) {
				try {
					this.OnDataReceived((byte[])queuedHandshakePackets[i], this.GetRemoteAddress(), this.GetRemotePort());
					ThrowPendingErrors();
				} catch (Exception ex) {
					LogError(CryptoException.CodeOf(ex), "Failed to parse the queued handshake packet: " + CryptoException.ExceptionMessage(ex));
				}
			}
			queuedHandshakePackets.Clear();
		}
	} else if (level == 2) {
		LogDebug("App key is available");
		if (queuedAppPackets.Count > 0) {
			LogDebug("Pending App packets count: " + queuedAppPackets.Count.ToString() + ", try to decrypt them");
			for (int i = 0; i < queuedAppPackets.Count; i++) {
				try {
					this.OnDataReceived((byte[])queuedAppPackets[i], this.GetRemoteAddress(), this.GetRemotePort());
					ThrowPendingErrors();
				} catch (Exception ex) {
					LogError(CryptoException.CodeOf(ex), "Failed to parse the queued App packet: " + CryptoException.ExceptionMessage(ex));
				}
			}
			queuedAppPackets.Clear();
		}
	}
}
/// <summary>
/// Adds the stream to the send queue only if its id is not already recorded in pendingStreams.
/// </summary>
private void ScheduleStream(QuicStream stream) {
	if (ThreadWaiter.Lookup((IDictionary)pendingStreams, (object)stream.GetStreamId()) == null) {
		ThreadWaiter.Store(pendingStreams, (object)stream.GetStreamId(), (object)(stream.GetStreamId()));
		sendableStreams.Add((object)stream);
	}
}
/// <summary>
/// Rebuilds every per-connection component and queue; the handshake object is reused with its state
/// reset. Called from the constructor, Reset and the connect action.
/// </summary>
private void InitializeState() {
	if (handshake == null) {
		handshake = new TlsHandshake(this);
	} else {
		handshake.ResetState();
	}
	peerParameters = null;
	this.cryptoStream = new CryptoStream();
	streams = new SequenceCache(this);
	packetSpaces = new LossDetector(this);
	frameScheduler = new AckManager(this);
	this.rttEstimator = new RttEstimator();
	flowControl = new CongestionController(this);
	connectionFlow = new ConnectionFlowControl(this, receiveWindowInitial, receiveWindowMax);
	senderAction = 0;
	handshakeConfirmed = false;
	ackedFirstPacket = false;
	pendingStreams = new Hashtable();
	sendableStreams = new ObjectList();
	pendingFrames = new ObjectList();
	pendingPackets = new ObjectList();
	initialKeysDropped = false;
	handshakeKeysDropped = false;
	idleTimeoutMs = -1;
	activityMarker = -1;
	lastActivity = -1;
	destinationId = CryptoBase.EmptyBytes;
	cryptoInitial.Reset();
	Settings.Reset();
	queuedHandshakePackets.Clear();
	queuedAppPackets.Clear();
}
/// <summary>
/// Forwarders to the methods above, under the names the connection's components call.
/// </summary>
public void DebugLog(string message) { LogDebug(message); }
public ConnectionFlowControl ConnectionFlow() { return GetConnectionFlow(); }
public bool AddressValidated() { return IsAddressValidated(); }
public TransportParameters PeerParameters() { return GetPeerParameters(); }
public bool ZeroRttAccepted() { return IsZeroRttAccepted(); }
public bool HandshakeConfirmed() { return IsHandshakeConfirmed(); }
public void RefreshState() { Refresh(); }
public TlsHandshake CurrentHandshake() { return GetHandshake(); }
public RttEstimator RoundTripEstimator() { return GetRttEstimator(); }
public void PacketsLost(ObjectList lostPackets) { OnPacketsLost(lostPackets); }
public void Probe(int space, bool ptoTimeout) { RequestProbe(space, ptoTimeout); }
public string RemoteHostName() { return GetRemoteHostName(); }
public void VerboseLog(string message) { LogVerbose(message); }
public void SendCrypto(byte[] data) { SendCryptoData(data); }
public void ApplicationKeysReady() { OnApplicationKeysReady(); }
public void SslStatus(string message) { OnSslStatus(message); }
public void SslServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) { OnSslServerAuthentication(certEncoded, certSubject, certIssuer, status, accept); }
public void SslClientAuthentication(string remoteAddress, byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) { OnSslClientAuthentication(remoteAddress, certEncoded, certSubject, certIssuer, status, accept); }
public void SignRequest(string hash, string algorithm) { OnSignRequest(hash, algorithm); }
public void CertificateSelect(string certSubject, string certIssuer, string hint, int[] types, string[] issuers, string[] algorithms, string[] extra) { OnCertificateSelect(certSubject, certIssuer, hint, types, issuers, algorithms, extra); }
public void PacketSent(SentPacket sentPacket) { RecordSentPacket(sentPacket); }
public bool LogsReceivedPackets() { return ShouldLogReceivedPackets(); }
public void PacketsAcked(ObjectList ackedPackets) { OnPacketsAcked(ackedPackets); }
public void QueueMaxData(bool forStream, long id) { QueueMaxDataFrame(forStream, id); }
public void StreamCreated(long id) { OnStreamCreated(id); }
public long SendableBytes() { return GetSendableBytes(); }
public bool SendEnabled() { return IsSendEnabled(); }
/// <summary>
/// Event hooks for subclasses; the defaults do nothing.
/// </summary>
public virtual void OnConnected(int code, string  description) {
}
public virtual void OnConnectionStatus(string  eventName, int code, string  description) {
}
public virtual void OnDisconnected(int code, string  description) {
}
public override void FireError(int code, string  description) {
}
/// <summary>
/// Reopens the send path that TransmitPacket closed after a code 135 failure.
/// </summary>
public override void OnWritable() {
	sendEnabled = true;
}
public virtual void OnLog(int level, string  message, string  logType) {
}
public virtual void OnStreamCreated(long id) {
}
public virtual void OnStreamOpened(long id) {
}
public virtual void OnStreamData(long id, byte[] data, int offset, int length) {
}
public virtual void OnStreamClosed(long id) {
}
public virtual void OnSslStatus(string  message) {
}
public virtual void OnSslServerAuthentication(byte[] certEncoded, string  certSubject, string  certIssuer, string  status, bool[] accept) {
}
public virtual void OnSslClientAuthentication(string  remoteAddress, byte[] certEncoded, string  certSubject, string  certIssuer, string  status, bool[] accept) {
}
public virtual void OnSignRequest(string  hash, string  algorithm) {
}
public virtual void OnCertificateSelect(string  certSubject, string  certIssuer, string  hint, int[] types, string [] issuers, string [] algorithms, string [] extra) {
}
}
}
