/*
 * Declares the outbound side of a remote desktop connection: connection control, read-only state
 * and desktop size, and methods that forward input, clipboard text, virtual channel data and
 * settings.
 */
using Foundation;

namespace Daldevel.RemoteConnections
{
    public interface IRDPProxy
    {
        #region Properties

        bool Connected { get; }

        int Height { get; }

        int Width { get; }

        #endregion

        #region Methods

        void AddRedirectedDrive(string name, string path);

        int Connect();

        void Disconnect();

        void SendClipboard(string text);

        void SendKeyboardInput(int keyFlags, uint scancode);

        void SendMouseInput(int flags, int x, int y);

        void SendOnVirtualChannel(string channelName, string data);

        void SendUnicodeKeyboardInput(char unicode);

        /// <summary>
        /// Settings arrive as a mutable Foundation dictionary, where IRDPSession.SetSettings takes
        /// typed RDPSettings.
        /// </summary>
        void SetSettings(NSMutableDictionary settings);
        
        void SetValue(string value, string name);

        void StartUpdateProcess();

        #endregion
    }
}
