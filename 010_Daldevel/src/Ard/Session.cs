/*
 * Wraps a native remote-management connection as a session that moves through SessionStates from
 * Disconnected to Connected and back. Connect builds a SessionContext, an Unattended instance and
 * chat and task helpers on top of it. It initialises either by a cached hardware id or by address
 * and port, subscribes native event callbacks, then starts the connect with a timeout timer and
 * returns before the connection completes. The auth-state callback moves Connecting to
 * Authenticated and the status callback moves Authenticated to Connected, while failures are
 * raised through OnConnectionFailed. Notification callbacks fill MachineInfo, and Disconnect plus
 * Uninit release the native pieces.
 */
using Daldevel;
using Daldevel.Ard.Native;
using Daldevel.Ard.Native.Notifications;
using Daldevel.Vnc.Native;

using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

using Buffer = Daldevel.Ard.Native.Buffer;

namespace Daldevel.Ard
{
    public class Session: ISessionTask, ISessionChat, IDisposable
    {
        private readonly string address;
        private readonly ushort port;
        /// <summary>
        /// Created fresh by each Connect and cancelled by the connection timer; its registered
        /// callback turns a connect that has not reached Connected into a Timeout failure.
        /// </summary>
        private CancellationTokenSource CancellationTokenSource
        {
            get;
            set;
        }
        /// <summary>
        /// Passed to every Unattended.Init call as the retry count.
        /// </summary>
        private const int connectRetries = 1;

        /// <summary>
        /// Defaults to 10 seconds. A timeout passed to Connect overwrites it and stays in effect
        /// for later Connect calls that pass none.
        /// </summary>
        private TimeSpan ConnectTimeout
        {
            get;
            set;
        } = TimeSpan.FromSeconds(10.0);

        /// <summary>
        /// Each handler is kept in a field as well as passed to SubscribeForEvent, so the session
        /// holds a reference to the delegate while subscribed; Disconnect nulls each one after
        /// unsubscribing it.
        /// </summary>
        private UnattendedEventHandler authStateEventHandler;
        private UnattendedEventHandler clientAvailableEventHandler;
        private UnattendedEventHandler statusEventHandler;
        private UnattendedEventHandler userMessageEventHandler;
        private UnattendedEventHandler notificationHeaderEventHandler;
        private UnattendedEventHandler notificationUpdateEventHandler;

        private AccessRights accessRights;
        /// <summary>
        /// The session owns the held object: the setter disposes the previous instance before
        /// storing the new one, so assigning null releases it.
        /// </summary>
        public AccessRights AccessRights
        {
            get
            {
                return accessRights;
            }
            set
            {
                accessRights?.Dispose();
                accessRights = value;
            }
        }

        private ArdVersion ardVersion;
        /// <summary>
        /// Same ownership rule as AccessRights. SessionStateChanged sets this to null whenever the
        /// state becomes Disconnecting or Disconnected.
        /// </summary>
        public ArdVersion ArdVersion
        {
            get
            {
                return ardVersion;
            }
            set
            {
                ardVersion?.Dispose();
                ardVersion = value;
            }
        }

        /// <summary>
        /// Last value read by AuthStateEventCallback, updated on every auth-state event whatever
        /// the session state is.
        /// </summary>
        public Unattended.AuthState AuthState
        {
            get;
            private set;
        }
        /// <summary>
        /// The session owns this object, and the setter disposes the old one. A non-empty id makes
        /// Connect take the cached-id path, and the id is the key used for SessionCache loads and
        /// saves.
        /// </summary>
        private HardwareId HardwareId
        {
            get
            {
                return hardwareId;
            }
            set
            {
                if (hardwareId != null)
                {
                    hardwareId.Dispose();
                    hardwareId = null;
                }
                hardwareId = value;
            }
        }
        private TransportLayer Transport
        {
            get;
            set;
        }

