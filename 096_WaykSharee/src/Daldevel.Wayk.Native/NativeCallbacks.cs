using System;
using System.Runtime.InteropServices;
using Daldevel.Wayk.Net;

namespace Daldevel.Wayk.Native
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int fnShareeChannelOpen(IntPtr channel, IntPtr name, uint id, IntPtr iface);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int fnShareeChannelClose(IntPtr channel, IntPtr name, uint id, IntPtr iface);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int fnShareeGraphicsUpdate(IntPtr ctx, IntPtr graphics);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int fnShareeOnSurfaceListReq(IntPtr ctx, IntPtr listReq);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int fnShareeTerminated(IntPtr ctx, IntPtr sharee);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int fnShareeVerifyCertificate(IntPtr iface, IntPtr cert, uint result, uint flags);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int fnShareeOnAssociateInfo(IntPtr ctx, IntPtr sharee, IntPtr info);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int fnAuthOnClientBegin(IntPtr auth);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int fnAuthOnSuccess(IntPtr ctx, IntPtr success);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int fnAuthOnFailure(IntPtr ctx, IntPtr failure);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int fnAuthOnPfpChallenge(IntPtr ctx, IntPtr pfp, IntPtr challenge);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int fnAccessControlOnEnable(IntPtr ctx, IntPtr access, ushort id);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int fnAccessControlOnFailure(IntPtr ctx, IntPtr access, ushort id, ushort reason);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int fnInputOnMousePosition(IntPtr ctx, IntPtr input, byte flags, short x, short y);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int fnInputOnMouseCursor(IntPtr ctx, IntPtr input, IntPtr cursor);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int fnInputOnMouseState(IntPtr ctx, IntPtr input, byte state);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int fnKeyboardOnOutput(IntPtr ctx, IntPtr keyboard, uint output);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int fnKeyboardOnToggle(IntPtr ctx, IntPtr keyboard, uint toggle);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate ushort fnKeyboardGetToggleKeys(IntPtr ctx, IntPtr keyboard);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int fnKeyboardGetKeyState(IntPtr ctx, IntPtr keyboard, uint key);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int fnFileTransferOnUpdate(IntPtr channel, IntPtr session);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int fnFileTransferOnFinish(IntPtr channel, IntPtr session);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int fnFileTransferOnAbort(IntPtr channel, IntPtr session, IntPtr abort);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int fnFileTransferOnCancelReq(IntPtr channel, IntPtr session, IntPtr req);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int fnFileTransferOnSuspendReq(IntPtr channel, IntPtr session, IntPtr req);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int fnFileTransferOnResumeReq(IntPtr channel, IntPtr session, IntPtr req);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int fnFileTransferOnCancelRsp(IntPtr channel, IntPtr session, IntPtr rsp);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int fnFileTransferOnSuspendRsp(IntPtr channel, IntPtr session, IntPtr rsp);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int fnFileTransferOnResumeRsp(IntPtr channel, IntPtr session, IntPtr rsp);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int fnFileTransferOnRetryRsp(IntPtr channel, IntPtr session, IntPtr rsp);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int fnExecOnOutput(IntPtr execChannel, IntPtr session, IntPtr output, uint length, bool eof, IntPtr param);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int fnExecOnResult(IntPtr execChannel, IntPtr session, uint status, IntPtr param);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int fnExecOnAbort(IntPtr execChannel, IntPtr session, uint status, IntPtr param);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void fnChatOnText(IntPtr ctx, byte flags, uint timestamp, uint messageId, IntPtr text);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void fnChatOnSync(IntPtr ctx, uint timestamp, uint capabilities, IntPtr friendlyName, NowChatStatus presence, IntPtr statusText);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate void fnChatOnNameChange(IntPtr ctx, uint timestamp, IntPtr friendlyName);

    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int fnDenClientOnStateChange(IntPtr ctx, NowDenState state);
}
