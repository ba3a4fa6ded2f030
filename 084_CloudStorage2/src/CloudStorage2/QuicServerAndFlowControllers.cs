/*
 * Relays QUIC connection callbacks to an owning event sink, tracks QUIC receive and send
 * flow-control windows at connection and stream level, accepts QUIC datagrams on a server that
 * keeps one connection per remote host and port, and forwards storage listing results and option
 * requests for a storage engine. Each stream flow controller shares its connection's controller:
 * bytes read and sent on a stream are counted on both, the usable send window is the smaller of
 * the two, and growth of a stream's receive window pushes the connection window upward. The server
 * builds a connection on the first large enough datagram from a new endpoint and hands later
 * datagrams from that endpoint to the same connection.
 */
namespace CloudStorage2 {
    using System;
    using System.Net.Sockets;
    using System.Security.Cryptography;
    using System.Security.Cryptography.X509Certificates;
    using System.Threading.Tasks;

    internal sealed partial class QuicEventRelay : AsyncQuicConnection {
        /// <summary>
        /// Null when the owner does not implement IAsyncEvents, and every override below then does
        /// nothing, so a relay with a null or unrelated owner is silent.
        /// </summary>
        private IAsyncEvents events;

        /// <summary>
        /// Passes null as the third base argument, where QuicServerConnection passes its server.
        /// </summary>
        public QuicEventRelay(object owner, object lockObject) : base(owner, lockObject, null) {
            events = null;
            if (owner is IAsyncEvents) {
                events = (IAsyncEvents) owner;
            }
        }

        public override async Task SendCloseAsync(int code, string message) {
            if (events != null) await events.ReportErrorAsync(code, message);
        }

        public override void OnStatusChanged(string source, int level, string message) {
            if (events != null) events.LogMessage(source, level, message);
        }

        public override async Task OnErrorAsync(int code, string message) {
            if (events != null) await events.FireErrorAsync(code, message);
        }

        public override void FireError(int code, string message) {
            if (events != null) events.RaiseError(code, message);
        }

        public override void OnLog(int level, string message, string detail) {
            if (events != null) events.LogQuic(level, message, detail);
        }

        public override void OnStreamCreated(long streamId) {
            if (events != null) events.OnStreamReset(streamId);
        }

        public override void OnStreamFrameReceived(long streamId) {
            if (events != null) events.OnStreamOpened(streamId);
        }

        public override async Task OnStreamDataAsync(long streamId, byte[] data, int offset, int length) {
            if (events != null) await events.ReceiveDataAsync(streamId, data, offset, length);
        }

        public override void OnStreamClosed(long streamId) {
            if (events != null) events.CloseStream(streamId);
        }

        public override void OnStatusMessage(string message) {
            if (events != null) events.FireSSLStatus(message);
        }

        /// <summary>
        /// accept is a one-element array so the handler can write its decision into accept[0] for
        /// the caller to read back.
        /// </summary>
        public override void OnHandshakeCallback(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
            if (events != null) events.FireSSLServerAuthentication(certEncoded, certSubject, certIssuer, status, accept);
        }
    }

    /// <summary>
    /// Connection-level flow controller; each StreamFlow adds its counts to it and may enlarge its
    /// receive window through ExtendWindow.
    /// </summary>
    internal sealed class ConnectionFlow : FlowControllerBase {
        /// <summary>
        /// receiveWindow and receiveWindowSize both start at initialWindow, and maxWindow bounds
        /// any later growth through ExtendWindow.
        /// </summary>
        public ConnectionFlow(AsyncQuicConnection connection, long initialWindow, long maxWindow) : base(connection) {
            receiveWindow = initialWindow;
            receiveWindowSize = initialWindow;
            maxReceiveWindowSize = maxWindow;
        }

        public override void OnBytesRead(long count) {
            base.OnBytesRead(count);
            if (ShouldUpdateWindow()) {
                LogFlowControl("On should update receive window");
                // false and -1 select the connection-level form, whereas StreamFlow passes true
                // and its own stream id.
                connection.SendBlockedFrame(false, -1L);
            }
        }

        public override long GetReceiveWindowUpdate() {
            return base.GetReceiveWindowUpdate();
        }

        /// <summary>
        /// Grows the window only; a size equal to or below the current one is ignored. Example:
        /// current 2000, max 2500, size 3000 sets 2500 and records the tuning time from
        /// Clock.Now().
        /// </summary>
        public void ExtendWindow(long size) {
            if (size > receiveWindowSize) {
                receiveWindowSize = System.Math.Min(size, maxReceiveWindowSize);
                RecordTuning(Clock.Now());
            }
        }

        public override string ToString() {
            return "Connection " + base.ToString();
        }
    }

    internal sealed partial class StreamFlow : FlowControllerBase {
        private ConnectionFlow connectionFlow;
        private long streamId;
        private bool finished;

