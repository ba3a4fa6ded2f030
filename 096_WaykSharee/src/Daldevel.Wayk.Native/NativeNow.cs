using System;
using System.Runtime.InteropServices;

namespace Daldevel.Wayk.Native
{
    /// <summary>
    /// Entry points of the native Now library (libnow). Strings go in and come out as UTF-8
    /// pointers (NativeUtf8String, WaykMarshaller); callbacks are registered by name.
    /// </summary>
    public static class NativeNow
    {
        public const string Library = "libnow";

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr NowI18n_Get(bool create);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NowI18n_SetLanguage(IntPtr i18n, IntPtr language);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NowI18n_Init(IntPtr i18n);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr NowT(IntPtr text);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr NowStatus_GetText(uint status);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr NowApp_New();

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NowApp_Release(IntPtr app);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool NowApp_GetIsEnterpriseVersion(IntPtr app);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NowApp_LoadLicense(IntPtr app);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr NowLicense_New();

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NowLicense_Parse(IntPtr license, IntPtr serial);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr NowDen_New();

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NowDen_SetCallback(IntPtr den, IntPtr name, IntPtr function);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NowDen_EditEnter(IntPtr den);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NowDen_SetUrl(IntPtr den, IntPtr url);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NowDen_SetEnabled(IntPtr den, bool enabled);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NowDen_SetOnDemand(IntPtr den, bool onDemand);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool NowDen_EditLeave(IntPtr den);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NowDen_SetSettings(IntPtr den, IntPtr settings);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NowDen_Start(IntPtr den);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr NowInvitation_New();

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NowInvitation_SetWaykLink(IntPtr invitation, IntPtr link);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NowInvitation_OpenLink(IntPtr invitation, IntPtr link);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr NowInvitation_GetTargetId(IntPtr invitation);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr NowInvitation_GetDenUrl(IntPtr invitation);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr NowCertStore_Get();

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NowCertStore_AddException(IntPtr store, IntPtr cert, IntPtr hostname);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NowCertStore_Release();

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr NowCert_GetRawData(IntPtr cert, ref IntPtr data);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr NowShareeSettings_New();

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NowShareeSettings_Free(IntPtr settings);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NowShareeSettings_Set(IntPtr settings, IntPtr name, IntPtr value);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr NowSharee_New(IntPtr settings);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NowSharee_Free(IntPtr sharee);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NowSharee_SetCallback(IntPtr sharee, IntPtr name, IntPtr function);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr NowSharee_GetAuth(IntPtr sharee);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr NowSharee_GetAccess(IntPtr sharee);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr NowSharee_GetInput(IntPtr sharee);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr NowSharee_GetCodec(IntPtr sharee);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr NowSharee_GetSurfaceManager(IntPtr sharee);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr NowSharee_GetCapabilities(IntPtr sharee);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NowSharee_Connect(IntPtr sharee, int timeout);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NowSharee_Start(IntPtr sharee);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint NowSharee_GetStatus(IntPtr sharee);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NowSharee_Closing(IntPtr sharee);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NowSharee_Close(IntPtr sharee, int status);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint NowSharee_GetSurfaceWidth(IntPtr sharee);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint NowSharee_GetSurfaceHeight(IntPtr sharee);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NowSharee_SendAssociateRequest(IntPtr sharee, byte flags, uint sessionId);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NowSharee_SendKeyboardEvent(IntPtr sharee, byte down, ushort virtualKeyCode);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NowSharee_SendToggleEvent(IntPtr sharee, byte down, ushort virtualKeyCode);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NowSharee_SendMouseEvent(IntPtr sharee, byte flags, int x, int y);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NowSharee_SendMouseScrollEvent(IntPtr sharee, byte flags, int x, int y);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NowSharee_SendActionEvent(IntPtr sharee, byte flags, ushort code);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr NowCapabilities_GetInputActionDef(IntPtr capabilities, ushort code);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr NowKeyboard_New();

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NowKeyboard_Free(IntPtr keyboard);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NowKeyboard_SetCallback(IntPtr keyboard, IntPtr name, IntPtr function);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NowKeyboard_Input(IntPtr keyboard, byte down, ushort virtualKeyCode);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NowInput_SetCallback(IntPtr input, IntPtr name, IntPtr function);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool NowInput_IsEnabled(IntPtr input);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NowInput_SetViewOnlyMode(IntPtr input, bool viewOnly);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool NowInput_GetViewOnlyMode(IntPtr input);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern uint NowInput_GetVirtualKeyCodeFromKeyCode(IntPtr input, uint keycode, uint flags);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NowAccess_SetCallback(IntPtr access, IntPtr name, IntPtr function);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool NowAccess_IsEnabled(IntPtr access, int id);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool NowAccess_CanEnable(IntPtr access, int id);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NowAccess_SendRequest(IntPtr access, int id);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr NowAccess_GetReasonText(IntPtr access, int id, int reason);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NowAuth_SetCallback(IntPtr auth, IntPtr name, IntPtr function);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool NowAuth_IsSupported(IntPtr auth, int type);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NowAuth_SetType(IntPtr auth, int type);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NowAuth_Init(IntPtr auth);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr NowAuth_GetPfp(IntPtr auth);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NowAuth_SetPassword(IntPtr auth, IntPtr password);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NowAuth_SetUsername(IntPtr auth, IntPtr username);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NowPfp_SetCallback(IntPtr pfp, IntPtr name, IntPtr function);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NowPfp_SetAnswer(IntPtr pfp, IntPtr answer);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr NowPfp_GetQuestion(IntPtr pfp);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NowPfp_SetFriendlyName(IntPtr pfp, IntPtr name);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NowPfp_SetFriendlyText(IntPtr pfp, IntPtr text);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NowCodec_SetSize(IntPtr codec, uint width, uint height);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NowCodec_Reset(IntPtr codec);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NowCodec_Decode(IntPtr codec, IntPtr buffer, int stride, ushort x, ushort y, ushort width, ushort height, IntPtr data, uint size, ushort codecId);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NowSurfaceManager_GetCount(IntPtr manager);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr NowSurfaceManager_GetSurfaceByIndex(IntPtr manager, int index);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr NowSurfaceManager_GetSurface(IntPtr manager, ushort id);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern ushort NowSurfaceManager_GetSurfaceId(IntPtr manager);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NowSurfaceManager_SetSurface(IntPtr manager, ushort id);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NowChannel_SetCallback(IntPtr channel, IntPtr name, IntPtr function);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NowChannel_Start(IntPtr channel);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NowChannel_Stop(IntPtr channel);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NowChat_SendText(IntPtr channel, IntPtr text, uint flags);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NowChat_SetFriendlyName(IntPtr channel, IntPtr name);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr NowChat_GetRemoteFriendlyName(IntPtr channel);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NowFileTransfer_SendFile(IntPtr channel, ref IntPtr session, IntPtr filename);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr NowFileTransfer_GetSessionById(IntPtr channel, int id);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NowFileTransfer_Suspend(IntPtr channel, IntPtr session);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NowFileTransfer_Resume(IntPtr channel, IntPtr session);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern void NowFileTransfer_Cancel(IntPtr channel, IntPtr session);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NowFileTransfer_Retry(IntPtr channel, ref IntPtr session, IntPtr filename, int id);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong NowFileTransferSessionContext_GetTransferSize(IntPtr session);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern int NowFileTransferSessionContext_GetId(IntPtr session);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr NowFileTransferSessionContext_GetFileName(IntPtr session);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong NowFileTransferSessionContext_GetFileSize(IntPtr session);

        [DllImport(Library, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr NowExec_Execute(IntPtr channel, ref global::WaykSharee.WaykSharee.NowExecSessionParameters parameters);
    }
}
