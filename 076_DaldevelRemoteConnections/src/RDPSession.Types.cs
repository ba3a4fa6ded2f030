/*
 * Declares shared session types: a byte-sized message-type enumeration, the delegate types behind
 * IRDPSession's event properties, and a struct that pairs a cursor id and data handle with its
 * AppKit cursor and memory buffer.
 */
using Foundation;
using Daldevel.RemoteConnections;
using AppKit;

namespace Daldevel.RemoteConnections
{
    /// <summary>
    /// Values are implicit, so each member's byte equals its position: GetCodecLevel is 0 and
    /// SetSmartSizing is 63. Inserting or reordering members shifts every later value.
    /// </summary>
    public enum RDPMessageType : byte
    {
		GetCodecLevel,
		SetCodecLevel,
		GetConsoleMode,
		SetConsoleMode,
		GetDomain,
		SetDomain,
		GetGatewayBypassLocal,
		SetGatewayBypassLocal,
		GetGatewayDomain,
		SetGatewayDomain,
		GetGatewayHostname,
		SetGatewayHostname,
		GetGatewayPassword,
		SetGatewayPassword,
		GetGatewayPort,
		SetGatewayPort,
		GetGatewayUsername,
		SetGatewayUsername,
		GetHeight,
		SetHeight,
		GetHost,
		SetHost,
		GetPassword,
		SetPassword,
        GetPort,
        SetPort,
		GetRestrictedAdminMode,
        SetRestrictedAdminMode,
		GetUsername,
        SetUsername,
		GetWidth,
		SetWidth,
		GetRedirectClipboard,
		SetRedirectClipboard,
		Connect,
        Disconnect,
        StartUpdateProcess,
        GraphicUpdate,
        Authentication,
        MouseEvent,
        KeyboardEvent,
        Error,
		ClientClipboard,
		ServerClipboard,
		VerifyX509Certificate,
		VerifyCertificate,
		GatewayAuthentication,
		GetRedirectAllDrives,
		SetRedirectAllDrives,
        GetRedirectHomeDrive,
        SetRedirectHomeDrive,
        ReturnValue,
        AddRedirectDrive,
        GetPreConnectionBlob,
        SetPreConnectionBlob,
        GetKeyboardLayout,
        SetKeyboardLayout,
        UnicodeKeyboardEvent,
        GetNetworkLevelAuthentication,
        SetNetworkLevelAuthentication,
        /// <summary>
        /// Set comes before Get here, so SetColorDepth is 60 and GetColorDepth is 61.
        /// </summary>
        SetColorDepth,
        GetColorDepth,
        GetSmartSizing,
        SetSmartSizing
    }

    /// <summary>
    /// Ref parameters let a handler replace the username, password and domain it receives in place.
    /// </summary>
    public delegate bool OnAuthentication(ref string username, ref string password, ref string domain);
    public delegate void OnConnectionLost();
    public delegate void OnUnexpectedTermination();
    public delegate void OnJumpMessageReceived(string channelName, string data);
    public delegate void OnDesktopSizeChanged(int width, int height);
    public delegate void OnDisconnectionCompleted();
    public delegate void OnError(int code);
    public delegate void OnRegionUpdated(int x, int y, int width, int height);
    public delegate void OnServerClipboard(string text);
    public delegate bool OnVerifyCertificate(string subject, string issuer, string fingerprint);
    public delegate int OnVerifyX509Certificate(string data, string hostname, int port, uint flags);
    public delegate void OnNewCursor(long id, long data, uint x, uint y, uint w, uint h, uint hotX, uint hotY);
    public delegate long OnFreeCursor(long id);
    public delegate void OnSetCursor(long id);
    public delegate void OnDefaultCursor();
    public delegate void OnClientConnected();
    
    /// <summary>
    /// Mutable struct with public fields: an assignment copies it, so changing the copy's fields
    /// leaves the original unchanged.
    /// </summary>
    public struct RDPCursor
    {
        public long id;
        public long data;
        public NSCursor cursor;
        public IMemoryBuffer buffer;
    }
}
