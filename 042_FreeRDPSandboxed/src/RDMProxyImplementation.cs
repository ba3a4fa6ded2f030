using Foundation;
using Daldevel.RemoteConnections;

namespace FreeRDPSandboxed
{
    /// <summary>
    /// The object that the host vends as "net.daldevel.&lt;id&gt;": the session's events as
    /// messages that go between processes. The credential prompts hand back a dictionary with the
    /// keys "username", "password" and "domain", or null when the host gives none.
    /// </summary>
    public interface ModernRDMProtocol
    {
        NSDictionary OnAuthentication(string username, string password, string domain);

        NSDictionary OnGatewayAuthentication(string username, string password, string domain);

        void OnConnectionLost();

        void OnDisconnectionCompleted();

        void OnJumpMessageReceived(string channelName, string data);

        void OnError(int code);

        void OnRegionUpdated(int x, int y, int width, int height);

        void OnDesktopSizeChanged(int width, int height);

        void OnServerClipboard(string text);

        bool OnVerifyCertificate(string subject, string issuer, string fingerprint);

        int OnVerifyX509Certificate(string data, string hostname, int port, uint flags);

        void OnNewCursor(long id, long data, uint x, uint y, uint w, uint h, uint hotX, uint hotY);

        long OnFreeCursor(long id);

        void OnSetCursor(long id);

        void OnDefaultCursor();

        void OnClientConnected();
    }

    /// <summary>
    /// Hands the session's events to the host's protocol object; the in-place credential prompts
    /// go through the dictionary form and copy back what the host answered.
    /// </summary>
    public class RDMProxyImplementation : IRDMProxy
    {
        private readonly ModernRDMProtocol host;

        public RDMProxyImplementation(ModernRDMProtocol host)
        {
            this.host = host;
        }

        public NSDictionary OnAuthentication(string username, string password, string domain)
        {
            return host.OnAuthentication(username, password, domain);
        }

        public bool OnAuthentication(ref string username, ref string password, ref string domain)
        {
            return Fill(OnAuthentication(username, password, domain), ref username, ref password, ref domain);
        }

        public NSDictionary OnGatewayAuthentication(string username, string password, string domain)
        {
            return host.OnGatewayAuthentication(username, password, domain);
        }

        public bool OnGatewayAuthentication(ref string username, ref string password, ref string domain)
        {
            return Fill(OnGatewayAuthentication(username, password, domain), ref username, ref password, ref domain);
        }

        private static bool Fill(NSDictionary credentials, ref string username, ref string password, ref string domain)
        {
            if (credentials == null)
            {
                return false;
            }

            username = credentials.ObjectForKey(new NSString("username"))?.ToString() ?? username;
            password = credentials.ObjectForKey(new NSString("password"))?.ToString() ?? password;
            domain = credentials.ObjectForKey(new NSString("domain"))?.ToString() ?? domain;
            return true;
        }

        public void OnConnectionLost()
        {
            host.OnConnectionLost();
        }

        public void OnDisconnectionCompleted()
        {
            host.OnDisconnectionCompleted();
        }

        public void OnJumpMessageReceived(string channelName, string data)
        {
            host.OnJumpMessageReceived(channelName, data);
        }

        public void OnError(int code)
        {
            host.OnError(code);
        }

        public void OnRegionUpdated(int x, int y, int width, int height)
        {
            host.OnRegionUpdated(x, y, width, height);
        }

        public void OnDesktopSizeChanged(int width, int height)
        {
            host.OnDesktopSizeChanged(width, height);
        }

        public void OnServerClipboard(string text)
        {
            host.OnServerClipboard(text);
        }

        public bool OnVerifyCertificate(string subject, string issuer, string fingerprint)
        {
            return host.OnVerifyCertificate(subject, issuer, fingerprint);
        }

        public int OnVerifyX509Certificate(string data, string hostname, int port, uint flags)
        {
            return host.OnVerifyX509Certificate(data, hostname, port, flags);
        }

        public void OnNewCursor(long id, long data, uint x, uint y, uint w, uint h, uint hotX, uint hotY)
        {
            host.OnNewCursor(id, data, x, y, w, h, hotX, hotY);
        }

        public long OnFreeCursor(long id)
        {
            return host.OnFreeCursor(id);
        }

        public void OnSetCursor(long id)
        {
            host.OnSetCursor(id);
        }

        public void OnDefaultCursor()
        {
            host.OnDefaultCursor();
        }

        public void OnClientConnected()
        {
            host.OnClientConnected();
        }
    }
}