        /// <summary>
        /// Reads AccessRights, which is assigned by StatusEventCallback, so this is meaningful only
        /// after the first status event.
        /// </summary>
        public bool CanChat
        {
            get
            {
                return AccessRights.Flags.HasFlag(AccessRights.AccessRightsFlags.Chat);
            }
        }
        /// <summary>
        /// Requires all six flags together. If any one of report generation, app control, settings,
        /// file replacement, power management or file sending is missing, the result is false.
        /// </summary>
        public bool CanSendUnixCommand
        {
            get
            {
                return AccessRights.Flags.HasFlag(AccessRights.AccessRightsFlags.GenerateReports)
                    && AccessRights.Flags.HasFlag(AccessRights.AccessRightsFlags.OpenAndQuitApps)
                    && AccessRights.Flags.HasFlag(AccessRights.AccessRightsFlags.ChangeSettings)
                    && AccessRights.Flags.HasFlag(AccessRights.AccessRightsFlags.DeleteAndReplaceFiles)
                    && AccessRights.Flags.HasFlag(AccessRights.AccessRightsFlags.PowerManagement)
                    && AccessRights.Flags.HasFlag(AccessRights.AccessRightsFlags.SendFiles);
            }
        }
        /// <summary>
        /// True only when both the delete-and-replace and the send-files rights are present.
        /// </summary>
        public bool CanTransferFiles
        {
            get
            {
                return AccessRights.Flags.HasFlag(AccessRights.AccessRightsFlags.DeleteAndReplaceFiles)
                    && AccessRights.Flags.HasFlag(AccessRights.AccessRightsFlags.SendFiles);
            }
        }
        public MachineInfo MachineInfo
        {
            get;
            private set;
        }

        /// <summary>
        /// The setter ignores assignments that do not change the value, so OnSessionStateChanged
        /// fires once per real transition.
        /// </summary>
        public SessionStates State
        {
            get
            {
                return state;
            }
            private set
            {
                if (state != value)
                {
                    state = value;
                    SessionStateChanged(value);
                }
            }
        }

        public string Username
        {
            get;
            private set;
        }

        public event OnConnectionFailedEventHandler OnConnectionFailed;
        public event OnNotificationEventHandler OnNotification;
        public event OnUserMessageEventHandler OnUserMessage;
        public event OnSessionStateChangedEventHandler OnSessionStateChanged;

        public event OnTaskCompleteEventHandler OnTaskComplete;
        public event OnTaskFailedEventHandler OnTaskFailed;
        public event OnUserMessageReceivedEventHandler OnUserMessageReceived;
        public event OnUserMessageUpdatedEventHandler OnUserMessageUpdated;

        /// <summary>
        /// One-shot timer that cancels CancellationTokenSource when ConnectTimeout elapses. It is
        /// disposed when the connect settles, when MainConnect fails, or when it fires.
        /// </summary>
        private System.Threading.Timer connectionTimer;

        private HardwareId hardwareId;
        private string password;
        private SessionContext sessionContext;
        private SessionChat sessionChat;
        private SessionTask sessionTask;
        private SessionStates state;
        private string username;
        internal Unattended unattended;

        /// <summary>
        /// Address-based session. The hardware id starts empty until a status event supplies one.
        /// </summary>
        public Session(TransportLayer transport, string address, ushort port, string username, string password)
        {
            Transport = transport;
            HardwareId = new HardwareId((string)null);

            this.address = address;
            this.password = password;
            this.port = port;
            this.username = username;
        }

        /// <summary>
        /// Id-based session. The address, port and credentials stay at their defaults (null and 0),
        /// so the host is reached through Init with the hardware id when SessionCache holds an
        /// entry for it.
        /// </summary>
        public Session(TransportLayer transport, string hardwareId)
        {
            Transport = transport;
            HardwareId = new HardwareId(hardwareId);
        }

