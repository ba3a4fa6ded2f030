/*
 * Connection relays one socket's protocol callbacks to its owning SocketServer, and every
 * forwarded reply, data block, error and certificate or status notification carries the connection
 * id given at construction. It keeps two pieces of its own state. One is the security flag it
 * reports back to the base handler. The other is a one-shot marker, set when closing, that lets
 * the next outgoing block be dropped if it starts with a particular four-byte prefix. The
 * StreamSink subclasses pack and unpack a number in a byte range through StringUtil, one in that
 * helper's normal order and one reversed.
 */
using System;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
namespace CloudStorage2 {
    sealed class Connection : ConnectionHandler, ICloneable, IListingEvents {
        public object Clone() {
            // Clone always throws, so ICloneable callers get a CodecException with code 702
            // instead of a copy.
            throw new CodecException(702, "Clone is not supported by Connection.");
        }
        public void LogMessage(string message) {
            if (engine.GetStreamControl() != null) engine.GetStreamControl().SetHostNameFilter(message);
        }
        public string GetUser() {
            // Without a stream control the user is "*"; otherwise the stream control is cast to
            // TlsClientHandshake.
            if (engine.GetStreamControl() != null) return((TlsClientHandshake)(engine.GetStreamControl())).GetHostNameFilter(); else return "*";
        }
        public async Task ExecuteAsync(ContentStream content) {
            await SetCertificateAsync(content);
        }
        public override bool IsTls13Supported2() {
            return secure;
        }
        public override void OnSecurityChanged(bool value) {
            secure = value;
        }
        public override async Task SendReplyAsync(int code, string text) {
            await server.RemoveConnectionAsync(connectionId2, code, text);
        }
        public override void OnBeforeClose() {
            // The marker is 16 when a security mode is set and 0 otherwise; SendDataAsync only
            // checks whether it is above zero.
            skipFinishedRecord = (IsSecurityModeSet() ? 16 : 0);
        }
        public override async Task DisconnectAsync2() {
            server.OnLogMessage(connectionId2);
        }
        public override async Task SendDataAsync(byte [] data, bool flag) {
            // For example, after OnBeforeClose with a security mode set, a block starting
            // 20,0,0,12 is swallowed and not sent to the server.
            if (skipFinishedRecord > 0 && data [0] == 20 && data [1] == 0 && data [2] == 0 && data [3] == 12)
            {
                skipFinishedRecord = 0;
                return;
            }
            // Any other block clears the marker and goes out, so each OnBeforeClose call can
            // suppress at most one block.
            skipFinishedRecord = 0;
            await server.SendBinaryAsync(connectionId2, data, flag);
        }
        public override async Task ExpectReplyAsync(int code, string text) {
            await server.ConnectSessionAsync(connectionId2, code, text);
        }
        public override void FireError(int code, string description) {
            server.LogError(connectionId2, code, description);
        }
        public override void FireSSLServerAuthentication(byte [] certEncoded, string certSubject, string certIssuer, string status, bool [] accept) {
            server.NotifyBinary(connectionId2, certEncoded, certSubject, certIssuer, status, accept);
        }
        public override void FireSSLStatus(string message) {
            server.NotifyStatus(connectionId2, message);
        }
        /// <summary>
        /// This sends the same server notification as FireSSLServerAuthentication; name is not
        /// used.
        /// </summary>
        public void RaiseClientAuth(string name, byte [] certEncoded, string certSubject, string certIssuer, string status, bool [] accept) {
            server.NotifyBinary(connectionId2, certEncoded, certSubject, certIssuer, status, accept);
        }
        public void RaiseAlert(string name, string message) {
            server.NotifyStatus(connectionId2, message);
        }
        /// <summary>
        /// name is not used; the other arguments pass to NotifyBinaryArray unchanged.
        /// </summary>
        public void RaiseClientExtensions(string name, string first, string second, int [] codes, string [] names, string [] values, string [] extras) {
            server.NotifyBinaryArray(connectionId2, first, second, codes, names, values, extras);
        }
        /// <summary>
        /// The base handler receives null as its first argument; owner and id are stored for all
        /// later forwarding.
        /// </summary>
        internal Connection(SocketServer owner, System.Net.Sockets.Socket socket, object context, string id) : base(null, socket, context) {
            server = owner;
            connectionId2 = id;
        }
        SocketServer server = null;
        int skipFinishedRecord = 0;
        internal bool secure = false;
        internal string connectionId2 = null;
        byte [] pendingData = CryptoProviderBase.emptyBytes;
    }
}
namespace CloudStorage2 {
    abstract class StreamSink {
        /// <summary>
        /// Write puts value into count bytes of buffer from offset, and Read takes it back from
        /// that range, so reads must use the same offset and count as the write.
        /// </summary>
        public abstract void Write(long value, byte [] buffer, int offset, int count);
        public abstract long Read(byte [] buffer, int offset, int count);
    }
    sealed class FileSink : StreamSink {
        public override void Write(long value, byte [] buffer, int offset, int count) {
            StringUtil.PutNumber(value, buffer, offset, count);
        }
        public override long Read(byte [] buffer, int offset, int count) {
            return StringUtil.GetNumber(buffer, offset, count);
        }
    }
    sealed class BufferSink : StreamSink {
        public override void Write(long value, byte [] buffer, int offset, int count) {
            // This uses StringUtil's reversed order, so buffers written by one sink type should be
            // read back with the same type.
            StringUtil.PutNumberReversed(value, buffer, offset, count);
        }
        public override long Read(byte [] buffer, int offset, int count) {
            return StringUtil.GetNumberReversed(buffer, offset, count);
        }
    }
}
