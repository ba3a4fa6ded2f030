/*
 * Connects to a remote host as the side being served, relaying native remote-session callbacks
 * into .NET events and forwarding local keyboard and mouse input back to the host. Initialize
 * builds every native wrapper in a fixed order: on-demand lookup, i18n, Den configuration,
 * license, then the sharee and the objects bound to its pointer. It then registers each pointer in
 * a static context map and hooks native callbacks to static trampolines. Each trampoline resolves
 * its first argument to an instance through that map and raises the matching event. Instance
 * handlers subscribed in Initialize decode graphics, open channels, answer authentication and pack
 * keyboard state. The expected order is Initialize, Connect and Start; Uninitialize frees the
 * sharee and empties the shared map.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;
using Daldevel.Wayk.Native;
using Daldevel.Wayk.Net;
using RestSharp;
using Newtonsoft.Json.Linq;
using AppKit;

namespace WaykSharee
{
    /// <summary>
    /// Holds one session's native wrappers and its input state. Native code never receives a
    /// managed reference to this object: it calls static methods, which find the instance by
    /// looking up a native pointer in contexts. Other code can add handlers to the public events,
    /// but the instance's own handlers are subscribed in Initialize, before any of them.
    /// </summary>
    public class WaykSharee : Sharee, IRendered, IVirtualKeyCodeHandler
    {
        /// <summary>
        /// Maps native object pointers to the instance that owns them, so static callbacks can find
        /// their instance. It is static and shared by every instance. Pointers are added in
        /// Initialize, when a channel opens and when password-free authentication starts.
        /// Uninitialize calls Clear, which also removes entries that belong to other instances.
        /// </summary>
        private static NativeContextDictionary<WaykSharee> contexts = new NativeContextDictionary<WaykSharee>();

        /// <summary>
        /// The static trampolines raise these events. When several handlers return a value, a
        /// multicast invoke hands back only the last handler's result. When an event has no
        /// handler, the trampoline falls back to its own default.
        /// </summary>
        public event AccessControlEnableEventHandler                AccessControlEnable;
        public event AccessControlFailureEventHandler               AccessControlFailure;
        public event FileTransferAbortEventHandler                  FileTransferAbort;
        public event FileTransferCancelReqEventHandler              FileTransferCancelReq;
        public event FileTransferCancelRspEventHandler              FileTransferCancelRsp;
        public event FileTransferFinishEventHandler                 FileTransferFinish;
        public event FileTransferResumeReqEventHandler              FileTransferResumeReq;
        public event FileTransferResumeRspEventHandler              FileTransferResumeRsp;
        public event FileTransferSuspendReqEventHandler             FileTransferSuspendReq;
        public event FileTransferSuspendRspEventHandler             FileTransferSuspendRsp;
        public event FileTransferRetryRspEventHandler               FileTransferRetryRsp;
        public event FileTransferUpdateEventHandler                 FileTransferUpdate;
        public event MouseCursorEventHandler                        MouseCursor;
        public event MousePositionEventHandler                      MousePosition;
        public event MouseStateEventHandler                         MouseState;
        public event OnAssociateInfoEventHandler                    OnAssociateInfo;
        public event OnChannelCloseEventHandler                     OnChannelClose;
        public event OnChannelOpenEventHandler                      OnChannelOpen;
        public event OnCloseEventHandler                            OnClose;
        public event OnSurfaceListRequestEventHandler               OnSurfaceListRequest;
        public event OnSurfaceListResponseEventHandler              OnSurfaceListResponse;
        public event OnTerminatedEventHandler                       OnTerminated;
        public event OnUpdateEventHandler                           OnUpdate;
        public event OnVerifyCertificateEventHandler                OnVerifyCertificate;
        public event OnAuthBeginEventHandler                        OnAuthBegin;
        public event OnAuthFailureEventHandler                      OnAuthFailure;
        public event OnAuthSuccessEventHandler                      OnAuthSuccess;
        public event OnExecAbortEventHandler                        OnExecAbort;
        public event OnExecResultEventHandler                       OnExecResult;
        public event OnOutputEventHandler                           OnOutput;
        public event OnKeyboardGetToggleKeysEventHandler            OnKeyboardGetToggleKeys;
        public event OnKeyboardKeyStateEventHandler                 OnKeyboardKeyState;
        public event OnKeyboardOuputEventHandler                    OnKeyboardOuput;
        public event OnKeyboardToggleEventHandler                   OnKeyboardToggle;
        public event OnPfpAnswerChallengeEventHandler               OnPfpAnswerChallenge;
        public event OnPfpChallengeEventHandler                     OnPfpChallenge;
        public event OnShowEventHandler                             OnShow;
        public event OnNameChangeEventHandler                       OnNameChange;
        public event OnSyncEventHandler                             OnSync;
        public event OnTextEventHandler                             OnText;
        public event OnDenClientStateChangedHandler                 OnDenClientOnStateChange;

        public const int KeyDown = 0x4000;
        public const int KeyExtended = 0x0100;
        public const int KeyUp = 0x8000;

        public const int MouseDown = 0x8000;
        public const int MouseMove = 0x0800;
        public const int MouseWheelDown = 0x0200;
        public const int MouseWheelUp = 0x0300;
        public const int MouseLeft = 0x01;
        public const int MouseRight = 0x02;
        public const int MouseMiddle = 0x04;

        public const ushort VK_CAPITAL = 0x14;
        public const ushort VK_CONTROL = 0xA2;
        public const ushort VK_LSHIFT = 0xA0;
        public const ushort VK_LWIN = 0x15B;
        public const ushort VK_MENU = 0xA4;
        public const ushort VK_TAB = 0x09;

        /// <summary>
        /// Wrappers tied to the sharee are built with nowSharee.NowPointer. The clipboard, file
        /// transfer, exec and chat wrappers stay null until their channel opens. nowPfp stays null
        /// until type-1 authentication begins.
        /// </summary>
        private NowSharee nowSharee = null;
        private NowAuth nowAuth = null;
        private NowAccess nowAccess = null;
        private NowInput nowInput = null;
        private NowKeyboard nowKeyboard = null;
        private NowPfp nowPfp = null;
        private NowClipboard nowClipboard = null;
        private NowFileTransfer nowFileTransfer = null;
        private NowExec nowExec = null;
        private NowCodec nowCodec = null;
        private NowSurfaceManager nowSurfaceManager = null;
        private NowDen nowDen = null;
        private NowLicense nowLicense = null;
        private NowApp nowApp = null;
        private NowChat nowChat = null;
        private NowCapabilities nowCapabilities;

        /// <summary>
        /// Button state shared by press, move and release. A move resends whatever the last press
        /// stored, so a drag carries the pressed button. The public SendMouseEvent and
        /// SendMouseScrollEvent also overwrite this field.
        /// </summary>
        private byte currentMouseFlags = 0;

        // last virtual key code sent, including the extended flag
        private int toggleKey = 0;
        /// <summary>
        /// True when the most recent SendKeyboardKeys call was a press.
        /// WaykSharee_KeyboardGetToggleKeys reads it together with toggleKey.
        /// </summary>
        private bool keyDown = false;

        /// <summary>
        /// Start and WaykSharee_OnUpdate both dereference this property. It must therefore be
        /// assigned before Start runs and before any graphics update arrives.
        /// </summary>
        public IRenderer Renderer { get; set; }

        public WaykShareeSettings Settings { get; set; }

        public NSImage CursorImage { get; set; } = null;


        /// <summary>
        /// Only stores the settings. Native objects are created later, in Initialize, which also
        /// writes DenAddress and Hostname back into this same settings object when an on-demand ID
        /// is set.
        /// </summary>
        public WaykSharee(WaykShareeSettings settings)
        {
            Settings = settings;
        }

        protected override WaykView.Result Initialize()
        {
            // The app object comes first because LoadLicense, ReleaseApp and
            // GetIsEnterpriseVersion all go through it.
            nowApp = new NowApp();

            // Pull Den Settings from the ID Server if on demand
            if (string.IsNullOrWhiteSpace(Settings.UniqueID) == false)
            {
                try
                {
                    RestClient client = new RestClient(Settings.LinkServiceUrl);
                    RestRequest request = new RestRequest("key/" + Settings.UniqueID, Method.GET);

                    IRestResponse response = client.Execute(request);

                    // A null response or any status other than OK leaves the settings as
                    // configured. The Den setup that follows then uses the original DenAddress.
                    if (response != null && response.StatusCode == System.Net.HttpStatusCode.OK)
                    {
                        JObject Result = JObject.Parse(response.Content);
                        Settings.DenAddress = Result.GetValue("denUrl").Value<string>();
                        Settings.Hostname = Result.GetValue("targetId").Value<string>();
                    }
                }
                catch (Exception e)
                {
                    // Request or JSON parse failures escape Initialize. Everything after this
                    // point, including the i18n, Den and sharee setup, is then never created.
                    throw (e);
                }
            }

            // The language is set on the shared i18n object before NowI18n_Init runs. The using
            // block releases the native UTF-8 copy right after the set call.
            IntPtr i18n = NativeNow.NowI18n_Get(false);

            using (NativeUtf8String language = new NativeUtf8String(Settings.Language))
            {
                NativeNow.NowI18n_SetLanguage(i18n, language);
            }

            NativeNow.NowI18n_Init(i18n);

            nowDen = new NowDen();

            // URL, enabled flag and on-demand mode are written between EditEnter and EditLeave.
            // StartDen runs after EditLeave, so it starts with the values edited here.
            EditEnter();
            SetUrl(Settings.DenAddress);
            SetEnabled(Settings.UseWaykDen);
            SetOnDemand(true);
            EditLeave();

            StartDen();

            // Keyboard, license and capabilities wrappers do not depend on the sharee, so they are
            // built before it. Only the keyboard wrapper has callbacks registered below.
            nowKeyboard = new NowKeyboard();
            nowLicense = new NowLicense();
            nowCapabilities = new NowCapabilities();

            // Load current license
            LoadLicense();

            // Every wrapper after the sharee receives nowSharee.NowPointer, so the sharee must
            // exist before any of them.
            nowSharee = new NowSharee(Settings);
            nowAuth = new NowAuth(nowSharee.NowPointer);
            nowAccess = new NowAccess(nowSharee.NowPointer);
            nowInput = new NowInput(nowSharee.NowPointer);
            nowCodec = new NowCodec(nowSharee.NowPointer);
            nowSurfaceManager = new NowSurfaceManager(nowSharee.NowPointer);

            // We must register the callbacks manually from the Sharee Object to avoid double delegating

            contexts.Add(nowSharee.NowPointer, this);
            contexts.Add(nowAuth.NowPointer, this);
            contexts.Add(nowAccess.NowPointer, this);
            contexts.Add(nowInput.NowPointer, this);
            contexts.Add(nowKeyboard.NowPointer, this);

            {
                // Always register callbacks in context of WaykSharee objects

                nowSharee.RegisterCallback("ChannelOpen", onChannelOpenCallback);
                nowSharee.RegisterCallback("ChannelClose", onChannelCloseCallback);
                nowSharee.RegisterCallback("GraphicsUpdate", onUpdateCallback);
                nowSharee.RegisterCallback("OnSurfaceListReq", onSurfaceListRequestCallback);
                nowSharee.RegisterCallback("Terminated", onTerminatedCallback);
                nowSharee.RegisterCallback("VerifyCertificate", onVerifyCertificateCallback);
                nowSharee.RegisterCallback("OnAssociateInfo", onAssociateInfoCallback);

                nowAuth.RegisterCallback("OnClientBegin", onAuthBeginCallback);
                nowAuth.RegisterCallback("OnSuccess", onAuthSuccessCallback);
                nowAuth.RegisterCallback("OnFailure", onAuthFailureCallback);

                nowAccess.RegisterCallback("OnEnable", accessControlEnableCallback);
                nowAccess.RegisterCallback("OnFailure", accessControlFailureCallback);

                nowInput.RegisterCallback("OnMousePosition", mousePositionCallback);
                nowInput.RegisterCallback("OnMouseCursor", mouseCursorCallback);
                nowInput.RegisterCallback("OnMouseState", mouseStateCallback);

                nowKeyboard.RegisterCallback("OnOutput", onKeyboardOuputCallback);
                nowKeyboard.RegisterCallback("OnToggle", onKeyboardToggleCallback);
                nowKeyboard.RegisterCallback("GetToggleKeys", onKeyboardGetToggleKeysCallback);
                nowKeyboard.RegisterCallback("GetKeyState", onKeyboardKeyStateCallback);
            }

            // These subscriptions give the trampolines real handlers. Without them, for example,
            // OnAuthBeginCallback would return 0 and no authentication type would be configured.
            OnAuthBegin += WaykSharee_OnAuthBegin;
            OnChannelOpen += WaykSharee_OnChannelOpen;
            OnChannelClose += WaykSharee_OnChannelClose;
            OnUpdate += WaykSharee_OnUpdate;
            OnSurfaceListRequest += WaykSharee_OnSurfaceListRequest;
            OnAuthSuccess += WaykSharee_OnAuthSuccess;
            OnAuthFailure += WaykSharee_OnAuthFailure;
            OnPfpChallenge += WaykSharee_OnPfpChallenge;

            MouseCursor += WaykSharee_OnMouseCursor;

            OnKeyboardKeyState += WaykSharee_KeyboardKeyState;
            OnKeyboardToggle += WaykSharee_KeyboardToggle;
            OnKeyboardOuput += WaykSharee_KeyboardOuput;
            OnKeyboardGetToggleKeys += WaykSharee_KeyboardGetToggleKeys;

            return base.Initialize();
        }

        /// <summary>
        /// A positive result from nowSharee.Connect with the configured AuthTimeout counts as
        /// success, with an empty error text.
        /// </summary>
        protected override WaykView.Result Connect()
        {
            if (nowSharee.Connect(Settings.AuthTimeout) > 0)
            {
                return new WaykView.Result(true, new WaykView.Error(string.Empty));
            }

            // On failure, reads the sharee's status code and converts the native status text to a
            // managed string with ANSI decoding, for use as the error message.
            uint status = GetStatus(nowSharee.NowPointer);
            return new WaykView.Result(false, new WaykView.Error(Marshal.PtrToStringAnsi(GetText((int)status))));
        }

        /// <summary>
        /// Surface dimensions are read from the connected sharee. The renderer and codec are sized
        /// to them before nowSharee.Start, so that graphics updates after Start decode into a
        /// buffer of the surface size.
        /// </summary>
        protected override WaykView.Result Start()
        {
            // If Initialize never created the sharee or codec, this step is skipped and only the
            // base Start runs.
            if (nowSharee != null && nowCodec != null)
            {
                uint width = nowSharee.GetSurfaceWidth();
                uint height = nowSharee.GetSurfaceHeight();

                Renderer.Width = width;
                Renderer.Height = height;

                InitializeRender(width, height);
                nowCodec.SetSize(width, height);

                nowSharee.Start();
            }

            return base.Start();
        }

        /// <summary>
        /// Adds no native work of its own and returns the base class result directly.
        /// </summary>
        protected override WaykView.Result Stop()
        {

            return base.Stop();
        }

        /// <summary>
        /// Adds no native work of its own and returns the base class result directly.
        /// </summary>
        protected override WaykView.Result Disconnect()
        {
            return base.Disconnect();
        }

        protected override WaykView.Result Uninitialize()
        {
            // Frees the native sharee if one was created. The other wrappers are not freed here.
            if (nowSharee != null)
            {
                nowSharee.Free();
            }

            // Because contexts is static, this removes the mappings of every instance. Any later
            // native callback then only logs an invalid context and returns 0.
            contexts.Clear();

            return base.Uninitialize();
        }
        #region CallBacks

        /// <summary>
        /// The width and height parameters are not used. The renderer builds its own buffer, as the
        /// existing comment notes.
        /// </summary>
        public void InitializeRender(uint width, uint height)
        {
            // Buffer and NativeBuffer is initialized in the Renderer when BuildView gets called from WaykView.DoRender(width, height)
            Renderer.InitializeRender();
        }

        /// <summary>
        /// Supplies Settings.Answer to the pfp object and returns true. OnPfpChallengeCallback
        /// turns true into 1 for native code.
        /// </summary>
        private bool WaykSharee_OnPfpChallenge(IntPtr context, IntPtr pfp, IntPtr challenge)
        {
            nowPfp.SetAnswer(Settings.Answer);
            return true;
        }

        ///<summary>
        /// Return the challenge question
        ///</summary>
        public string GetQuestion()
        {
            // nowPfp exists only after WaykSharee_OnAuthBegin has handled authentication type 1.
            // Calling this earlier dereferences null.
            return nowPfp.GetQuestion();
        }

        public int GetAssociateInfoFlags(IntPtr info)
        {
            // Copies the native associate-info message into a managed struct with sequential
            // layout and returns its flags field, widened from ushort to int.
            NowAssociateInfoMessageStruct infoStuff = (NowAssociateInfoMessageStruct)Marshal.PtrToStructure(info, typeof(NowAssociateInfoMessageStruct));

            return infoStuff.flags;
        }

        public int SendAssociateRequest(IntPtr sharee, IntPtr info)
        {
            // Reads the sessionId from the same native message and sends an associate request with
            // 0 as the second argument. The native return code is passed back unchanged.
            NowAssociateInfoMessageStruct infoStuff = (NowAssociateInfoMessageStruct)Marshal.PtrToStructure(info, typeof(NowAssociateInfoMessageStruct));
            return nowSharee.SendAssociateRequest(sharee, 0, infoStuff.sessionId);
        }
        #endregion CallBacks

        #region Wrapper Utilities

        ///<summary>
        /// Return the available display Id as Key and the Friendly formatted name as value
        ///</summary>
        public Dictionary<string, ushort> GetAvailableDisplays()
        {
            // Despite the summary, keys are the formatted names from SetSurfaceName and values are
            // the surface IDs. Dictionary.Add throws ArgumentException if two surfaces format to
            // the same name.
            Dictionary<string, ushort> availableDisplays = new Dictionary<string, ushort>();

            foreach (NowSurfaceDefStruct surface in nowSurfaceManager.GetSurfaces())
            {
                availableDisplays.Add(SetSurfaceName(surface), surface.surfaceId);
            }

            return availableDisplays;
        }

        ///<summary>
        /// Translate in the current language
        ///</summary>
        public string T(string value)
        {
            // Converts the text to native UTF-8, translates it through NowT and converts the
            // result back while the input copy is still alive. The using block disposes the copy
            // afterwards.
            using (NativeUtf8String utf8Value = new NativeUtf8String(value))
            {
                return WaykMarshaller.GetUtf8String(NativeNow.NowT(utf8Value));
            }
        }
        private string SetSurfaceName(NowSurfaceDefStruct surface)
        {
            // Width and height come from the rect as right minus left and bottom minus top. For
            // surface 1 with rect {0, 0, 1920, 1080}, this gives "[1] 1920x1080 +0+0".
            int width = surface.rect[2] - surface.rect[0];
            int height = surface.rect[3] - surface.rect[1];

            return string.Format("[{0}] {1}x{2} {3}{4}{5}{6}", surface.surfaceId,
                                 width, height,
                                 surface.rect[0] < 0 ? "" : "+", surface.rect[0],
                                 surface.rect[1] < 0 ? "" : "+", surface.rect[1]);
        }

        /// <summary>
        /// Both authentication result handlers only acknowledge with 1 and take no other action.
        /// </summary>
        private int WaykSharee_OnAuthSuccess(IntPtr ctx, IntPtr success)
        {
            return 1;
        }

        private int WaykSharee_OnAuthFailure(IntPtr ctx, IntPtr success)
        {
            return 1;
        }

        private int WaykSharee_OnSurfaceListRequest(IntPtr ctx, IntPtr listReq)
        {
            // Copies the native list request using its 2-byte-packed layout. Only the desktop
            // width and height are read from it.
            NowSurfaceListReqMsgStruct surfacereq = (NowSurfaceListReqMsgStruct)Marshal.PtrToStructure(listReq, typeof(NowSurfaceListReqMsgStruct));

            uint desktopWidth = surfacereq.desktopWidth;
            uint desktopHeight = surfacereq.desktopHeight;

            // Reset dirty SurfaceManager, can't blindly assume that a click on display array will be the same anymore
            // Codec is also reset to refresh the decoding buffer, we enforce that the user MUST keyframe after a surface change in case he had opted for low refresh rate
            Reset();
            // The codec is reset before it is resized, so it decodes at the new desktop size from
            // a fresh buffer.
            SetSize(desktopWidth, desktopHeight);

            return 1;
        }

        private int WaykSharee_OnUpdate(IntPtr ctx, IntPtr graphics)
        {
            // Copies the update header out of native memory. The pixel payload remains behind the
            // updateData pointer, with a length of updateSize.
            NowUpdateGraphicsMessage message = (NowUpdateGraphicsMessage)Marshal.PtrToStructure(graphics, typeof(NowUpdateGraphicsMessage));
            // Decodes directly into the renderer's buffer, using its stride for row length. The
            // four updateRect values and the codecId are passed through unchanged.
            nowCodec.Decode(Renderer.Buffer, Renderer.Stride, message.updateRect[0], message.updateRect[1], message.updateRect[2], message.updateRect[3], message.updateData, message.updateSize, message.codecId);

            // Send a targeted render request to prevent unnecessary lag
            Renderer.Update(new CoreGraphics.CGRect((float)message.updateRect[0], (float)message.updateRect[1], (float)message.updateRect[2], (float)message.updateRect[3]));

            return 1;
        }

        /// <summary>
        /// Decodes the channel name from UTF-8 and stops the matching wrapper. The wrapper must
        /// have been created by the matching open handler. Names not listed here, including chat,
        /// are ignored, and the handler returns 1.
        /// </summary>
        private int WaykSharee_OnChannelClose(IntPtr channel, IntPtr name, uint id, IntPtr iface)
        {
            string channelName = WaykMarshaller.GetUtf8String(name);

            if (channelName == "NowClipboard")
            {
                nowClipboard.StopChannel();
            }
            else if (channelName == "NowFileTransfer")
            {
                nowFileTransfer.StopChannel();
            }
            else if (channelName == "NowExec")
            {
                nowExec.StopChannel();
            }

            return 1;
        }

        /// <summary>
        /// Creates the wrapper for a newly opened channel from the native interface pointer. An
        /// unknown channel name falls through, and the handler returns 1 with no wrapper created.
        /// </summary>
        private int WaykSharee_OnChannelOpen(IntPtr channel, IntPtr name, uint id, IntPtr iface)
        {
            string channelName = WaykMarshaller.GetUtf8String(name);

            if (channelName == "NowClipboard")
            {
                // The clipboard wrapper is started but not added to contexts, because no clipboard
                // callbacks are registered.
                nowClipboard = new NowClipboard(iface);
                nowClipboard.StartChannel();
            }
            else if (channelName == "NowFileTransfer")
            {
                nowFileTransfer = new NowFileTransfer(iface);

                // Callbacks are set before StartChannel. The wrapper's pointer is then added to
                // contexts so that the file transfer trampolines, which look up their channel
                // argument, resolve to this instance.
                nowFileTransfer.SetCallback("OnUpdate", fileTransferUpdateCallback);
                nowFileTransfer.SetCallback("OnFinish", fileTransferFinishCallback);
                nowFileTransfer.SetCallback("OnSuspendRsp", fileTransferSuspendRspCallback);
                nowFileTransfer.SetCallback("OnResumeRsp", fileTransferResumeRspCallback);
                nowFileTransfer.SetCallback("OnCancelRsp", fileTransferCancelRspCallback);
                nowFileTransfer.SetCallback("OnRetryRsp", fileTransferRetryRspCallback);
                nowFileTransfer.SetCallback("OnAbort", fileTransferAbortCallback);

                nowFileTransfer.StartChannel();

                contexts.Add(nowFileTransfer.NowPointer, this);
            }
            else if (channelName == "NowExec")
            {
                // The exec wrapper gets its result, abort and output callbacks and a context
                // entry. The trampolines look up the first argument, execChannel, against this
                // pointer.
                nowExec = new NowExec(iface);

                nowExec.SetCallback("OnResult", onExecResultCallback);
                nowExec.SetCallback("OnAbort", onExecAbortCallback);
                nowExec.SetCallback("OnOutput", onOutputCallback);

                contexts.Add(nowExec.NowPointer, this);

            }
            else if (channelName == "NowChat")
            {
                // The chat wrapper is registered the same way, so chat trampolines can resolve
                // their ctx argument to this instance.
                nowChat = new NowChat(iface);

                nowChat.SetCallback("OnNameChange", onNameChangeCallback);
                nowChat.SetCallback("OnSync", onSyncCallback);
                nowChat.SetCallback("OnText", onTextCallback);

                contexts.Add(nowChat.NowPointer, this);
            }

            return 1;
        }

        private int WaykSharee_OnAuthBegin(IntPtr auth)
        {
            // Picks the authentication setup from Settings.AuthType: 1, 2 or 8. Any other value,
            // or type 1 when the native side does not support it, returns 0.
            int authType = Settings.AuthType;

            if (authType == 1 && nowAuth.IsSupported(1))
            {
                string friendlyName = Settings.FriendlyName;
                string friendlyText = Settings.FriendlyText;

                // The type is set and Init is called before the pfp object is fetched from
                // nowAuth. That object is then registered in contexts before its challenge
                // callback, so the callback can find this instance.
                nowAuth.SetType(1);
                nowAuth.Init();

                nowPfp = new NowPfp(nowAuth.GetPfp());

                contexts.Add(nowPfp.NowPointer, this);

                nowPfp.SetFriendlyName(friendlyName);
                nowPfp.SetFriendlyText(friendlyText);

                nowPfp.RegisterCallback("OnPfpChallenge", onPfpChallengeCallback);

                return 1;
            }
            else if (authType == 2)
            {
                // Type 2 sets only the password. Type 8 below sets both username and password. In
                // each case SetType and Init follow the credentials.
                nowAuth.SetPassword(Settings.Password);
                nowAuth.SetType(authType);
                nowAuth.Init();

                return 1;
            }
            else if (authType == 8)
            {
                nowAuth.SetUsername(Settings.Username);
                nowAuth.SetPassword(Settings.Password);
                nowAuth.SetType(authType);
                nowAuth.Init();

                return 1;
            }

            // Reached for unsupported types. OnAuthBeginCallback passes the 0 back to native code
            // unchanged.
            return 0;
        }

        #endregion CallBacks

        #region IVirtualKeyCodeHandler

        public bool HandleVirtualKeyCodeDown(UInt32 virtualKeyCode)
        {
            // Sends a key press, then reports the code as handled by returning true, whatever the
            // native result.
            SendKeyboardKeys(virtualKeyCode, true);

            return true;
        }

        public bool HandleVirtualKeyCodeUp(UInt32 virtualKeyCode)
        {
            // Sends a key release and returns true, matching the press handler.
            SendKeyboardKeys(virtualKeyCode, false);

            return true;
        }

        public void SendKeyboardKeys(UInt32 code, bool keydown)
        {
            // The press flag is stored before the code is modified, so
            // WaykSharee_KeyboardGetToggleKeys sees the state of this call.
            int down = keydown == true ? 1 : 0;
            keyDown = keydown;

            // extend some VK that are not considered extended but should be

            bool forceExtended = false;
            // Only the low 8 bits decide whether the extended bit is forced. A code that already
            // carries higher bits is still checked on its low byte.
            UInt32 lowVirtualKeyCode = code & 0xff;

            // Low bytes from 0x21 to 0x28, and from 0x5B to 0x5D, get the 0x0100 bit. For example,
            // 0x25 becomes 0x125, while 0x15B keeps its value because the bit is already set.
            if (lowVirtualKeyCode >= 0x21 && lowVirtualKeyCode <= 0x28)
            {
                // VK_PRIOR (VK_PAGE_UP) till VK_DOWN
                forceExtended = true;
            }
            else if (lowVirtualKeyCode >= 0x5B && lowVirtualKeyCode <= 0x5D)
            {
                forceExtended = true;
            }

            // This compares the whole code, not the low byte, so only exactly 0xA1 clears the
            // flag.
            if (code == 0xA1)
            {
                // let's avoid forcing extended key by accident
                forceExtended = false;
            }

            if (forceExtended)
            {
                code |= 0x00000100;
            }

            // toggleKey keeps the code with any forced extended bit. The toggle-key check
            // therefore compares against the exact value that was sent.
            toggleKey = (int)code;

            // The press flag is sent as 1 or 0. The code is cast to ushort, so bits above 16 are
            // dropped before it reaches the native keyboard.
            nowKeyboard.Input((byte)down, (ushort)code);
        }

        /// <summary>
        /// Reports every key state as 0, whatever key the native side asks about.
        /// </summary>
        private int WaykSharee_KeyboardKeyState(IntPtr ctx, IntPtr keyboard, uint key)
        {
            return 0;
        }

        private int WaykSharee_KeyboardOuput(IntPtr ctx, IntPtr keyboard, uint output)
        {
            // The packed value holds the press flag in bits 16 to 23 and the key code in the low
            // 16 bits. For 0x00010125, down is 1 and the key code is 0x0125.
            byte down = (byte)((output >> 16) & 0xFF);
            ushort virtualKeyCode = (ushort)((output >> 0) & 0xFFFF);

            if (NativeNow.NowInput_IsEnabled(nowInput.NowPointer) == false)
            {
                return 1; // do nothing if view-only option is checked or view is not displayed
            }

            // The native return code of the keyboard event is returned as the callback result.
            return nowSharee.SendKeyboardEvent(down, virtualKeyCode);
        }

        private int WaykSharee_KeyboardToggle(IntPtr ctx, IntPtr keyboard, uint toggle)
        {
            // Uses the same packing as keyboard output. The toggle is forwarded only when input is
            // enabled, and the handler returns 1 otherwise.
            byte down = (byte)((toggle >> 16) & 0xFF);
            ushort virtualKeyCode = (ushort)((toggle >> 0) & 0xFFFF);

            if (NativeNow.NowInput_IsEnabled(nowInput.NowPointer) == false)
            {
                return 1; // do nothing if view-only option is checked or view is not displayed
            }

            return nowSharee.SendToggleEvent(down, virtualKeyCode);
        }

        private ushort WaykSharee_KeyboardGetToggleKeys(IntPtr ctx, IntPtr keyboard)
        {
            // Reports a lock flag only for the most recently sent key, and only if that call was a
            // press. After pressing 0x14 the result is 0x04; after releasing it, 0. At most one
            // flag is ever set.
            int toggleFlags = 0;
			
            if (toggleKey == 0x0091 && keyDown)
            {
                toggleFlags |= 0x01; // scroll lock
            }
            else if (toggleKey == 0x0090 && keyDown)
			{
                toggleFlags |= 0x02; // num lock
            }
            else if (toggleKey == 0x0014 && keyDown)
			{
                toggleFlags |= 0x04; // caps lock
            }
            else if (toggleKey == 0x0015 && keyDown)
			{
                toggleFlags |= 0x08; // kana lock
            }

            return (ushort)toggleFlags;
        }
        #endregion

        #region IMouse

        public bool HandleMouseDown(MouseButtons buttons, MouseButtons button, int x, int y)
        {
            // Stores the press flags so that later moves repeat them, then sends them with the
            // position. Only the button that changed is used to build the flags.
            currentMouseFlags = (byte)GetMouseFlags(button, true);

            // Send to WaykSharee
            nowSharee.SendMouseEvent(currentMouseFlags, x, y);

            return true;
        }

        public bool HandleMouseUp(MouseButtons buttons, MouseButtons button, int x, int y)
        {
            // Clears the stored flags, so moves after a release are sent without a button.
            currentMouseFlags = 0;

            // Send to WaykSharee
            nowSharee.SendMouseEvent(currentMouseFlags, x, y);

            return true;
        }

        public bool HandleMouseMove(MouseButtons buttons, int x, int y)
        {
            // Send to WaykSharee
            nowSharee.SendMouseEvent(currentMouseFlags, x, y);

            return true;
        }

        public bool HandleMouseScroll(MouseButtons buttons, int x, int y, int delta)
        {
            // Send to WaykSharee
            nowSharee.SendMouseScrollEvent(0, 0, delta);
            return true;
        }

        private int GetMouseFlags(MouseButtons button, bool down)
        {
            // Sets the MouseDown bit for a press and combines it with the single button flag
            // below.
            return (down ? MouseDown : 0) | GetMouseButtonFlags(button);
        }

        private int GetMouseButtonFlags(MouseButtons button)
        {
            // Each check overwrites the previous one rather than combining them. If several
            // buttons are set, Middle takes precedence over Right, and Right over Left. With no
            // known button the result is 0.
            int nowButtons = 0;

            if (button.HasFlag(MouseButtons.Left))
            {
                nowButtons = MouseLeft;
            }
            if (button.HasFlag(MouseButtons.Right))
            {
                nowButtons = MouseRight;
            }
            if (button.HasFlag(MouseButtons.Middle))
            {
                nowButtons = MouseMiddle;
            }

            return nowButtons;
        }

        private int WaykSharee_OnMouseCursor(IntPtr ctx, IntPtr input, IntPtr cursorPtr)
        {
            // Builds an NSImage from the native cursor data and replaces CursorImage, then
            // acknowledges with 1.
            CursorImage = CursorHelper.CreateCursor(cursorPtr);

            return 1;
        }

        #endregion

        public ushort GetSurfaceId()
        {
            // Returns the surface currently selected in the native surface manager.
            return nowSurfaceManager.GetSurfaceId();
        }

        public void SetSurface(ushort id)
        {
            // Might want to put that somewhere else later but WaykSharee is the closest we've got to that in this sample, since it's wayk specific
            nowSurfaceManager.SetSurface(id);

            // PTR for current surface
            IntPtr ptr = nowSurfaceManager.GetSurface(id);

            NowSurfaceDefStruct surface = (NowSurfaceDefStruct)Marshal.PtrToStructure(ptr, typeof(NowSurfaceDefStruct));

            int width = surface.rect[2];
            int height = surface.rect[0];
        }

        public void ToggleViewOnlyMode()
        {
            // Calls the native view-only setter. GetViewOnlyMode reads back the resulting state.
            nowInput.SetViewOnlyMode();
        }

        /// <summary>
        /// Intentionally empty; the renderer can already draw at any size.
        /// </summary>
        public void SetRenderNewSize(float ratio)
        {
            // Probably not for OSX, since we can always render at a new size
        }

        public void SendMouseEvent(byte flag, int x, int y)
        {
            // Overwrites the shared flags, so the next HandleMouseMove sends these flags rather
            // than the last press.
            currentMouseFlags = flag;

            nowSharee.SendMouseEvent(currentMouseFlags, x, y);
        }

        public void SendMouseScrollEvent(byte flag, int x, int y)
        {
            // Also overwrites the shared mouse flags before sending, as SendMouseEvent does.
            currentMouseFlags = flag;

            nowSharee.SendMouseScrollEvent(currentMouseFlags, x, y);
        }

        public bool GetViewOnlyMode()
        {
            return nowInput.GetViewOnlyMode();
        }

        public bool GetAccessControlEnabled(int id)
        {
            // Access queries and requests forward the id to the access-control wrapper created in
            // Initialize. Their results arrive through the AccessControlEnable and
            // AccessControlFailure events.
            return nowAccess.IsEnabled(id);
        }

        public bool GetAccessControlCanEnabled(int id)
        {
            return nowAccess.CanEnable(id);
        }

        public void SendRequest(int id)
        {
            nowAccess.SendRequest(id);
        }

        public string GetReasonText(int id, int reason)
        {
            // The native reason text is decoded as ANSI into a managed string.
            return Marshal.PtrToStringAnsi(nowAccess.GetReasonText(id, reason));
        }

        public void StartFileTransferChannel()
        {
            // These calls require the file transfer channel to be open, because nowFileTransfer is
            // created only in WaykSharee_OnChannelOpen.
            nowFileTransfer.StartChannel();
        }

        public void StopFileTransferChannel()
        {
            nowFileTransfer.StopChannel();
        }

        public int SendFile(ref IntPtr session, string filename)
        {
            // The native side writes the new session handle into session, and that handle is what
            // the query methods below take.
            return nowFileTransfer.SendFile(ref session, filename);
        }

        public ulong GetTransferSize(IntPtr session)
        {
            // Reads the total byte count for the transfer session from native code. GetFileSize
            // below returns the file's size.
            return NativeNow.NowFileTransferSessionContext_GetTransferSize(session);
        }

        public int GetSessionId(IntPtr session)
        {
            return NativeNow.NowFileTransferSessionContext_GetId(session);
        }

        public void SuspendFileTransfer(IntPtr session)
        {
            nowFileTransfer.Suspend(session);
        }

        public void ResumeFileTransfer(IntPtr session)
        {
            nowFileTransfer.Resume(session);
        }

        public void CancelFileTransfer(IntPtr session)
        {
            nowFileTransfer.Cancel(session);
        }

        public void RetryFileTransfer(ref IntPtr session, string filename, int sessionId)
        {
            // The session reference may be replaced with a new handle for the retried transfer of
            // filename under the given sessionId.
            nowFileTransfer.Retry(ref session, filename, sessionId);
        }

        public IntPtr GetSessionById(int sessionId)
        {
            return nowFileTransfer.GetSessionById(sessionId);
        }

        public IntPtr SendCommand(string command)
        {
            // The exec calls require the NowExec channel to be open. Each returns a native session
            // pointer; results and output arrive through OnExecResult, OnExecAbort and OnOutput.
            return nowExec.Cmd(command);
        }

        public IntPtr SendRun(string command)
        {
            return nowExec.Run(command);
        }

        public IntPtr SendShell(string content, string shell)
        {
            return nowExec.Shell(content, shell);
        }

        public IntPtr SendBatch(string content)
        {
            return nowExec.Batch(content);
        }

        public IntPtr SendPowerShell(string content)
        {
            return nowExec.PowerShell(content);
        }

        public IntPtr SendStartProcess(string filename, string parameters, string directory)
        {
            return nowExec.StartProcess(filename, parameters, directory);
        }

        public IntPtr SendAppleScript(string content)
        {
            return nowExec.AppleScript(content);
        }

        public IntPtr GetCertStore()
        {
            // GetCertStore and ReleaseCertStore wrap the native certificate store. AddException
            // and GetRawData take the store and certificate pointers it hands out.
            return NativeNow.NowCertStore_Get();
        }

        public int AddException(IntPtr store, IntPtr cert, string hostname, int port)
        {
            // The hostname is copied to UTF-8 only for the duration of the native call.
            using (NativeUtf8String utf8host = new NativeUtf8String(hostname))
            {
                return NativeNow.NowCertStore_AddException(store, cert, utf8host);
            }
        }

        public void ReleaseCertStore()
        {
            NativeNow.NowCertStore_Release();
        }

        ///<summary>
        /// returns the length of the cert raw data
        ///</summary>
        public IntPtr GetRawData(IntPtr cert, ref IntPtr data)
        {
            // The native call fills data with a pointer to the raw certificate bytes; its return
            // value is passed through unchanged.
            return NativeNow.NowCert_GetRawData(cert, ref data);
        }

        public int Closing(IntPtr sharee)
        {
            return NativeNow.NowSharee_Closing(sharee);
        }

        public uint GetStatus(IntPtr sharee)
        {
            // Queries the status of the given sharee pointer through the wrapper. Connect uses
            // this to build its error text.
            return nowSharee.GetStatus(sharee);
        }

        public IntPtr GetText(int status)
        {
            // The status is cast to uint for the native lookup, and the pointer to the text is
            // returned unconverted.
            return NativeNow.NowStatus_GetText((uint)status);
        }

        public void Close(IntPtr sharee, int status)
        {
            nowSharee.Close(sharee, status);
        }

        public void FreeSharee()
        {
            // The keyboard is freed before the sharee. Uninitialize also frees the sharee but
            // leaves the keyboard alone.
            nowKeyboard.Free();
            nowSharee.Free();
        }

        #region FileTransferInformation

        public IntPtr GetFileName(IntPtr session)
        {
            // Returns the native file name pointer without converting it to a managed string.
            return NativeNow.NowFileTransferSessionContext_GetFileName(session);
        }

        public ulong GetFileSize(IntPtr session)
        {
            return NativeNow.NowFileTransferSessionContext_GetFileSize(session);
        }

        #endregion FileTransferInformation

        public uint GetVirtualKeyCodeFromKeyCode(uint keycode, uint flags)
        {
            // Converts a platform key code and modifier flags to a virtual key code through the
            // input wrapper. The result can be fed to SendKeyboardKeys.
            return nowInput.GetVirtualKeyCodeFromKeyCode(keycode, flags);
        }

        #region WaykDen

        public void EditEnter()
        {
            // Den changes are made between EditEnter and EditLeave, as Initialize does with
            // SetUrl, SetEnabled and SetOnDemand.
            nowDen.EditEnter();
        }

        public int SetUrl(string url)
        {
            return nowDen.SetUrl(url);
        }

        public int SetEnabled(Boolean enabled)
        {
            return nowDen.SetEnabled(enabled);
        }

        public Boolean EditLeave()
        {
            return nowDen.EditLeave();
        }

        public void SetSettings()
        {
            // Passes the native settings pointer of the sharee, so nowSharee must already exist.
            nowDen.SetSettings(nowSharee.NowShareeSettings.NowPointer);
        }

        public void RegisterCallback(string name, Delegate function)
        {
            // Forwards the callback to the Den wrapper. It does not go through contexts or the
            // static trampolines.
            nowDen.RegisterCallback(name, function);
        }

        public int SetOnDemand(Boolean onDemand)
        {
            return nowDen.SetOnDemand(onDemand);
        }

        public int StartDen()
        {
            return nowDen.Start();
        }

        #endregion WaykDen

        #region License

        public int ParseLicense(string serial)
        {
            // Parses the serial and returns the native result code; it does not call LoadLicense.
            return nowLicense.Parse(serial);
        }

        #endregion License

        #region App

        public void ReleaseApp()
        {
            // Releases the native app object created at the start of Initialize.
            nowApp.Release();
        }

        #endregion App

        #region Invitation

        public IntPtr CreateInvitation(string link)
        {
            // Creates a native invitation and sets its link. The link string is freed after the
            // set call, and the invitation handle is returned to the caller without being released
            // here.
            IntPtr invitation = NativeNow.NowInvitation_New();

            using (NativeUtf8String pLink = new NativeUtf8String(link))
            {
                NativeNow.NowInvitation_SetWaykLink(invitation, pLink);
            }

            return invitation;
        }

        public int OpenLink(IntPtr invitation, string link)
        {
            using (NativeUtf8String pLink = new NativeUtf8String(link))
            {
                // The link is copied to UTF-8 only while NowInvitation_OpenLink runs, and its
                // result code is returned.
                return NativeNow.NowInvitation_OpenLink(invitation, pLink);
            }
        }

        public IntPtr GetTargetID(IntPtr invitation)
        {
            // These getters return native pointers for the target ID and Den URL. Callers must
            // convert them to strings themselves.
            return NativeNow.NowInvitation_GetTargetId(invitation);
        }

        public IntPtr GetDenUrl(IntPtr invitation)
        {
            return NativeNow.NowInvitation_GetDenUrl(invitation);
        }

        #endregion Invitation

        #region Chat

        public void SendText(string message, uint flags)
        {
            // Sends the text on the chat channel's own pointer, so the chat channel must have been
            // opened first.
            nowChat.SendText(nowChat.NowPointer, message, flags);
        }

        public void SetFriendlyChatName(IntPtr channel, string friendlyName)
        {
            nowChat.SetFriendlyChatName(channel, friendlyName);
        }

        public string GetRemoteFriendlyName(IntPtr channel)
        {
            return nowChat.GetRemoteFriendlyName(channel);
        }

        #endregion Chat

        #region Codec

        public void SetSize(uint width, uint height)
        {
            // Sets the codec dimensions; Start and the surface list handler call this with the
            // current surface size.
            nowCodec.SetSize(width, height);
        }

        public void Reset()
        {
            // Clears the codec's decoding state. WaykSharee_OnSurfaceListRequest calls this before
            // SetSize.
            nowCodec.Reset();
        }

        #endregion Codec

        #region Remote Shortcuts

        public IntPtr GetCapabilities()
        {
            // The capabilities pointer returned here is what GetInputActionDef expects as its
            // first argument.
            return nowSharee.GetCapabilities();
        }

        public IntPtr GetInputActionDef(IntPtr capabilities, ushort code)
        {
            return nowCapabilities.GetInputActionDef(capabilities, code);
        }

        public int SendActionEvent(byte flags, ushort code)
        {
            // Sends a remote action by code with the given flags and returns the native result.
            return nowSharee.SendActionEvent(flags, code);
        }

        #endregion Remote Shortcuts

        public bool GetIsEnterpriseVersion()
        {
            // Both queries go through the app object, which exists before the sharee.
            return nowApp.GetIsEnterpriseVersion();
        }

        public int LoadLicense()
        {
            return nowApp.LoadLicense();
        }

        /// <summary>
        /// Each event delegate type is paired with a readonly field of the native callback type
        /// that points at a static trampoline. Initialize and the channel-open handler register
        /// these fields with native code.
        /// </summary>
        public delegate int AccessControlEnableEventHandler(IntPtr ctx, IntPtr access, ushort id);
        private readonly fnAccessControlOnEnable accessControlEnableCallback = AccessControlEnableCallback;

        public delegate int AccessControlFailureEventHandler(IntPtr ctx, IntPtr access, ushort id, ushort reason);
        private readonly fnAccessControlOnFailure accessControlFailureCallback = AccessControlFailureCallback;

        public delegate int FileTransferAbortEventHandler(IntPtr channel, IntPtr session, IntPtr abort);
        private readonly fnFileTransferOnAbort fileTransferAbortCallback = FileTransferAbortCallback;

        public delegate int FileTransferCancelReqEventHandler(IntPtr channel, IntPtr session, IntPtr req);
        private readonly fnFileTransferOnCancelReq fileTransferCancelReqCallback = FileTransferCancelReqCallback;

        public delegate int FileTransferFinishEventHandler(IntPtr channel, IntPtr session);
        private readonly fnFileTransferOnFinish fileTransferFinishCallback = FileTransferFinishCallback;

        public delegate int FileTransferResumeReqEventHandler(IntPtr channel, IntPtr session, IntPtr req);
        private readonly fnFileTransferOnResumeReq fileTransferResumeReqCallback = FileTransferResumeReqCallback;

        public delegate int FileTransferSuspendReqEventHandler(IntPtr channel, IntPtr session, IntPtr req);
        private readonly fnFileTransferOnSuspendReq fileTransferSuspendReqCallback = FileTransferSuspendReqCallback;

        public delegate int FileTransferSuspendRspEventHandler(IntPtr channel, IntPtr session, IntPtr rsp);
        private readonly fnFileTransferOnSuspendRsp fileTransferSuspendRspCallback = FileTransferSuspendRspCallback;

        public delegate int FileTransferCancelRspEventHandler(IntPtr channel, IntPtr session, IntPtr rsp);
        private readonly fnFileTransferOnCancelRsp fileTransferCancelRspCallback = FileTransferCancelRspCallback;

        public delegate int FileTransferResumeRspEventHandler(IntPtr channel, IntPtr session, IntPtr rsp);
        private readonly fnFileTransferOnResumeRsp fileTransferResumeRspCallback = FileTransferResumeRspCallback;

        public delegate int FileTransferRetryRspEventHandler(IntPtr channel, IntPtr session, IntPtr rsp);
        private readonly fnFileTransferOnRetryRsp fileTransferRetryRspCallback = FileTransferRetryRspCallback;

        public delegate int FileTransferUpdateEventHandler(IntPtr channel, IntPtr session);
        private readonly fnFileTransferOnUpdate fileTransferUpdateCallback = FileTransferUpdateCallback;

        public delegate int MouseCursorEventHandler(IntPtr ctx, IntPtr input, IntPtr cursor);
        private readonly fnInputOnMouseCursor mouseCursorCallback = MouseCursorCallback;

        public delegate int MousePositionEventHandler(IntPtr ctx, IntPtr input, byte flags, short x, short y);
        private readonly fnInputOnMousePosition mousePositionCallback = MousePositionCallback;

        public delegate int MouseStateEventHandler(IntPtr ctx, IntPtr input, byte state);
        private readonly fnInputOnMouseState mouseStateCallback = MouseStateCallback;

        /// <summary>
        /// Sequential layout makes Marshal.PtrToStructure read these fields in declaration order
        /// from the native associate-info message.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct NowAssociateInfoMessageStruct
        {
            public uint msgSize;
            public byte msgFlags;
            public byte msgType;
            public byte subtype;
            public byte reserved;
            public ushort flags;
            public uint sessionId;
        }

        public struct NowInputActionDef
        {
            public ushort code;
            public ushort flags;
        }

        /// <summary>
        /// Has no explicit StructLayout, so the C# default of sequential layout applies. The rect
        /// and nativeRect arrays are marshaled inline as four ushorts each.
        /// </summary>
        public struct NowSurfaceDefStruct
        {
            public ushort size;
            public ushort flags;
            public ushort surfaceId;
            public ushort orientation;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public ushort[] rect;
            public ushort dpiX;
            public ushort dpiY;
            public ushort pctScaleX;
            public ushort pctScaleY;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public ushort[] nativeRect;
        }

        /// <summary>
        /// Pack = 2 aligns fields on 2-byte boundaries, which sets the offsets of desktopWidth,
        /// desktopHeight and the four-entry surfaces array.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 2)]
        public struct NowSurfaceListReqMsgStruct
        {
            public int msgSize;
            public byte msgFlags;
            public byte msgType;
            public byte subtype;
            public byte flags;
            public ushort sequenceId;
            public ushort desktopWidth;
            public ushort desktopHeight;
            public byte surfaceCount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public ushort[] surfaces;
        }

        /// <summary>
        /// Also packed to 2 bytes; updateRect is read inline, while updateData is a pointer to
        /// separate native memory.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 2)]
        public struct NowUpdateGraphicsMessage
        {
            public uint msgSize;
            public byte msgFlags;
            public byte msgType;
            public byte subtype;
            public byte flags;
            public ushort codecId;
            public ushort surfaceId;
            public ushort frameId;
            public int updateFlags;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public ushort[] updateRect;
            public uint updateSize;
            public IntPtr updateData;
        }

        public delegate int OnAssociateInfoEventHandler(IntPtr ctx, IntPtr sharee, IntPtr info);
        private readonly fnShareeOnAssociateInfo onAssociateInfoCallback = OnAssociateInfoCallback;

        public delegate int OnAuthBeginEventHandler(IntPtr auth);
        private readonly fnAuthOnClientBegin onAuthBeginCallback = OnAuthBeginCallback;

        public delegate int OnAuthFailureEventHandler(IntPtr ctx, IntPtr success);
        private readonly fnAuthOnFailure onAuthFailureCallback = OnAuthFailureCallback;

        public delegate int OnAuthSuccessEventHandler(IntPtr ctx, IntPtr success);
        private readonly fnAuthOnSuccess onAuthSuccessCallback = OnAuthSuccessCallback;

        public delegate int OnChannelCloseEventHandler(IntPtr channel, IntPtr name, uint id, IntPtr iface);
        private readonly fnShareeChannelClose onChannelCloseCallback = OnChannelCloseCallback;

        public delegate int OnChannelOpenEventHandler(IntPtr channel, IntPtr name, uint id, IntPtr iface);
        private readonly fnShareeChannelOpen onChannelOpenCallback = OnChannelOpenCallback;
        public delegate int OnCloseEventHandler(IntPtr ctx, IntPtr sharer, int nstatus);

        public delegate int OnExecAbortEventHandler(IntPtr execChannel, IntPtr session, uint status, IntPtr param);
        private readonly fnExecOnAbort onExecAbortCallback = OnExecAbortCallback;

        public delegate int OnExecResultEventHandler(IntPtr execChannel, IntPtr session, uint status, IntPtr param);
        private readonly fnExecOnResult onExecResultCallback = OnExecResultCallback;

        public delegate int OnOutputEventHandler(IntPtr execChannel, IntPtr session, IntPtr output, uint length, bool eof, IntPtr param);
        private readonly fnExecOnOutput onOutputCallback = OnOutputCallback;

        public delegate ushort OnKeyboardGetToggleKeysEventHandler(IntPtr ctx, IntPtr keyboard);
        private readonly fnKeyboardGetToggleKeys onKeyboardGetToggleKeysCallback = OnKeyboardGetToggleKeysCallback;

        public delegate int OnKeyboardKeyStateEventHandler(IntPtr ctx, IntPtr keyboard, uint key);
        private readonly fnKeyboardGetKeyState onKeyboardKeyStateCallback = OnKeyboardKeyStateCallback;

        public delegate int OnKeyboardOuputEventHandler(IntPtr ctx, IntPtr keyboard, uint output);
        private readonly fnKeyboardOnOutput onKeyboardOuputCallback = OnKeyboardOuputCallback;

        public delegate int OnKeyboardToggleEventHandler(IntPtr ctx, IntPtr keyboard, uint toggle);
        private readonly fnKeyboardOnToggle onKeyboardToggleCallback = OnKeyboardToggleCallback;
        public delegate int OnNameChangeEventHandler(IntPtr ctx, uint timestamp, IntPtr friendlyName);
        private readonly fnChatOnNameChange onNameChangeCallback = OnNameChangeCallback;
        public delegate bool OnPfpAnswerChallengeEventHandler(IntPtr context, string question, IntPtr answer, uint maxAnswer);

        public delegate bool OnPfpChallengeEventHandler(IntPtr context, IntPtr pfp, IntPtr challenge);
        private readonly fnAuthOnPfpChallenge onPfpChallengeCallback = OnPfpChallengeCallback;
        public delegate void OnShowEventHandler(IntPtr ctx, IntPtr channel);

        public delegate int OnSurfaceListRequestEventHandler(IntPtr ctx, IntPtr listReq);
        private readonly fnShareeOnSurfaceListReq onSurfaceListRequestCallback = OnSurfaceListRequestCallback;
        public delegate int OnSurfaceListResponseEventHandler(IntPtr ctx, IntPtr listRsp);
        public delegate void OnSyncEventHandler(IntPtr ctx, uint timestamp, uint capabilities, IntPtr friendlyName, NowChatStatus presence, IntPtr statusText);
        private readonly fnChatOnSync onSyncCallback = OnSyncCallback;

        public delegate int OnTerminatedEventHandler(IntPtr ctx, IntPtr sharee);
        private readonly fnShareeTerminated onTerminatedCallback = OnTerminatedCallback;
        public delegate void OnTextEventHandler(IntPtr ctx, uint flags, uint timestamp, uint messageId, IntPtr text);
        private readonly fnChatOnText onTextCallback = OnTextCallback;

        public delegate int OnUpdateEventHandler(IntPtr ctx, IntPtr graphics);
        private readonly fnShareeGraphicsUpdate onUpdateCallback = OnSurfaceUpdateCallback;

        public delegate int OnVerifyCertificateEventHandler(IntPtr iface, IntPtr cert, uint result, uint flags);
        private readonly fnShareeVerifyCertificate onVerifyCertificateCallback = OnVerifyCertificateCallback;

        public struct NowExecSessionParameters
        {
            public uint execStyle;
            public string command;
            public string shell;
            public string filename;
            public string parameters;
            public string directory;
            public bool outputToDisk;
            public string outputPath;
        }

        public delegate int OnDenClientStateChangedHandler(IntPtr ctx, NowDenState state);
        /// <summary>
        /// The Den state trampoline is built like the others and looks up its ctx in contexts.
        /// </summary>
        private readonly fnDenClientOnStateChange onStateChange = OnDenClientOnStateChangeCallback;

        private static int OnDenClientOnStateChangeCallback(IntPtr ctx, NowDenState state)
        {
            WaykSharee context;
            // Every trampoline follows this pattern. An unregistered pointer is logged and
            // answered with 0; a registered one raises the event, and a missing handler yields the
            // default after ??, here 1.
            if (!contexts.TryGetValue(ctx, out context))
            {
                LogInvalidContext(ctx);
                return 0;
            }

            return context.OnDenClientOnStateChange?.Invoke(ctx, state) ?? 1;
        }

        /// <summary>
        /// Channel trampolines look up the channel pointer, which is registered as the sharee
        /// pointer in Initialize.
        /// </summary>
        private static int OnChannelOpenCallback(IntPtr channel, IntPtr name, uint id, IntPtr iface)
        {
            WaykSharee context;
            if (!contexts.TryGetValue(channel, out context))
            {
                LogInvalidContext(channel);
                return 0;
            }

            return context.OnChannelOpen?.Invoke(channel, name, id, iface) ?? 1;
        }

        private static int OnChannelCloseCallback(IntPtr channel, IntPtr name, uint id, IntPtr iface)
        {
            WaykSharee context;
            if (!contexts.TryGetValue(channel, out context))
            {
                LogInvalidContext(channel);
                return 0;
            }

            return context.OnChannelClose?.Invoke(channel, name, id, iface) ?? 1;
        }


        private static int OnSurfaceUpdateCallback(IntPtr ctx, IntPtr graphics)
        {
            WaykSharee context;
            if (!contexts.TryGetValue(ctx, out context))
            {
                LogInvalidContext(ctx);
                return 0;
            }

            return context.OnUpdate?.Invoke(ctx, graphics) ?? 1;
        }

        private static int OnSurfaceListRequestCallback(IntPtr ctx, IntPtr listReq)
        {
            WaykSharee context;
            if (!contexts.TryGetValue(ctx, out context))
            {
                LogInvalidContext(ctx);
                return 0;
            }

            return context.OnSurfaceListRequest?.Invoke(ctx, listReq) ?? 1;
        }

        private static int OnTerminatedCallback(IntPtr ctx, IntPtr sharee)
        {
            WaykSharee context;
            if (!contexts.TryGetValue(ctx, out context))
            {
                LogInvalidContext(ctx);
                return 0;
            }

            return context.OnTerminated?.Invoke(ctx, sharee) ?? 1;
        }

        private static int OnAuthBeginCallback(IntPtr auth)
        {
            WaykSharee o;
            if (!contexts.TryGetValue(auth, out o))
            {
                LogInvalidContext(auth);
                return 0;
            }

            // Unlike most trampolines, a missing handler returns 0 here, the same as an
            // unsupported authentication type.
            return o.OnAuthBegin?.Invoke(auth) ?? 0;
        }

        private static int OnAssociateInfoCallback(IntPtr ctx, IntPtr sharee, IntPtr info)
        {
            WaykSharee context;
            if (!contexts.TryGetValue(ctx, out context))
            {
                LogInvalidContext(ctx);
                return 0;
            }

            return context.OnAssociateInfo?.Invoke(ctx, sharee, info) ?? 1;
        }

        private static int AccessControlEnableCallback(IntPtr ctx, IntPtr access, ushort id)
        {
            WaykSharee context;
            if (!contexts.TryGetValue(ctx, out context))
            {
                LogInvalidContext(ctx);
                return 0;
            }

            return context.AccessControlEnable?.Invoke(ctx, access, id) ?? 1;
        }

        private static int AccessControlFailureCallback(IntPtr ctx, IntPtr access, ushort id, ushort reason)
        {
            WaykSharee context;
            if (!contexts.TryGetValue(ctx, out context))
            {
                LogInvalidContext(ctx);
                return 0;
            }

            return context.AccessControlFailure?.Invoke(ctx, access, id, reason) ?? 1;
        }

        private static int OnPfpChallengeCallback(IntPtr ctx, IntPtr pfp, IntPtr challenge)
        {
            WaykSharee context;
            if (!contexts.TryGetValue(ctx, out context))
            {
                LogInvalidContext(ctx);
                return 0;
            }

            // Converts the handler's bool to the native int: false gives 0, while true or no
            // handler gives 1.
            if ((context.OnPfpChallenge?.Invoke(ctx, pfp, challenge) ?? true) == false)
            {
                return 0;
            }

            return 1;
        }

        private static int MousePositionCallback(IntPtr ctx, IntPtr input, byte flags, short x, short y)
        {
            WaykSharee context;
            if (!contexts.TryGetValue(ctx, out context))
            {
                LogInvalidContext(ctx);
                return 0;
            }

            return context.MousePosition?.Invoke(ctx, input, flags, x, y) ?? 1;
        }

        private static int MouseCursorCallback(IntPtr ctx, IntPtr input, IntPtr cursor)
        {
            WaykSharee context;
            if (!contexts.TryGetValue(ctx, out context))
            {
                LogInvalidContext(ctx);
                return 0;
            }

            return context.MouseCursor?.Invoke(ctx, input, cursor) ?? 1;
        }

        private static int MouseStateCallback(IntPtr ctx, IntPtr input, byte state)
        {
            WaykSharee context;
            if (!contexts.TryGetValue(ctx, out context))
            {
                LogInvalidContext(ctx);
                return 0;
            }

            return context.MouseState?.Invoke(ctx, input, state) ?? 1;
        }

        private static int FileTransferUpdateCallback(IntPtr channel, IntPtr session)
        {
            WaykSharee context;
            // File transfer trampolines look up the channel argument, which resolves once
            // WaykSharee_OnChannelOpen has added nowFileTransfer's pointer.
            if (!contexts.TryGetValue(channel, out context))
            {
                LogInvalidContext(channel);
                return 0;
            }
            return context.FileTransferUpdate?.Invoke(channel, session) ?? 1;
        }
        private static int FileTransferFinishCallback(IntPtr channel, IntPtr session)
        {
            WaykSharee context;
            if (!contexts.TryGetValue(channel, out context))
            {
                LogInvalidContext(channel);
                return 0;
            }
            return context.FileTransferFinish?.Invoke(channel, session) ?? 1;
        }
        private static int FileTransferCancelReqCallback(IntPtr channel, IntPtr session, IntPtr req)
        {
            WaykSharee context;
            if (!contexts.TryGetValue(channel, out context))
            {
                LogInvalidContext(channel);
                return 0;
            }
            return context.FileTransferCancelReq?.Invoke(channel, session, req) ?? 1;
        }
        private static int FileTransferSuspendReqCallback(IntPtr channel, IntPtr session, IntPtr req)
        {
            WaykSharee context;
            if (!contexts.TryGetValue(channel, out context))
            {
                LogInvalidContext(channel);
                return 0;
            }
            return context.FileTransferSuspendReq?.Invoke(channel, session, req) ?? 1;
        }
        private static int FileTransferResumeReqCallback(IntPtr channel, IntPtr session, IntPtr req)
        {
            WaykSharee context;
            if (!contexts.TryGetValue(channel, out context))
            {
                LogInvalidContext(channel);
                return 0;
            }
            return context.FileTransferResumeReq?.Invoke(channel, session, req) ?? 1;
        }
        private static int FileTransferCancelRspCallback(IntPtr channel, IntPtr session, IntPtr rsp)
        {
            WaykSharee context;
            if (!contexts.TryGetValue(channel, out context))
            {
                LogInvalidContext(channel);
                return 0;
            }
            return context.FileTransferCancelRsp?.Invoke(channel, session, rsp) ?? 1;
        }
        private static int FileTransferSuspendRspCallback(IntPtr channel, IntPtr session, IntPtr rsp)
        {
            WaykSharee context;
            if (!contexts.TryGetValue(channel, out context))
            {
                LogInvalidContext(channel);
                return 0;
            }
            return context.FileTransferSuspendRsp?.Invoke(channel, session, rsp) ?? 1;
        }
        private static int FileTransferResumeRspCallback(IntPtr channel, IntPtr session, IntPtr rsp)
        {
            WaykSharee context;
            if (!contexts.TryGetValue(channel, out context))
            {
                LogInvalidContext(channel);
                return 0;
            }
            return context.FileTransferResumeRsp?.Invoke(channel, session, rsp) ?? 1;
        }
        private static int FileTransferRetryRspCallback(IntPtr channel, IntPtr session, IntPtr rsp)
        {
            WaykSharee context;
            if (!contexts.TryGetValue(channel, out context))
            {
                LogInvalidContext(channel);
                return 0;
            }
            return context.FileTransferRetryRsp?.Invoke(channel, session, rsp) ?? 1;
        }
        private static int FileTransferAbortCallback(IntPtr channel, IntPtr session, IntPtr abort)
        {
            WaykSharee context;
            if (!contexts.TryGetValue(channel, out context))
            {
                LogInvalidContext(channel);
                return 0;
            }
            return context.FileTransferAbort?.Invoke(channel, session, abort) ?? 1;
        }

        private static int OnOutputCallback(IntPtr execChannel, IntPtr session, IntPtr output, uint length, bool eof, IntPtr param)
        {
            WaykSharee context;
            // Exec trampolines resolve through the nowExec pointer that is registered when the
            // channel opens.
            if (!contexts.TryGetValue(execChannel, out context))
            {
                LogInvalidContext(execChannel);
                return 0;
            }
            return context.OnOutput?.Invoke(execChannel, session, output, length, eof, param) ?? 1;
        }

        private static int OnExecResultCallback(IntPtr execChannel, IntPtr session, uint status, IntPtr param)
        {
            WaykSharee context;
            if (!contexts.TryGetValue(execChannel, out context))
            {
                LogInvalidContext(execChannel);
                return 0;
            }
            return context.OnExecResult?.Invoke(execChannel, session, status, param) ?? 1;
        }

        private static int OnExecAbortCallback(IntPtr execChannel, IntPtr session, uint status, IntPtr param)
        {
            WaykSharee context;
            if (!contexts.TryGetValue(execChannel, out context))
            {
                LogInvalidContext(execChannel);
                return 0;
            }
            return context.OnExecAbort?.Invoke(execChannel, session, status, param) ?? 1;
        }

        private static int OnAuthFailureCallback(IntPtr ctx, IntPtr success)
        {
            WaykSharee context;
            if (!contexts.TryGetValue(ctx, out context))
            {
                LogInvalidContext(ctx);
                return 0;
            }

            // Authentication failure and success both default to 0 when no handler is attached.
            return context.OnAuthFailure?.Invoke(ctx, success) ?? 0;
        }

        private static int OnAuthSuccessCallback(IntPtr ctx, IntPtr success)
        {
            WaykSharee o;
            if (!contexts.TryGetValue(ctx, out o))
            {
                LogInvalidContext(ctx);
                return 0;
            }

            return o.OnAuthSuccess?.Invoke(ctx, success) ?? 0;
        }

        private static int OnVerifyCertificateCallback(IntPtr iface, IntPtr cert, uint result, uint flags)
        {
            WaykSharee context;
            if (!contexts.TryGetValue(iface, out context))
            {
                LogInvalidContext(iface);
                return 0;
            }

            return context.OnVerifyCertificate?.Invoke(iface, cert, result, flags) ?? 1;
        }

        private static int OnKeyboardOuputCallback(IntPtr ctx, IntPtr keyboard, uint output)
        {
            WaykSharee context;
            if (!contexts.TryGetValue(ctx, out context))
            {
                LogInvalidContext(ctx);
                return 0;
            }

            return context.OnKeyboardOuput?.Invoke(ctx, keyboard, output) ?? 1;
        }

        private static int OnKeyboardToggleCallback(IntPtr ctx, IntPtr keyboard, uint toggle)
        {
            WaykSharee context;
            if (!contexts.TryGetValue(ctx, out context))
            {
                LogInvalidContext(ctx);
                return 0;
            }

            return context.OnKeyboardToggle?.Invoke(ctx, keyboard, toggle) ?? 1;
        }

        private static ushort OnKeyboardGetToggleKeysCallback(IntPtr ctx, IntPtr keyboard)
        {
            WaykSharee context;
            if (!contexts.TryGetValue(ctx, out context))
            {
                LogInvalidContext(ctx);
                return 0;
            }

            // With no handler this reports 1 as the toggle flags, not 0. A lookup miss returns 0.
            return context.OnKeyboardGetToggleKeys?.Invoke(ctx, keyboard) ?? (ushort)1;
        }

        private static int OnKeyboardKeyStateCallback(IntPtr ctx, IntPtr keyboard, uint key)
        {
            WaykSharee context;
            if (!contexts.TryGetValue(ctx, out context))
            {
                LogInvalidContext(ctx);
                return 0;
            }

            return context.OnKeyboardKeyState?.Invoke(ctx, keyboard, key) ?? 1;
        }

        /// <summary>
        /// Chat trampolines return nothing. A lookup miss only logs, and the event is raised
        /// otherwise.
        /// </summary>
        private static void OnNameChangeCallback(IntPtr ctx, uint timestamp, IntPtr friendlyName)
        {
            WaykSharee context;
            if (!contexts.TryGetValue(ctx, out context))
            {
                LogInvalidContext(ctx);
                return;
            }

            context.OnNameChange?.Invoke(ctx, timestamp, friendlyName);
        }

        private static void OnSyncCallback(IntPtr ctx, uint timestamp, uint capabilities, IntPtr friendlyName, NowChatStatus presence, IntPtr statusText)
        {
            WaykSharee context;
            if (!contexts.TryGetValue(ctx, out context))
            {
                LogInvalidContext(ctx);
                return;
            }

            context.OnSync?.Invoke(ctx, timestamp, capabilities, friendlyName, presence, statusText);
        }

        private static void OnTextCallback(IntPtr ctx, byte flags, uint timestamp, uint messageId, IntPtr text)
        {
            WaykSharee context;
            if (!contexts.TryGetValue(ctx, out context))
            {
                LogInvalidContext(ctx);
                return;
            }

            context.OnText?.Invoke(ctx, flags, timestamp, messageId, text);
        }

        // callback utility
        private static void LogInvalidContext(IntPtr context, string caller = "")
        {
            // The trampolines pass only the pointer, so the caller part of the message is empty in
            // every call shown here.
            Logger.Warning($"Received native callback for {caller} with invalid context {context}");
        }
    }
}