        /// <summary>
        /// Returns false without doing anything unless the session is Disconnected. Otherwise it
        /// returns the result of Unattended.Init. A true result means the connect was started, not
        /// finished: the outcome arrives later through OnSessionStateChanged or OnConnectionFailed.
        /// </summary>
        public bool Connect(TimeSpan? timeout = null)
        {
            if (State != SessionStates.Disconnected)
            {
                return false;
            }
            // State is set before Uninit, so a second Connect racing this one sees Connecting and
            // returns false.
            State = SessionStates.Connecting;

            // Releases any helpers and context left from an earlier connect before new ones are
            // created.
            Uninit();
            CancellationTokenSource?.Dispose();
            CancellationTokenSource = new CancellationTokenSource();

            if (timeout != null)
            {
                ConnectTimeout = timeout.Value;
            }
            // The load and save hooks route the context's persisted data to SessionCache, keyed by
            // the hardware id string.
            sessionContext = new SessionContext();
            sessionContext.SetCredentials(username, password);
            sessionContext.OnLoad += SessionContext_OnLoad;
            sessionContext.OnSave += SessionContext_OnSave;
            unattended = new Unattended(sessionContext);
            sessionTask = new SessionTask(unattended);
            sessionTask.OnTaskFailed += SessionTask_OnTaskFailed;
            sessionTask.OnTaskComplete += SessionTask_OnTaskComplete;
            sessionChat = new SessionChat(unattended);
            sessionChat.OnUserMessageReceived += SessionChat_OnUserMessageReceived;
            sessionChat.OnUserMessageUpdated += SessionChat_OnUserMessageUpdated;

            bool result = false;
            // Resumes by hardware id only when the id is known and SessionCache already holds data
            // for it; otherwise it connects by address and port.
            if (!HardwareId.Empty() && SessionCache.Instance.ContainsKey(HardwareId.ToString()))
            {
                result = unattended.Init(Transport, ConnectTimeout, connectRetries, HardwareId);
            }
            else
            {
                result = unattended.Init(Transport, ConnectTimeout, connectRetries, address, port);
            }
            if (!result)
            {
                OnConnectionFailed?.Invoke(this, ConnectionFailureReason.Init);
                return result;
            }
            // All callbacks are subscribed before ConnectSync, so the auth and status events
            // raised by MainConnect reach this session.
            authStateEventHandler = AuthStateEventCallback;
            unattended.SubscribeForEvent(Unattended.ArdEvent.AuthState, authStateEventHandler, unattended);
            clientAvailableEventHandler = ClientAvailableCallback;
            unattended.SubscribeForEvent(Unattended.ArdEvent.ClientAvailable, clientAvailableEventHandler, unattended);
            statusEventHandler = StatusEventCallback;
            unattended.SubscribeForEvent(Unattended.ArdEvent.AuthStatus, statusEventHandler, unattended);
            userMessageEventHandler = UserMessageEventCallback;
            unattended.SubscribeForEvent(Unattended.ArdEvent.UserMessageToAdmin, userMessageEventHandler, unattended);

            notificationHeaderEventHandler = NotificationHeaderCallback;
            unattended.SubscribeForEvent(Unattended.ArdEvent.NotificationHeaderUpdate, notificationHeaderEventHandler, unattended);
            notificationUpdateEventHandler = NotificationUpdateCallback;
            unattended.SubscribeForEvent(Unattended.ArdEvent.NotificationUpdate, notificationUpdateEventHandler, unattended);

            // A MainConnect failure inside ConnectSync is reported only through
            // OnConnectionFailed; Connect still returns the Init result.
            ConnectSync();
            return result;
        }