        /// <summary>
        /// Looks up the connection's shared ConnectionFlow, so the connection's flow controller
        /// must exist before any stream controller is built.
        /// </summary>
        public StreamFlow(AsyncQuicConnection connection, long id, long initialWindow, long maxWindow, long initialSendWindow) : base(connection) {
            connectionFlow = null;
            streamId = 0;
            finished = false;
            connectionFlow = connection.GetFlowController();
            streamId = id;
            finished = false;
            receiveWindow = initialWindow;
            receiveWindowSize = initialWindow;
            maxReceiveWindowSize = maxWindow;
            // Only streams take an initial send window here; ConnectionFlow's constructor leaves
            // sendWindow to the base.
            sendWindow = initialSendWindow;
        }

        public override void OnBytesRead(long count) {
            base.OnBytesRead(count);
            if (NeedsWindowUpdate()) {
                LogFlowControl("On should update receive window");
                base.connection.SendBlockedFrame(true, streamId);
            }
            // Runs after the stream's own update check, so the connection controller counts the
            // same bytes and may send its own connection-level frame in the same call.
            connectionFlow.OnBytesRead(count); /* Record bytes */
        }

        public override void OnBytesSent(long count) {
            base.OnBytesSent(count);
            // Sent bytes are charged to both controllers, so the connection's send window shrinks
            // along with the stream's.
            connectionFlow.OnBytesSent(count);
        }

        /// <summary>
        /// Example: the stream allows 10000 bytes but the connection only 4000, so 4000 is
        /// returned.
        /// </summary>
        public override long GetAvailableSendWindow() {
            /* The amount that is immediately available is either the stream's flow control */
            /* limit or the connection's flow-control limit, whichever is lower */
            return System.Math.Min(base.GetAvailableSendWindow(), connectionFlow.GetAvailableSendWindow());
        }

        /// <summary>
        /// A finished stream never asks for a window update, even when the base check would.
        /// </summary>
        public bool NeedsWindowUpdate() {
            return !finished && base.ShouldUpdateWindow();
        }

        /// <summary>
        /// Returns 0 for a finished stream. Otherwise the base computes the update and may enlarge
        /// receiveWindowSize; if it grew, the connection window is asked to reach 1.5 times the new
        /// stream size. Example: growth from 65536 to 131072 asks for 196608, applied only if that
        /// exceeds the connection's current size and capped at its maximum.
        /// </summary>
        public override long GetReceiveWindowUpdate() {
            long previous, update;
            if (finished) return 0;
            previous = receiveWindowSize;
            update = base.GetReceiveWindowUpdate();

            if (receiveWindowSize > previous) {
                connectionFlow.ExtendWindow((long)(1.5 * receiveWindowSize));
            }
            return update;
        }

        public override string ToString() {
            return "StreamID(" + streamId + "), " + base.ToString();
        }
    }

    internal sealed class QuicServer : DatagramClientBase {
        /// <summary>
        /// Maps "host:port" strings to QuicServerConnection objects; reads and writes go through
        /// NetHelpers.SyncGet and SyncSet.
        /// </summary>
        private System.Collections.Hashtable connections = new System.Collections.Hashtable();

        public QuicServer(object owner, object syncObject) : base(owner, syncObject) {
        }

        public async Task StartAsync(bool active) {
            await base.SetActiveAsync(active);
        }

        /// <summary>
        /// Routes each datagram by the sender's host and port. An unknown endpoint needs at least
        /// 1200 bytes; a shorter datagram raises error 1009 and is dropped without creating a
        /// connection.
        /// </summary>
        public override async Task ReceiveDataAsync(byte[] data, string host, int port) {
            string key;
            QuicServerConnection connection;
            key = host + ":" + port.ToString();
            connection = null;
            if (!connections.ContainsKey(key)) {
                if (data.Length < 1200) {
                    FireError(1009, "Ignore the QUIC initial packets that length < " + 1200.ToString());
                }
                else {
                    connection = CreateConnection(key);
                    // accept starts true and CheckInitialPacket may clear it; a rejected endpoint
                    // is never stored, so its next datagram is treated as new again.
                    bool[] accept = new bool[] { true };
                    CheckInitialPacket(host, port, accept);
                    if (accept[0]) {
                        // Stored before the first packet is processed, so a later datagram from
                        // the same endpoint reaches this connection.
                        NetHelpers.SyncSet(connections, key, connection);
                        await connection.ProcessPacketAsync(data, host, port);
                    }
                }
            } else {
                // A known endpoint gets no length check; every datagram goes to its connection.
                await GetConnection(key).ProcessPacketAsync(data, host, port);
            }
        }

        protected internal override Task<string> GetOptionAsync(ApiRequest request) {
            return base.GetOptionAsync(request);
        }

        /// <summary>
        /// Deactivates the underlying datagram socket through SetActiveAsync(false); stored
        /// connections stay in the table.
        /// </summary>
        public async Task CloseAsync() {
            await StartAsync(false);
        }

        public async Task SendDataAsync(string connectionId, byte[] data) {
            await ((DatagramSocket) (GetConnection(connectionId))).SendWholeAsync(data);
        }

        public async Task CloseConnectionAsync(string connectionId) {
            await GetConnection(connectionId).ShutdownAsync();
        }

