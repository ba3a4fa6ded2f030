using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Daldevel.Wayk.Native;
using ExecParameters = global::WaykSharee.WaykSharee.NowExecSessionParameters;
using SurfaceDef = global::WaykSharee.WaykSharee.NowSurfaceDefStruct;

namespace Daldevel.Wayk.Net
{
    /// <summary>A native Now object; callbacks are registered on it by name.</summary>
    public abstract class NowObject
    {
        protected NowObject(IntPtr pointer)
        {
            NowPointer = pointer;
        }

        public IntPtr NowPointer { get; protected set; }

        protected void SetNativeCallback(Action<IntPtr, IntPtr, IntPtr> setter, string name, Delegate function)
        {
            using (NativeUtf8String utf8Name = new NativeUtf8String(name))
            {
                setter(NowPointer, utf8Name, Marshal.GetFunctionPointerForDelegate(function));
            }
        }

        protected static void WithUtf8(string value, Action<IntPtr> call)
        {
            using (NativeUtf8String utf8 = new NativeUtf8String(value))
            {
                call(utf8);
            }
        }
    }

    public class NowApp : NowObject
    {
        public NowApp() : base(NativeNow.NowApp_New())
        {
        }

        public void Release()
        {
            if (NowPointer != IntPtr.Zero)
            {
                NativeNow.NowApp_Release(NowPointer);
                NowPointer = IntPtr.Zero;
            }
        }

        public bool GetIsEnterpriseVersion()
        {
            return NativeNow.NowApp_GetIsEnterpriseVersion(NowPointer);
        }

        public int LoadLicense()
        {
            return NativeNow.NowApp_LoadLicense(NowPointer);
        }
    }

    public class NowLicense : NowObject
    {
        public NowLicense() : base(NativeNow.NowLicense_New())
        {
        }

        public int Parse(string serial)
        {
            using (NativeUtf8String utf8 = new NativeUtf8String(serial))
            {
                return NativeNow.NowLicense_Parse(NowPointer, utf8);
            }
        }
    }

    public class NowDen : NowObject
    {
        public NowDen() : base(NativeNow.NowDen_New())
        {
        }

        public void EditEnter()
        {
            NativeNow.NowDen_EditEnter(NowPointer);
        }

        public int SetUrl(string url)
        {
            using (NativeUtf8String utf8 = new NativeUtf8String(url))
            {
                return NativeNow.NowDen_SetUrl(NowPointer, utf8);
            }
        }

        public int SetEnabled(bool enabled)
        {
            return NativeNow.NowDen_SetEnabled(NowPointer, enabled);
        }

        public int SetOnDemand(bool onDemand)
        {
            return NativeNow.NowDen_SetOnDemand(NowPointer, onDemand);
        }

        public bool EditLeave()
        {
            return NativeNow.NowDen_EditLeave(NowPointer);
        }

        public void SetSettings(IntPtr settings)
        {
            NativeNow.NowDen_SetSettings(NowPointer, settings);
        }

        public int Start()
        {
            return NativeNow.NowDen_Start(NowPointer);
        }

        public void RegisterCallback(string name, Delegate function)
        {
            SetNativeCallback(NativeNow.NowDen_SetCallback, name, function);
        }
    }

    /// <summary>The native settings of a sharee, from the viewer's settings.</summary>
    public class NowShareeSettings : NowObject
    {
        public NowShareeSettings(WaykShareeSettings settings) : base(NativeNow.NowShareeSettings_New())
        {
            Set("Hostname", settings.Hostname);
            Set("DenUrl", settings.DenAddress);
            Set("UseDen", settings.UseWaykDen ? "1" : "0");
            Set("FriendlyName", settings.FriendlyName);
        }

        public void Free()
        {
            if (NowPointer != IntPtr.Zero)
            {
                NativeNow.NowShareeSettings_Free(NowPointer);
                NowPointer = IntPtr.Zero;
            }
        }

        private void Set(string name, string value)
        {
            using (NativeUtf8String utf8Name = new NativeUtf8String(name))
            using (NativeUtf8String utf8Value = new NativeUtf8String(value))
            {
                NativeNow.NowShareeSettings_Set(NowPointer, utf8Name, utf8Value);
            }
        }
    }

    public class NowSharee : NowObject
    {
        public NowSharee(WaykShareeSettings settings) : base(IntPtr.Zero)
        {
            NowShareeSettings = new NowShareeSettings(settings);
            NowPointer = NativeNow.NowSharee_New(NowShareeSettings.NowPointer);
        }