        /// <summary>
        /// Starts the native connect and arms the timeout. The cancellation registration
        /// disconnects and reports Timeout if the session is not Connected when the timer fires. A
        /// background task polls State every 100 ms until it reads Connected or Disconnected, then
        /// disposes the timer and the registration. With the default 10 s timeout, the timer is set
        /// to 10000 ms.
        /// </summary>
        private void ConnectSync()
        {
            using (CachePolicySet cachePolicy = new CachePolicySet())
            {
                cachePolicy.Init();

                CancellationToken cancellationToken = CancellationTokenSource.Token;
                CancellationTokenRegistration cancellationTokenRegistration = cancellationToken.Register(() =>
                {
                    if (State != Session.SessionStates.Connected)
                    {
                        Disconnect();
                        OnConnectionFailed?.Invoke(this, Session.ConnectionFailureReason.Timeout);
                    }
                    return; 
                });
                connectionTimer?.Dispose();
                // Uses the constructor without a state argument, so the callback receives the
                // timer itself and can dispose it after firing once.
                connectionTimer = new System.Threading.Timer((object t) =>
                {
                    ((System.Threading.Timer)t).Dispose();
                    CancellationTokenSource.Cancel();
                    return;
                });
                // A period of -1 makes the timer fire a single time.
                connectionTimer.Change((int)ConnectTimeout.TotalMilliseconds, -1);

                // A non-zero result is treated as failure. The timer and registration are torn
                // down first so a later Timeout is not reported for the same attempt.
                int connectResult = unattended.MainConnect(cachePolicy);
                if (connectResult != 0)
                {
                    connectionTimer.Dispose();
                    cancellationTokenRegistration.Dispose();
                    Disconnect();
                    OnConnectionFailed?.Invoke(this, Session.ConnectionFailureReason.Unknown);
                    return;
                }
                // Ends once the callbacks drive State to Connected or to Disconnected, which
                // includes a disconnect made by the timeout registration.
                Task.Run(() =>
                {
                    while (true)
                    {
                        if (State == SessionStates.Connected)
                        {
                            return true;
                        }
                        else if (State == SessionStates.Disconnected)
                        {
                            return false;
                        }
                        else
                        {
                            Thread.Sleep(100);
                        }
                    }
                }).ContinueWith((Task<bool> result) => {
                    connectionTimer.Dispose();
                    cancellationTokenRegistration.Dispose();
                });
            }
        }

        /// <summary>
        /// Returns false only when already Disconnected; otherwise it always ends in Disconnected
        /// and returns true. It sends a logout only when Unattended reports an authenticated
        /// session. The event subscriptions are removed only when that logout returns 0.
        /// </summary>
        public bool Disconnect()
        {
            if (State == SessionStates.Disconnected)
            {
                return false;
            }
            State = SessionStates.Disconnecting;
            if (unattended.IsAuthenticated())
            {
                int result = unattended.SendLogout();
                if (result == 0)
                {
                    unattended.UnsubscribeFromEvent(Unattended.ArdEvent.NotificationHeaderUpdate);
                    notificationHeaderEventHandler = null;
                    unattended.UnsubscribeFromEvent(Unattended.ArdEvent.ClientAvailable);
                    clientAvailableEventHandler = null;
                    unattended.UnsubscribeFromEvent(Unattended.ArdEvent.NotificationUpdate);
                    notificationUpdateEventHandler = null;
                    unattended.UnsubscribeFromEvent(Unattended.ArdEvent.UserMessageToAdmin);
                    userMessageEventHandler = null;
                    unattended.UnsubscribeFromEvent(Unattended.ArdEvent.AuthState);
                    authStateEventHandler = null;
                    unattended.UnsubscribeFromEvent(Unattended.ArdEvent.AuthStatus);
                    statusEventHandler = null;
                }
            }
            State = SessionStates.Disconnected;
            return true;
        }

        /// <summary>
        /// Disconnects first, so any logout happens while Unattended still exists. Then it frees
        /// the helpers and the owned native wrappers through their property setters.
        /// </summary>
        public void Dispose()
        {
            Disconnect();
            Uninit();
            AccessRights = null;
            ArdVersion = null;
            HardwareId = null;
        }

        /// <summary>
        /// Returns false when no connect has created the task helper yet.
        /// </summary>
        public bool CancelTask()
        {
            return sessionTask?.Cancel() ?? false;
        }

        public void EnqueueTask(UnixCommandTask task)
        {
            sessionTask?.Enqueue(task);
        }

        public bool SendChatMessageUpdate(string message)
        {
            return sessionChat?.SendMessageUpdate(message) ?? false;
        }

        public bool SendChatMessageEOL()
        {
            return sessionChat?.SendMessageEOL() ?? false;
        }

        public bool StartChat()
        {
            return sessionChat?.Start() ?? false;
        }

        public bool StopChat()
        {
            return sessionChat?.Stop() ?? false;
        }

        /// <summary>
        /// The out value is set to null first, so it is assigned even when there is no chat helper.
        /// </summary>
        public bool TryGetChatMessage(out string message)
        {
            message = null;
            return sessionChat?.TryGetMessage(out message) ?? false;
        }

