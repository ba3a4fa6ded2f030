/*
 * Declares the host-facing session for a remote desktop connection. It repeats the proxy's control
 * and input methods but exposes incoming events as settable delegate properties instead of
 * interface callbacks. It also adds a memory buffer, a Launched flag, Close, error-text lookup,
 * and focus, synchronize and monitor-layout events that report success as bool.
 */
namespace Daldevel.RemoteConnections
{
    public interface IRDPSession
    {
        #region Properties

        bool Connected { get; }

        int Height { get; }

        bool Launched { get; }

        IMemoryBuffer MemoryBuffer { get; }

        OnAuthentication OnAuthentication { get; set; }

        OnConnectionLost OnConnectionLost { get; set; }

        OnJumpMessageReceived OnJumpMessageReceived { get; set; }

        /// <summary>
        /// Has no counterpart in IRDMProxy, unlike most delegate properties here.
        /// </summary>
        OnUnexpectedTermination OnUnexpectedTermination { get; set; }

        OnDesktopSizeChanged OnDesktopSizeChanged { get; set; }

        OnDisconnectionCompleted OnDisconnectionCompleted { get; set; }

        OnError OnError { get; set; }

        /// <summary>
        /// Shares the OnAuthentication delegate type, so gateway prompts also fill credentials
        /// through ref arguments.
        /// </summary>
        OnAuthentication OnGatewayAuthentication { get; set; }

        OnRegionUpdated OnRegionUpdated { get; set; }

        OnServerClipboard OnServerClipboard { get; set; }

        OnVerifyCertificate OnVerifyCertificate { get; set; }

        OnVerifyX509Certificate OnVerifyX509Certificate { get; set; }

        OnNewCursor OnNewCursor { get; set; }

        OnFreeCursor OnFreeCursor { get; set; }

        OnSetCursor OnSetCursor { get; set; }

        OnDefaultCursor OnDefaultCursor { get; set; }

        int Width { get; }

        #endregion

        #region Methods

        void AddRedirectedDrive(string name, string path);

        void Close();

        int Connect();

        void Disconnect();

        /// <summary>
        /// Maps an int error code to text; OnError delivers codes of the same int type.
        /// </summary>
        string GetErrorInfoString(int code);

        void SendClipboard(string text);

        bool SendFocusInEvent(short toggleStates);

        void SendKeyboardInput(int keyFlags, uint scancode);

        bool SendMonitorLayout(uint width, uint height);

        void SendMouseInput(int flags, int x, int y);

        void SendOnVirtualChannel(string channelName, string data);

        bool SendSynchronizeEvent(uint flags);

        void SendUnicodeKeyboardInput(char unicode);

        void SetSettings(RDPSettings settings);

        void SetValue(string value, string name);

        void StartUpdateProcess();

        #endregion
    }
}