        public NowShareeSettings NowShareeSettings { get; }

        public void RegisterCallback(string name, Delegate function)
        {
            SetNativeCallback(NativeNow.NowSharee_SetCallback, name, function);
        }

        public int Connect(int timeout)
        {
            return NativeNow.NowSharee_Connect(NowPointer, timeout);
        }

        public int Start()
        {
            return NativeNow.NowSharee_Start(NowPointer);
        }

        public uint GetStatus(IntPtr sharee)
        {
            return NativeNow.NowSharee_GetStatus(sharee);
        }

        public void Close(IntPtr sharee, int status)
        {
            NativeNow.NowSharee_Close(sharee, status);
        }

        public void Free()
        {
            if (NowPointer != IntPtr.Zero)
            {
                NativeNow.NowSharee_Free(NowPointer);
                NowPointer = IntPtr.Zero;
                NowShareeSettings.Free();
            }
        }

        public uint GetSurfaceWidth()
        {
            return NativeNow.NowSharee_GetSurfaceWidth(NowPointer);
        }

        public uint GetSurfaceHeight()
        {
            return NativeNow.NowSharee_GetSurfaceHeight(NowPointer);
        }

        public int SendAssociateRequest(IntPtr sharee, byte flags, uint sessionId)
        {
            return NativeNow.NowSharee_SendAssociateRequest(sharee, flags, sessionId);
        }

        public int SendKeyboardEvent(byte down, ushort virtualKeyCode)
        {
            return NativeNow.NowSharee_SendKeyboardEvent(NowPointer, down, virtualKeyCode);
        }

        public int SendToggleEvent(byte down, ushort virtualKeyCode)
        {
            return NativeNow.NowSharee_SendToggleEvent(NowPointer, down, virtualKeyCode);
        }

        public int SendMouseEvent(byte flags, int x, int y)
        {
            return NativeNow.NowSharee_SendMouseEvent(NowPointer, flags, x, y);
        }

        public int SendMouseScrollEvent(byte flags, int x, int y)
        {
            return NativeNow.NowSharee_SendMouseScrollEvent(NowPointer, flags, x, y);
        }

        public IntPtr GetCapabilities()
        {
            return NativeNow.NowSharee_GetCapabilities(NowPointer);
        }

        public int SendActionEvent(byte flags, ushort code)
        {
            return NativeNow.NowSharee_SendActionEvent(NowPointer, flags, code);
        }
    }

    public class NowAuth : NowObject
    {
        public NowAuth(IntPtr sharee) : base(NativeNow.NowSharee_GetAuth(sharee))
        {
        }

        public void RegisterCallback(string name, Delegate function)
        {
            SetNativeCallback(NativeNow.NowAuth_SetCallback, name, function);
        }

        public bool IsSupported(int type)
        {
            return NativeNow.NowAuth_IsSupported(NowPointer, type);
        }

        public void SetType(int type)
        {
            NativeNow.NowAuth_SetType(NowPointer, type);
        }

        public int Init()
        {
            return NativeNow.NowAuth_Init(NowPointer);
        }

        public IntPtr GetPfp()
        {
            return NativeNow.NowAuth_GetPfp(NowPointer);
        }

        public void SetPassword(string password)
        {
            WithUtf8(password, p => NativeNow.NowAuth_SetPassword(NowPointer, p));
        }

        public void SetUsername(string username)
        {
            WithUtf8(username, p => NativeNow.NowAuth_SetUsername(NowPointer, p));
        }
    }

    public class NowPfp : NowObject
    {
        public NowPfp(IntPtr pfp) : base(pfp)
        {
        }

        public void RegisterCallback(string name, Delegate function)
        {
            SetNativeCallback(NativeNow.NowPfp_SetCallback, name, function);
        }

        public void SetAnswer(string answer)
        {
            WithUtf8(answer, p => NativeNow.NowPfp_SetAnswer(NowPointer, p));
        }

        public string GetQuestion()
        {
            return WaykMarshaller.GetUtf8String(NativeNow.NowPfp_GetQuestion(NowPointer));
        }

        public void SetFriendlyName(string name)
        {
            WithUtf8(name, p => NativeNow.NowPfp_SetFriendlyName(NowPointer, p));
        }

        public void SetFriendlyText(string text)
        {
            WithUtf8(text, p => NativeNow.NowPfp_SetFriendlyText(NowPointer, p));
        }
    }