        /// <summary>
        /// The lifted comparison makes a null unattended yield false, as does any non-zero native
        /// result. For example, a return of 0 gives true and a return of -1 gives false.
        /// </summary>
        public bool SendMessage(string message)
        {
            return unattended?.SendMessage(message) == 0 ? true : false;
        }

        public bool LockScreen(string reason)
        {
            return unattended?.LockScreen(reason) == 0 ? true : false;
        }

        public bool UnlockScreen()
        {
            return unattended?.UnlockScreen() == 0 ? true : false;
        }

        public bool SendPowerManagementCommand(Unattended.PowerManagement command)
        {
            return unattended?.SendPowerManagement(command) == 0 ? true : false;
        }

        private void RequestReportTest()
        {
            unattended?.CacheReportGenerate(Unattended.ReportType.FileSystemCache);
        }

        /// <summary>
        /// Clears the reported version whenever the session leaves the connected states, then
        /// notifies subscribers of the new state.
        /// </summary>
        private void SessionStateChanged(SessionStates state)
        {
            if (state == SessionStates.Disconnecting || state == SessionStates.Disconnected)
            {
                ArdVersion = null;
            }
            OnSessionStateChanged?.Invoke(this, state);
        }

        /// <summary>
        /// Releases chat and task before Unattended because both were built on it. Each has its
        /// handlers detached first so no events reach this session after disposal. It also resets
        /// MachineInfo to a new empty instance and clears Username.
        /// </summary>
        private void Uninit()
        {
            CancellationTokenSource?.Dispose();
            CancellationTokenSource = null;
            MachineInfo = new MachineInfo();
            Username = null;
            if (sessionChat != null)
            {
                sessionChat.OnUserMessageReceived -= SessionChat_OnUserMessageReceived;
                sessionChat.OnUserMessageUpdated -= SessionChat_OnUserMessageUpdated;
                sessionChat.Dispose();
                sessionChat = null;
            }
            if (sessionTask != null)
            {
                sessionTask.OnTaskFailed -= SessionTask_OnTaskFailed;
                sessionTask.OnTaskComplete -= SessionTask_OnTaskComplete;
                sessionTask.Dispose();
                sessionTask = null;
            }
            if (unattended != null)
            {
                unattended.Dispose();
                unattended = null;
                sessionContext.OnLoad -= SessionContext_OnLoad;
                sessionContext.OnSave -= SessionContext_OnSave;
                sessionContext = null;
            }
        }

        /// <summary>
        /// Persists the context data under the hardware id string and always reports success.
        /// </summary>
        private bool SessionContext_OnSave(HardwareId hardwareId, byte[] data)
        {
            SessionCache.Instance.Save(hardwareId.ToString(), data);

            return true;
        }

        /// <summary>
        /// Returns null when SessionCache has no entry for this hardware id.
        /// </summary>
        private byte[] SessionContext_OnLoad(HardwareId hardwareId)
        {
            if (SessionCache.Instance.TryLoad(hardwareId.ToString(), out byte[] data))
            {
                return data;
            }
            return null;
        }

        private void SessionChat_OnUserMessageUpdated(object sender, EventArgs e)
        {
            OnUserMessageUpdated?.Invoke(this, e);
        }

        private void SessionChat_OnUserMessageReceived(object sender, EventArgs e)
        {
            OnUserMessageReceived?.Invoke(this, e);
        }

        private void SessionTask_OnTaskComplete(object sender, int id)
        {
            OnTaskComplete?.Invoke(this, id);
        }

        private void SessionTask_OnTaskFailed(object sender, int id)
        {
            OnTaskFailed?.Invoke(this, id);
        }