        public async Task ResetConnectionAsync(string connectionId) {
            /* Close a QUIC connection */
            await GetConnection(connectionId).ShutdownAsync();
        }

        /// <summary>
        /// Throws CodecException 1008 instead of returning null for an unknown id, so callers such
        /// as SendDataAsync and CloseConnectionAsync need no null check.
        /// </summary>
        protected internal QuicServerConnection GetConnection(string connectionId) {
            object connection = NetHelpers.SyncGet(connections, connectionId);
            if (connection == null) {
                throw new CodecException(1008, "Invalid connectionID.");
            }
            return (QuicServerConnection) connection;
        }

        private QuicServerConnection CreateConnection(string connectionId) {
            // Each connection gets its own new lock object and a reference back to this server.
            QuicServerConnection connection = new QuicServerConnection(null, new object(), this, connectionId);
            return connection;
        }

        /// <summary>
        /// Sets the remote endpoint before sending, so the datagram goes to the host and port given
        /// here; that endpoint stays set for later sends.
        /// </summary>
        public async Task HandlePacketAsync(byte[] data, string host, int port) {
            SetRemoteHost(host);
            SetRemotePort(port);
            await SendIfNotEmptyAsync(data);
        }

        /// <summary>
        /// Leaves accept unchanged, so every initial datagram of 1200 bytes or more from a new
        /// endpoint is accepted.
        /// </summary>
        public void CheckInitialPacket(string host, int port, bool[] accept) {
        }
    }

    internal sealed partial class QuicServerConnection : AsyncQuicConnection {
        private string connectionId;

        /// <summary>
        /// The id is the "host:port" key under which QuicServer stores this connection.
        /// </summary>
        public QuicServerConnection(object owner, object lockObject, QuicServer server, string id) : base(owner, lockObject, server) {
            this.connectionId = "";
            this.connectionId = id;
        }
    }

    internal sealed partial class AsyncS3Engine : ListingState<TextRecord2, StorageObject, BlockEntry> {
        /// <summary>
        /// The factory overrides supply the concrete record types the listing base fills:
        /// TextRecord2 for buckets, StorageObject for objects and BlockEntry for parts.
        /// </summary>
        protected internal override TextRecord2 CreateBucket() {
            return new TextRecord2();
        }

        protected internal override StorageObject CreateObject() {
            return new StorageObject();
        }

        protected internal override BlockEntry CreatePart() {
            return new BlockEntry();
        }

        protected internal override ObjectList2 GetBuckets() {
            return bucketList;
        }

        protected internal override ObjectList2 GetObjects() {
            return this.objectList;
        }

        protected internal override ObjectList2 GetParts() {
            return partList;
        }

        /// <summary>
        /// Handles two option names itself: a get returns the stored value, any other request
        /// stores request.GetValue() and returns an empty string. Every other name is passed to the
        /// base.
        /// </summary>
        protected internal override async Task<string> GetOptionAsync(ApiRequest request) {
            string result;
            if (request.Matches("GoogleProjectId")) {
                if (request.IsGet()) {
                    result = GetGoogleProjectId();
                } else {
                    SetGoogleProjectId(request.GetValue());
                    result = "";
                }
            } else if (request.Matches("OAuthAuthorization")) {
                if (request.IsGet()) {
                    result = GetOAuthAuthorization();
                } else {
                    SetOAuthAuthorization(request.GetValue());
                    result = "";
                }
            } else {
                return await base.GetOptionAsync(request);
            }
            return result;
        }

        /// <summary>
        /// Each listing callback passes its values unchanged to the owner and does nothing when
        /// owner is null.
        /// </summary>
        public override void OnBucketList(string name, string creationDate, string ownerId, string ownerName) {
            if (owner != null) {
                owner.FireBucketList(name, creationDate, ownerId, ownerName);
            }
        }

        /// <summary>
        /// interrupt is passed through as an array so a change the owner writes into it is visible
        /// to the caller.
        /// </summary>
        public override void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
            if (owner != null) {
                owner.FireFragmentComplete(fragmentNumber, fragmentCount, interrupt);
            }
        }

        public override void OnMetadataList(string name, string value) {
            if (owner != null) {
                owner.FireMetadataList(name, value);
            }
        }

        public override void OnObjectList(string objectName, string lastModified, string hash, long size, string storageClass, string ownerId, string ownerName, string versionId, string contentType, bool isLatestVersion, bool isDeleted) {
            if (owner != null) {
                owner.FireObjectList(objectName, lastModified, hash, size, storageClass, ownerId, ownerName, versionId, contentType, isLatestVersion, isDeleted);
            }
        }

        public override void OnPartList(int partNumber, string lastModified, string hash, long size, string ownerId, string ownerName, string storageClass) {
            if (owner != null) {
                owner.FirePartList(partNumber, lastModified, hash, size, ownerId, ownerName, storageClass);
            }
        }

        public override void OnPrefixList(string prefix, string delimiter) {
            if (owner != null) {
                owner.FirePrefixList(prefix, delimiter);
            }
        }
    }
}