    public class NowAccess : NowObject
    {
        public NowAccess(IntPtr sharee) : base(NativeNow.NowSharee_GetAccess(sharee))
        {
        }

        public void RegisterCallback(string name, Delegate function)
        {
            SetNativeCallback(NativeNow.NowAccess_SetCallback, name, function);
        }

        public bool IsEnabled(int id)
        {
            return NativeNow.NowAccess_IsEnabled(NowPointer, id);
        }

        public bool CanEnable(int id)
        {
            return NativeNow.NowAccess_CanEnable(NowPointer, id);
        }

        public void SendRequest(int id)
        {
            NativeNow.NowAccess_SendRequest(NowPointer, id);
        }

        public IntPtr GetReasonText(int id, int reason)
        {
            return NativeNow.NowAccess_GetReasonText(NowPointer, id, reason);
        }
    }

    public class NowInput : NowObject
    {
        public NowInput(IntPtr sharee) : base(NativeNow.NowSharee_GetInput(sharee))
        {
        }

        public void RegisterCallback(string name, Delegate function)
        {
            SetNativeCallback(NativeNow.NowInput_SetCallback, name, function);
        }

        /// <summary>Switches view-only mode on or off.</summary>
        public void SetViewOnlyMode()
        {
            NativeNow.NowInput_SetViewOnlyMode(NowPointer, !GetViewOnlyMode());
        }

        public bool GetViewOnlyMode()
        {
            return NativeNow.NowInput_GetViewOnlyMode(NowPointer);
        }

        public uint GetVirtualKeyCodeFromKeyCode(uint keycode, uint flags)
        {
            return NativeNow.NowInput_GetVirtualKeyCodeFromKeyCode(NowPointer, keycode, flags);
        }
    }

    public class NowKeyboard : NowObject
    {
        public NowKeyboard() : base(NativeNow.NowKeyboard_New())
        {
        }

        public void RegisterCallback(string name, Delegate function)
        {
            SetNativeCallback(NativeNow.NowKeyboard_SetCallback, name, function);
        }

        public int Input(byte down, ushort virtualKeyCode)
        {
            return NativeNow.NowKeyboard_Input(NowPointer, down, virtualKeyCode);
        }

        public void Free()
        {
            if (NowPointer != IntPtr.Zero)
            {
                NativeNow.NowKeyboard_Free(NowPointer);
                NowPointer = IntPtr.Zero;
            }
        }
    }

    public class NowCodec : NowObject
    {
        public NowCodec(IntPtr sharee) : base(NativeNow.NowSharee_GetCodec(sharee))
        {
        }

        public void SetSize(uint width, uint height)
        {
            NativeNow.NowCodec_SetSize(NowPointer, width, height);
        }

        public void Reset()
        {
            NativeNow.NowCodec_Reset(NowPointer);
        }

        public int Decode(IntPtr buffer, int stride, ushort x, ushort y, ushort width, ushort height, IntPtr data, uint size, ushort codecId)
        {
            return NativeNow.NowCodec_Decode(NowPointer, buffer, stride, x, y, width, height, data, size, codecId);
        }
    }

    public class NowSurfaceManager : NowObject
    {
        public NowSurfaceManager(IntPtr sharee) : base(NativeNow.NowSharee_GetSurfaceManager(sharee))
        {
        }

        public List<SurfaceDef> GetSurfaces()
        {
            List<SurfaceDef> surfaces = new List<SurfaceDef>();
            int count = NativeNow.NowSurfaceManager_GetCount(NowPointer);

            for (int i = 0; i < count; i++)
            {
                surfaces.Add((SurfaceDef)Marshal.PtrToStructure(NativeNow.NowSurfaceManager_GetSurfaceByIndex(NowPointer, i), typeof(SurfaceDef)));
            }

            return surfaces;
        }

        public ushort GetSurfaceId()
        {
            return NativeNow.NowSurfaceManager_GetSurfaceId(NowPointer);
        }

        public int SetSurface(ushort id)
        {
            return NativeNow.NowSurfaceManager_SetSurface(NowPointer, id);
        }

        public IntPtr GetSurface(ushort id)
        {
            return NativeNow.NowSurfaceManager_GetSurface(NowPointer, id);
        }
    }

    public class NowCapabilities
    {
        public IntPtr GetInputActionDef(IntPtr capabilities, ushort code)
        {
            return NativeNow.NowCapabilities_GetInputActionDef(capabilities, code);
        }
    }