        /// <summary>
        /// Reads a 32-bit auth state from the native data. While Connecting, any of the five
        /// failure states disconnects and reports Auth, and Authenticated advances the state. In
        /// any other state, NotAuthenticated disconnects. Always returns 0 to the native caller.
        /// </summary>
        private int AuthStateEventCallback(IntPtr ctx, IntPtr data)
        {
            Unattended.AuthState authState = (Unattended.AuthState)Marshal.ReadInt32(data);
            this.AuthState = authState;

            if (State == SessionStates.Connecting)
            {
                if (authState == Unattended.AuthState.Step2Auth || authState == Unattended.AuthState.Step2Failed || authState == Unattended.AuthState.ConnectionFailed
                    || authState == Unattended.AuthState.AuthDisabled || authState == Unattended.AuthState.PasswordExpired)
                {
                    Disconnect();
                    OnConnectionFailed?.Invoke(this, ConnectionFailureReason.Auth);
                }
                else if (authState == Unattended.AuthState.Authenticated)
                {
                    State = SessionStates.Authenticated;
                }
            }
            else if (authState == Unattended.AuthState.NotAuthenticated)
            {
                Disconnect();
            }
            return 0;
        }

        private int ClientAvailableCallback(IntPtr ctx, IntPtr data)
        {
            new ClientAvailable(data);
            return 0;
        }

        private int UserMessageEventCallback(IntPtr ctx, IntPtr data)
        {
            // The native data is a C string, converted before it is passed to subscribers.
            OnUserMessage?.Invoke(this, CStringExtensions.FromCString(data));
            return 0;
        }

        /// <summary>
        /// Adopts the host's hardware id only if none is known yet and the packet's id is
        /// non-empty. That id then keys SessionCache saves and can enable the cached-id path on a
        /// later Connect.
        /// </summary>
        private int StatusEventCallback(IntPtr ctx, IntPtr data)
        {
            StatusPacket statusPacket = new StatusPacket(data);
            if (HardwareId.Empty())
            {
                var hardwareId = statusPacket.HardwareId;
                if (!hardwareId.Empty())
                {
                    HardwareId = new HardwareId(hardwareId);
                }
            }
            var accessRights = statusPacket.AccessRights;
            // Each status event replaces AccessRights and ArdVersion, and the property setters
            // dispose the previous wrappers.
            AccessRights = new AccessRights(accessRights);
            var ardVersion = statusPacket.ArdVersion;
            ArdVersion = new ArdVersion(ardVersion);
            Username = statusPacket.Username;
            // This completes a connect. Once authenticated, the first status event subscribes to
            // the default notifications and moves the state to Connected, which ends the polling
            // task in ConnectSync.
            if (State == SessionStates.Authenticated)
            {
                using (NotificationRequest notificationRequest = NotificationRequest.DefaultNotificationRequest())
                {
                    unattended.SendNotificationSubscriptionRequest(notificationRequest);
                }
                State = SessionStates.Connected;
            }
            return 0;
        }

        private int NotificationHeaderCallback(IntPtr ctx, IntPtr data)
        {
            new NotificationResponseHeader(data);
            return 0;
        }

