/*
 * Declares the callbacks a remote desktop engine raises toward its host: credential prompts,
 * connection and error notices, screen region and size changes, clipboard text, certificate checks
 * and cursor events.
 */
using Foundation;

namespace Daldevel.RemoteConnections
{
    public interface IRDMProxy
    {
        #region Events

        NSDictionary OnAuthentication(string username, string password, string domain);
        /// <summary>
        /// Unlike the overload above, this one returns credentials by overwriting its ref arguments
        /// and gives back only a bool.
        /// </summary>
        bool OnAuthentication(ref string username, ref string password, ref string domain);

        NSDictionary OnGatewayAuthentication(string username, string password, string domain);
        bool OnGatewayAuthentication(ref string username, ref string password, ref string domain);

        void OnConnectionLost();

        void OnDisconnectionCompleted();

        void OnJumpMessageReceived(string channelName, string data);

        void OnError(int code);

        void OnRegionUpdated(int x, int y, int width, int height);

        void OnDesktopSizeChanged(int width, int height);

        void OnServerClipboard(string text);

        bool OnVerifyCertificate(string subject, string issuer, string fingerprint);

        int OnVerifyX509Certificate(string data, string hostname, int port, uint flags);

        /// <summary>
        /// The long id links this call with the later OnSetCursor and OnFreeCursor calls.
        /// </summary>
        void OnNewCursor(long id, long data, uint x, uint y, uint w, uint h, uint hotX, uint hotY);

        long OnFreeCursor(long id);

        void OnSetCursor(long id);

        void OnDefaultCursor();

        void OnClientConnected();

        #endregion
    }
}