    /// <summary>A virtual channel of a session (clipboard, file transfer, commands, chat).</summary>
    public abstract class NowChannel : NowObject
    {
        protected NowChannel(IntPtr iface) : base(iface)
        {
        }

        public void SetCallback(string name, Delegate function)
        {
            SetNativeCallback(NativeNow.NowChannel_SetCallback, name, function);
        }

        public int StartChannel()
        {
            return NativeNow.NowChannel_Start(NowPointer);
        }

        public int StopChannel()
        {
            return NativeNow.NowChannel_Stop(NowPointer);
        }
    }

    public class NowClipboard : NowChannel
    {
        public NowClipboard(IntPtr iface) : base(iface)
        {
        }
    }

    public class NowChat : NowChannel
    {
        public NowChat(IntPtr iface) : base(iface)
        {
        }

        public int SendText(IntPtr channel, string text, uint flags)
        {
            using (NativeUtf8String utf8 = new NativeUtf8String(text))
            {
                return NativeNow.NowChat_SendText(channel, utf8, flags);
            }
        }

        public void SetFriendlyChatName(IntPtr channel, string friendlyName)
        {
            WithUtf8(friendlyName, p => NativeNow.NowChat_SetFriendlyName(channel, p));
        }

        public string GetRemoteFriendlyName(IntPtr channel)
        {
            return WaykMarshaller.GetUtf8String(NativeNow.NowChat_GetRemoteFriendlyName(channel));
        }
    }

    public class NowFileTransfer : NowChannel
    {
        public NowFileTransfer(IntPtr iface) : base(iface)
        {
        }

        public int SendFile(ref IntPtr session, string filename)
        {
            using (NativeUtf8String utf8 = new NativeUtf8String(filename))
            {
                return NativeNow.NowFileTransfer_SendFile(NowPointer, ref session, utf8);
            }
        }

        public void Suspend(IntPtr session)
        {
            NativeNow.NowFileTransfer_Suspend(NowPointer, session);
        }

        public void Resume(IntPtr session)
        {
            NativeNow.NowFileTransfer_Resume(NowPointer, session);
        }

        public void Cancel(IntPtr session)
        {
            NativeNow.NowFileTransfer_Cancel(NowPointer, session);
        }

        public int Retry(ref IntPtr session, string filename, int sessionId)
        {
            using (NativeUtf8String utf8 = new NativeUtf8String(filename))
            {
                return NativeNow.NowFileTransfer_Retry(NowPointer, ref session, utf8, sessionId);
            }
        }

        public IntPtr GetSessionById(int sessionId)
        {
            return NativeNow.NowFileTransfer_GetSessionById(NowPointer, sessionId);
        }
    }

    /// <summary>Runs commands on the peer; each returns the session whose output, result or abort the callbacks report.</summary>
    public class NowExec : NowChannel
    {
        private const uint StyleCmd = 0;
        private const uint StyleRun = 1;
        private const uint StyleShell = 2;
        private const uint StyleBatch = 3;
        private const uint StylePowerShell = 4;
        private const uint StyleProcess = 5;
        private const uint StyleAppleScript = 6;

        public NowExec(IntPtr iface) : base(iface)
        {
        }

        public IntPtr Cmd(string command)
        {
            return Execute(new ExecParameters { execStyle = StyleCmd, command = command });
        }

        public IntPtr Run(string command)
        {
            return Execute(new ExecParameters { execStyle = StyleRun, command = command });
        }

        public IntPtr Shell(string content, string shell)
        {
            return Execute(new ExecParameters { execStyle = StyleShell, command = content, shell = shell });
        }

        public IntPtr Batch(string content)
        {
            return Execute(new ExecParameters { execStyle = StyleBatch, command = content });
        }

        public IntPtr PowerShell(string content)
        {
            return Execute(new ExecParameters { execStyle = StylePowerShell, command = content });
        }

        public IntPtr StartProcess(string filename, string parameters, string directory)
        {
            return Execute(new ExecParameters { execStyle = StyleProcess, filename = filename, parameters = parameters, directory = directory });
        }

        public IntPtr AppleScript(string content)
        {
            return Execute(new ExecParameters { execStyle = StyleAppleScript, command = content });
        }

        private IntPtr Execute(ExecParameters parameters)
        {
            return NativeNow.NowExec_Execute(NowPointer, ref parameters);
        }
    }
}