        /// <summary>
        /// Copies the fields of known topic commands into MachineInfo. Topics with other commands
        /// change nothing. OnNotification is raised for every topic, handled or not.
        /// </summary>
        private int NotificationUpdateCallback(IntPtr ctx, IntPtr data)
        {
            NotificationTopic notificationTopic = new NotificationTopic(data);
            switch (notificationTopic.Command)
            {
                case Command.OsVersion:
                {
                    using (OsVersion osVersion = new OsVersion(notificationTopic.Data))
                    {
                        this.MachineInfo.MacOSBuild = osVersion.Build;
                        // The native major, minor and bugfix fields are cast to int to build a
                        // System.Version, for example 10, 15 and 7 give 10.15.7.
                        this.MachineInfo.MacOSVersion = new Version((int)osVersion.MacOSVersion.Major, (int)osVersion.MacOSVersion.Minor, (int)osVersion.MacOSVersion.Bugfix);
                    }
                    break;
                }
                case Command.ArdProtocolVersion:
                {
                    ArdVersion version = notificationTopic.ArdVersion;
                    this.MachineInfo.ArdVersion = new Version((int)version.Major, (int)version.Minor, (int)version.Bugfix);
                    break;
                }
                case Command.BootVolumeName:
                {
                    using (Buffer bootVolumeName = new Buffer(notificationTopic.Data))
                    {
                        byte[] bootVolumeBytes = Buffer.ToByteArray(bootVolumeName);
                        // The raw bytes are decoded as big-endian UTF-16.
                        this.MachineInfo.BootVolume = System.Text.Encoding.BigEndianUnicode.GetString(bootVolumeBytes);
                    }
                    break;
                }
                case Command.HwInfo:
                {
                    using (HardwareInfo hardwareInfo = new HardwareInfo(notificationTopic.Data))
                    {
                        this.MachineInfo.CpuCoreCount = hardwareInfo.CpuCoreCount;
                        this.MachineInfo.CpuCoresPerPackage = hardwareInfo.CpuCoresPerPackage;
                    }
                    break;
                }
                case Command.HwModelName:
                {
                    this.MachineInfo.HardwareModel = notificationTopic.String;
                    break;
                }
                case Command.HwModelIdentifier:
                {
                    this.MachineInfo.HardwareIdentifier = notificationTopic.String;
                    break;
                }
                case Command.SerialNumber:
                {
                    this.MachineInfo.SerialNumber = notificationTopic.String;
                    break;
                }
                case Command.CpuName:
                {
                    this.MachineInfo.CpuName = notificationTopic.String;
                    break;
                }
            }
            OnNotification?.Invoke(this, EventArgs.Empty);
            return 0;
        }

        /// <summary>
        /// Converts the event type to TaskServer.Events and reads a payload whose width depends on
        /// the event: 64-bit for byte counts, 32-bit for client and error events, 16-bit for cache
        /// state, report type and request type. Always returns 0.
        /// </summary>
        private int TaskServerCallback(IntPtr ctx, uint eventType, IntPtr eventData)
        {
            TaskServer.Events events = (TaskServer.Events)eventType;
            switch (events)
            {
                case TaskServer.Events.BytesTotal:
                {
                    Int64 bytesTotal = Marshal.ReadInt64(eventData);
                    break;
                }
                case TaskServer.Events.BytesTransferred:
                {
                    Int64 bytesTransferred = Marshal.ReadInt64(eventData);
                    break;
                }
                case TaskServer.Events.CacheState:
                {
                    UInt16 cacheState = (UInt16)Marshal.ReadInt16(eventData);
                    break;
                }
                case TaskServer.Events.ClientConnected:
                {
                    Int32 clientConnected = Marshal.ReadInt32(eventData);
                    break;
                }
                case TaskServer.Events.ClientDisconnected:
                {
                    Int32 clientDisconnected = Marshal.ReadInt32(eventData);
                    break;
                }
                case TaskServer.Events.ErrorCode:
                {
                    Int32 errorCode = Marshal.ReadInt32(eventData);
                    break;
                }
                case TaskServer.Events.ReportType:
                {
                    UInt16 reportType = (UInt16)Marshal.ReadInt16(eventData);
                    break;
                }
                case TaskServer.Events.RequestType:
                {
                    UInt16 requestType = (UInt16)Marshal.ReadInt16(eventData);
                    break;
                }
            }
            return 0;
        }

        /// <summary>
        /// Init comes from a failed Unattended.Init, Timeout from the connection timer, Auth from a
        /// failing auth state, and Unknown from a non-zero MainConnect result.
        /// </summary>
        public enum ConnectionFailureReason
        {
            Unknown = 0,
            Init = 1,
            Timeout = 2,
            Auth = 3
        }
        
        public delegate void OnConnectionFailedEventHandler(object sender, ConnectionFailureReason reason);
        public delegate void OnNotificationEventHandler(object sender, EventArgs e);
        public delegate void OnSessionStateChangedEventHandler(object sender, SessionStates state);
        public delegate void OnUserMessageEventHandler(object sender, string message);

        /// <summary>
        /// The usual order is Disconnected, Connecting (Connect), Authenticated (auth-state event),
        /// Connected (status event), then Disconnecting and back to Disconnected.
        /// </summary>
        public enum SessionStates
        {
            Disconnected,
            Connecting,
            Authenticated,
            Connected,
            Disconnecting
        }
    }
}
