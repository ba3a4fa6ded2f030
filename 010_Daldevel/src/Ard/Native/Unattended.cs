/*
 * Wraps one native unattended-session context from DaldevelVnc.dylib and forwards each operation
 * to it through P/Invoke. The constructor hands BaseObject a factory that creates the context from
 * a session context, plus a release delegate that frees it. Every other method passes that Handle
 * as the first native argument. Methods that take text convert each string to a CString inside a
 * using block, so the native copy exists only for that single call. Integer status codes are
 * returned unchanged for callers to interpret, no call order is enforced here, and the enums
 * mirror the numeric codes declared privately in Ffi.
 */
using System;

using Daldevel.Ard.Native;
using Daldevel.Vnc.Native;

namespace Daldevel.Ard.Native
{
    /// <summary>
    /// Thin managed facade: each method differs only in which export it calls and how it converts
    /// its arguments, so adding an operation means adding an Ffi declaration and a one-line
    /// wrapper.
    /// </summary>
    public class Unattended : BaseObject
    {
        /// <summary>
        /// The first lambda calls Ffi.New with the session context, which compiles only because
        /// SessionContext converts to IntPtr. It selects the unattended_new_with_session_context
        /// export, not the parameterless unattended_new. The second lambda is the matching release
        /// and calls unattended_free on the pointer the first one produced.
        /// </summary>
        internal Unattended(SessionContext sessionContext) : base(() => { return Ffi.New(sessionContext); }, (IntPtr ctx) => { Ffi.Free(ctx); })
        {
        }

        /// <summary>
        /// Initialises from a hardware id through unattended_init_from_id. TotalMilliseconds is a
        /// double and the cast truncates the fraction: TimeSpan.FromSeconds(2.5) sends 2500, and a
        /// 0.9 ms timeout sends 0. TransportLayer and HardwareId are passed where the export
        /// expects pointers, relying on their IntPtr conversions. The result is the native one-byte
        /// boolean.
        /// </summary>
        internal bool Init(TransportLayer transport, TimeSpan retryTimeout, ulong retryCount, HardwareId hardwareId)
        {
            return Ffi.Init(Handle, transport, (ulong)retryTimeout.TotalMilliseconds, retryCount, hardwareId);
        }

        /// <summary>
        /// Uses the same retry conversion as the hardware-id overload but targets an address and
        /// port through unattended_init_from_connection_info. Overload resolution picks that export
        /// because of the extra UInt16 argument.
        /// </summary>
        internal bool Init(TransportLayer transport, TimeSpan retryTimeout, ulong retryCount, string ip, ushort port)
        {
            // The CString is disposed when this block exits, which is right after the native call
            // returns.
            using (CString ipCStr = ip)
            {
                return Ffi.Init(Handle, transport, (ulong)retryTimeout.TotalMilliseconds, retryCount, ipCStr, port);
            }
        }

        /// <summary>
        /// Creates an empty HardwareId and lets the native side fill it through its handle, then
        /// returns that same object.
        /// </summary>
        internal HardwareId GetHardwareId()
        {
            // The cast to string fixes which constructor overload receives null.
            HardwareId hwId = new HardwareId((string)null);
            // The int that GetClientHwId returns is dropped, so the object is returned whether or
            // not the native side filled it.
            Ffi.GetClientHwId(Handle, hwId.Handle);
            return hwId;
        }

        /// <summary>
        /// The cache policy set crosses as a pointer through its IntPtr conversion, and the native
        /// status code is returned unchanged.
        /// </summary>
        internal int MainConnect(CachePolicySet cachePolicy)
        {
            return Ffi.MainConnect(Handle, cachePolicy);
        }

        /// <summary>
        /// Calls unattended_send_logout with only the context and returns its status code as-is.
        /// </summary>
        internal int SendLogout()
        {
            return Ffi.SendLogout(Handle);
        }

        /// <summary>
        /// Reads the flag through unattended_is_authenticated, whose result is marshaled as a
        /// single byte.
        /// </summary>
        internal bool IsAuthenticated()
        {
            return Ffi.IsAuthenticated(Handle);
        }

        /// <summary>
        /// Registers a native callback for one event type. The delegate is marshaled to a function
        /// pointer but is not stored here, so the caller must keep a reference to it until
        /// UnsubscribeFromEvent. Otherwise the garbage collector may reclaim it while native code
        /// can still invoke it. param goes to the export's callback_ctx argument untouched.
        /// </summary>
        internal int SubscribeForEvent(ArdEvent eventType, UnattendedEventHandler callback, IntPtr param)
        {
            return Ffi.SubscribeForEvent(Handle, eventType, callback, param);
        }

        /// <summary>
        /// Only the event type is passed, so the subscription is identified by type alone and no
        /// callback is needed to remove it.
        /// </summary>
        internal int UnsubscribeFromEvent(ArdEvent eventType)
        {
            return Ffi.UnsubscribeFromEvent(Handle, eventType);
        }

        /// <summary>
        /// The NotificationRequest crosses as a pointer through its IntPtr conversion.
        /// </summary>
        internal int SendNotificationSubscriptionRequest(Notifications.NotificationRequest request)
        {
            return Ffi.SendNotificationSubscriptionRequest(Handle, request);
        }

        /// <summary>
        /// The enum's byte value is what reaches native code: PowerManagement.Sleep sends 0x06.
        /// These values match Ffi.POWER_MANAGEMENT one-to-one.
        /// </summary>
        internal int SendPowerManagement(PowerManagement cmd)
        {
            return Ffi.PowerManagement(Handle, (byte)cmd);
        }

        /// <summary>
        /// The reason text is converted to a CString that lives only for the unattended_screen_lock
        /// call.
        /// </summary>
        internal int LockScreen(string reason)
        {
            using (CString reasonCStr = reason)
            {
                return Ffi.ScreenLock(Handle, reasonCStr);
            }
        }

        /// <summary>
        /// Takes no argument beyond the context, so it needs no conversion step.
        /// </summary>
        internal int UnlockScreen()
        {
            return Ffi.ScreenUnlock(Handle);
        }

        /// <summary>
        /// Converts the message to a CString for the duration of unattended_send_msg.
        /// </summary>
        internal int SendMessage(string message)
        {
            using (CString messageCStr = message)
            {
                return Ffi.SendMsg(Handle, messageCStr);
            }
        }

        /// <summary>
        /// Casts the report type to its ushort code: ReportType.AppUsage sends 2, which equals
        /// CACHE_TYPE_APP_USAGE in Ffi.
        /// </summary>
        internal int CacheReportGenerate(ReportType reportType)
        {
            return Ffi.CacheGenerateReport(Handle, (ushort)reportType);
        }

        /// <summary>
        /// Starts the outgoing file-transfer group. FileSendInit, FileSendAppendItem,
        /// FileSendStart, FileSendGetStatus and FileSendClose each map to one unattended_ft_send_*
        /// export on the same context, with no ordering check on this side. The config crosses as a
        /// pointer through its IntPtr conversion.
        /// </summary>
        internal int FileSendInit(FileTransferConfig config)
        {
            return Ffi.FtSendInit(Handle, config);
        }

        /// <summary>
        /// Passes one path per call to unattended_ft_send_append_item as a CString scoped to the
        /// call.
        /// </summary>
        internal int FileSendAppendItem(string path)
        {
            using (CString pathCStr = path)
            {
                return Ffi.FtSendAppendItem(Handle, pathCStr);
            }
        }

        internal int FileSendStart()
        {
            return Ffi.FtSendStart(Handle);
        }

        /// <summary>
        /// The status is the raw int from the native side, returned unchanged.
        /// </summary>
        internal int FileSendGetStatus()
        {
            return Ffi.FtSendGetStatus(Handle);
        }

        internal int FileSendClose()
        {
            return Ffi.FtSendClose(Handle);
        }

        /// <summary>
        /// Receive-side counterpart of FileSendInit. The FileRecv* methods map to
        /// unattended_ft_recv_* exports in the same one-to-one way.
        /// </summary>
        internal int FileRecvInit(FileTransferConfig config)
        {
            return Ffi.FtRecvInit(Handle, config);
        }

        /// <summary>
        /// Passes a key and value pair of strings to unattended_ft_recv_add_dest_folder_path, both
        /// as CStrings that live only for the call.
        /// </summary>
        internal int FileRecvAddDestinationFolderPath(string key, string value)
        {
            // Stacked using statements dispose in reverse order after the call returns: valueCStr
            // first, then keyCStr.
            using (CString keyCStr = key)
            using (CString valueCStr = value)
            {
                return Ffi.FtRecvAddDestFolderPath(Handle, keyCStr, valueCStr);
            }
        }

        internal int FileRecvAppendItem(string path)
        {
            using (CString pathCStr = path)
            {
                return Ffi.FtRecvAppendItem(Handle, pathCStr);
            }
        }

        internal int FileRecvStart()
        {
            return Ffi.FtRecvStart(Handle);
        }

        internal int FileRecvGetStatus()
        {
            return Ffi.FtRecvGetStatus(Handle);
        }

        internal int FileRecvClose()
        {
            return Ffi.FtRecvClose(Handle);
        }

        /// <summary>
        /// Calls unattended_unix_cmd_stop with the context alone.
        /// </summary>
        internal int UnixCmdStop()
        {
            return Ffi.UnixCmdStop(Handle);
        }

        /// <summary>
        /// Sends the command text and username as two CStrings, both disposed after the call
        /// returns, usernameCStr first.
        /// </summary>
        internal int UnixCmdSend(string commandText, string username)
        {
            using (CString commandTextCStr = commandText)
            using (CString usernameCStr = username)
            {
                return Ffi.SendUnixCmd(Handle, commandTextCStr, usernameCStr);
            }
        }

        /// <summary>
        /// Chat calls take only the context, except ChatSendMessageUpdate, which also carries text.
        /// </summary>
        internal int ChatStart()
        {
            return Ffi.ChatStart(Handle);
        }

        internal int ChatStop()
        {
            return Ffi.ChatStop(Handle);
        }

        /// <summary>
        /// Sends the text through unattended_chat_send_msg_update. Ending the line is the separate
        /// ChatSendEOL call.
        /// </summary>
        internal int ChatSendMessageUpdate(string message)
        {
            using (CString messageCString = message)
            {
                return Ffi.ChatSendMsgUpdate(Handle, messageCString);
            }
        }

        internal int ChatSendEOL()
        {
            return Ffi.ChatSendEOL(Handle);
        }

        /// <summary>
        /// Public mirror of Ffi.AUTH_STATE_CODE. Values -6 through 8 match it by number, while
        /// Step2Auth (9), PasswordExpired (-7), ConnectionFailed (-8) and AuthDisabled (-9) have no
        /// counterpart there. The members are not in numeric order, because the last three negative
        /// values are listed after the positive ones.
        /// </summary>
        public enum AuthState
        {
            Step2Failed = -6,
            Step1Unknown = -5,
            Step1Failed = -4,
            InvalidAdmin = -3,
            AccessDenied = -2,
            Error = -1,
            Unknown = 0,
            Wanted = 1,
            PingPassed = 2,
            GotPublicKey = 3,
            PublicKeyRequest = 4,
            Step1Passed = 5,
            Step2Passed = 6,
            Authenticated = 7,
            NotAuthenticated = 8,
            Step2Auth = 9,
            PasswordExpired = -7,
            ConnectionFailed = -8,
            AuthDisabled = -9,
        }

        /// <summary>
        /// Same numbers as Ffi.FT2_FATAL_ERROR_CODES, 0 through 3, held in a byte.
        /// </summary>
        internal enum FileTransferErrorType : byte
        {
            Ok = 0x00,
            Bitmap = 0x01,
            Critical = 0x02,
            EndOfTransmission = 0x03,
        }

        /// <summary>
        /// Public so callers can pick a command; its byte values are sent directly by
        /// SendPowerManagement.
        /// </summary>
        public enum PowerManagement : byte
        {
            Restart = 0x01,
            Shutdown = 0x02,
            RestartForce = 0x03,
            ShutdownForce = 0x04,
            Wake = 0x05,
            Sleep = 0x06,
        }

        /// <summary>
        /// The numbers equal the CACHE_TYPE_* constants in Ffi, 0 through 3. The ushort base lets a
        /// single cast produce the native cache_type argument.
        /// </summary>
        internal enum ReportType : ushort
        {
            SystemInfo = 0x00,
            FileSystemCache = 0x01,
            AppUsage = 0x02,
            UserAccounting = 0x03,
        }

        /// <summary>
        /// Passed straight to the subscribe and unsubscribe exports as a UInt32, so each value must
        /// equal the matching Ffi.ARD_EVENT value. They match one-to-one from Ping (0x00) to
        /// TaskServerClientDisconnected (0x3A).
        /// </summary>
        internal enum ArdEvent : UInt32
        {
            Ping = 0x00,
            AuthState = 0x01,
            AuthStatus = 0x02,
            AccessRights = 0x03,
            NotificationHeaderUpdate = 0x04,
            NotificationUpdate = 0x05,
            NotificationHwId = 0x06,
            OnlineAdmins = 0x07,
            AdminsReporting = 0x08,
            CachePolicyUpdate = 0x09,
            TaskStatus = 0x0a,
            SleepMode = 0x0b,
            ClientAvailable = 0x0c,
            Chat = 0x0d,
            UserMessageToAdmin = 0x0e,
            FileSendSpeed = 0x0f,
            FileSendInstallTaskPercent = 0x10,
            FileSendInstallTaskMessage = 0x11,
            FileSendLastRecv = 0x12,
            FileSendLastSent = 0x13,
            FileSendErrorType = 0x14,
            FileSendErrorCode = 0x15,
            FileSendTaskId = 0x16,
            FileSendBytesTotal = 0x17,
            FileSendBytesTransferredTotal = 0x18,
            FileSendCurrentSize = 0x19,
            FileSendCurrentBytesTransferred = 0x1a,
            FileSendCurrentItemName = 0x1b,
            FileSendCurrentItemType = 0x1c,
            FileSendDuplicateName = 0x1d,
            FileSendEnd = 0x1e,
            FileSendTotalFiles = 0x1f,
            FileSendTotalFolders = 0x20,
            FileSendTotalSymlinks = 0x21,
            FileRecvSpeed = 0x22,
            FileRecvLastRecv = 0x23,
            FileRecvLastSent = 0x24,
            FileRecvErrorType = 0x25,
            FileRecvErrorCode = 0x26,
            FileRecvTaskId = 0x27,
            FileRecvBytesTotal = 0x28,
            FileRecvBytesTransferredTotal = 0x29,
            FileRecvCurrentSize = 0x2a,
            FileRecvCurrentBytesTransferred = 0x2b,
            FileRecvCurrentItemName = 0x2c,
            FileRecvCurrentItemType = 0x2d,
            FileRecvDuplicateName = 0x2e,
            FileRecvEnd = 0x2f,
            FileRecvTotalFiles = 0x30,
            FileRecvTotalFolders = 0x31,
            FileRecvTotalSymlinks = 0x32,
            TaskServerClientConnected = 0x33,
            TaskServerErrorCode = 0x34,
            TaskServerRequestType = 0x35,
            TaskServerReportType = 0x36,
            TaskServerBytesTotal = 0x37,
            TaskServerBytesTransferred = 0x38,
            TaskServerCacheState = 0x39,
            TaskServerClientDisconnected = 0x3a,
            /// <summary>
            /// Every member from here on is an alias sharing a value with an earlier member; for
            /// example, SendSpeed and FileSendSpeed are both 0x0F. Enum.ToString and Enum.GetName
            /// do not define which duplicate name they return, so code should compare values rather
            /// than names.
            /// </summary>
            SendSpeed = FileSendSpeed,
            SendErrorType = FileSendErrorType,
            SendErrorCode = FileSendErrorCode,
            SendTotalBytes = FileSendBytesTotal,
            SendTotalBytesTransferred = FileSendBytesTransferredTotal,
            SendCurrentTotalBytes = FileSendCurrentSize,
            SendCurrentBytesTransferred = FileSendCurrentBytesTransferred,
            SendCurrentItemName = FileSendCurrentItemName,
            SendDuplicatedItemAsk = FileSendDuplicateName,
            RecvSpeed = FileRecvSpeed,
            RecvErrorType = FileRecvErrorType,
            RecvErrorCode = FileRecvErrorCode,
            RecvTotalBytes = FileRecvBytesTotal,
            RecvTotalBytesTransferred = FileRecvBytesTransferredTotal,
            RecvCurrentTotalBytes = FileRecvCurrentSize,
            RecvCurrentBytesTransferred = FileRecvCurrentBytesTransferred,
            RecvCurrentItemName = FileRecvCurrentItemName,
            RecvDuplicateItemAsk = FileRecvDuplicateName,
        }

        /// <summary>
        /// Raw P/Invoke declarations for DaldevelVnc.dylib, all using the Cdecl convention. The
        /// wrappers above pass Handle as the ctx argument, and IntPtr parameters receive wrapper
        /// objects through their IntPtr conversions.
        /// </summary>
        private static class Ffi
        {
            /// <summary>
            /// Cache type codes that ReportType duplicates by value.
            /// </summary>
            internal const ushort CACHE_TYPE_SYSTEM_INFO = 0;
            internal const ushort CACHE_TYPE_FILESYSTEM_CACHE = 1;
            internal const ushort CACHE_TYPE_APP_USAGE = 2;
            internal const ushort CACHE_TYPE_USER_ACCOUNTING = 3;

            /// <summary>
            /// Native event numbering. The ArdEvent enum above is the type that actually crosses
            /// the boundary, so it must keep these same values.
            /// </summary>
            public enum ARD_EVENT : UInt32
            {
                ARD_EVENT_PING = 0x00,
                ARD_EVENT_AUTH_STATE = 0x01,
                ARD_EVENT_AUTH_STATUS_UPDATE = 0x02,
                ARD_EVENT_ACCESS_RIGHTS_UPDATE = 0x03,
                ARD_EVENT_NOTIFICATION_HEADER_UPDATE = 0x04,
                ARD_EVENT_NOTIFICATION_UPDATE = 0x05,
                ARD_EVENT_NOTIFICATION_HW_ID = 0x06,
                ARD_EVENT_ONLINE_ADMINS_LIST = 0x07,
                ARD_EVENT_ADMINS_REPORTING = 0x08,
                ARD_EVENT_CACHE_POLICY_UPDATE = 0x09,
                ARD_EVENT_TASK_STATUS = 0x0A,
                ARD_EVENT_SLEEP_MODE = 0x0B,
                ARD_EVENT_CLIENT_AVAILABLE = 0x0C,
                ARD_EVENT_CHAT = 0x0D,
                ARD_EVENT_USER_MESSAGE_TO_ADMIN = 0x0E,
                ARD_EVENT_FT_SEND_SPEED = 0x0F,
                ARD_EVENT_FT_SEND_INSTALL_TASK_PERCENT = 0x10,
                ARD_EVENT_FT_SEND_INSTALL_TASK_MSG = 0x11,
                ARD_EVENT_FT_SEND_LAST_RECV = 0x12,
                ARD_EVENT_FT_SEND_LAST_SENT = 0x13,
                ARD_EVENT_FT_SEND_ERROR_TYPE = 0x14,
                ARD_EVENT_FT_SEND_ERROR_CODE = 0x15,
                ARD_EVENT_FT_SEND_TASK_ID = 0x16,
                ARD_EVENT_FT_SEND_BYTES_TOTAL = 0x17,
                ARD_EVENT_FT_SEND_BYTES_TRANSFERRED_TOTAL = 0x18,
                ARD_EVENT_FT_SEND_CURRENT_FILE_SIZE = 0x19,
                ARD_EVENT_FT_SEND_CURRENT_FILE_BYTES_TRANSFERRED = 0x1A,
                ARD_EVENT_FT_SEND_CUR_ITEM_NAME = 0x1B,
                ARD_EVENT_FT_SEND_CUR_ITEM_TYPE = 0x1C,
                ARD_EVENT_FT_SEND_DUPLICATED_FILE_NAME = 0x1D,
                ARD_EVENT_FT_SEND_END = 0x1E,
                ARD_EVENT_FT_SEND_TOTAL_FILES = 0x1F,
                ARD_EVENT_FT_SEND_TOTAL_FOLDERS = 0x20,
                ARD_EVENT_FT_SEND_TOTAL_SYMLINKS = 0x21,
                ARD_EVENT_FT_RECV_SPEED = 0x22,
                ARD_EVENT_FT_RECV_LAST_RECV = 0x23,
                ARD_EVENT_FT_RECV_LAST_SENT = 0x24,
                ARD_EVENT_FT_RECV_ERROR_TYPE = 0x25,
                ARD_EVENT_FT_RECV_ERROR_CODE = 0x26,
                ARD_EVENT_FT_RECV_TASK_ID = 0x27,
                ARD_EVENT_FT_RECV_BYTES_TOTAL = 0x28,
                ARD_EVENT_FT_RECV_BYTES_RECEIVED_TOTAL = 0x29,
                ARD_EVENT_FT_RECV_CURRENT_FILE_SIZE = 0x2A,
                ARD_EVENT_FT_RECV_CURRENT_FILE_BYTES_RECEIVED = 0x2B,
                ARD_EVENT_FT_RECV_CUR_ITEM_NAME = 0x2C,
                ARD_EVENT_FT_RECV_CUR_ITEM_TYPE = 0x2D,
                ARD_EVENT_FT_RECV_DUPLICATED_FILE_NAME = 0x2E,
                ARD_EVENT_FT_RECV_END = 0x2F,
                ARD_EVENT_FT_RECV_TOTAL_FILES = 0x30,
                ARD_EVENT_FT_RECV_TOTAL_FOLDERS = 0x31,
                ARD_EVENT_FT_RECV_TOTAL_SYMLINKS = 0x32,
                ARD_TS_EVENT_CLIENT_CONNECTED = 0x33,
                ARD_TS_EVENT_ERROR_CODE = 0x34,
                ARD_TS_EVENT_REQUEST_TYPE = 0x35,
                ARD_TS_EVENT_REPORT_TYPE = 0x36,
                ARD_TS_EVENT_BYTES_TOTAL = 0x37,
                ARD_TS_EVENT_BYTES_TRANSFERRED = 0x38,
                ARD_TS_EVENT_CACHE_STATE = 0x39,
                ARD_TS_EVENT_CLIENT_DISCONNECTED = 0x3A,
            }

            /// <summary>
            /// Native auth state codes as int. AuthState extends this set with -7, -8, -9 and 9.
            /// </summary>
            internal enum AUTH_STATE_CODE : int
            {
                UAUTH_STATE_STEP_2_FAILED = -6,
                UAUTH_STATE_STEP_1_UNKNOWN = -5,
                UAUTH_STATE_STEP_1_FAILED = -4,
                UAUTH_STATE_INVALID_ADMIN = -3,
                UAUTH_STATE_ACCESS_DENIED = -2,
                UAUTH_STATE_ERROR = -1,
                UAUTH_STATE_UNKNOWN = 0,
                UAUTH_STATE_AUTH_WANTED = 1,
                UAUTH_STATE_PING_PASSED = 2,
                UAUTH_STATE_GOT_PUB_KEY = 3,
                UAUTH_STATE_PUB_KEY_REQUEST = 4,
                UAUTH_STATE_STEP_1_PASSED = 5,
                UAUTH_STATE_STEP_2_PASSED = 6,
                UAUTH_STATE_AUTHENTICATED = 7,
                UAUTH_STATE_NOT_AUTHENTICATED = 8,
            }

            internal enum FT2_ERROR_CODES : byte
            {
                FT2_ERROR_OK = 0x00,
                FT2_ERROR_01 = 0x01,
                FT2_ERROR_LOST_PACKET = 0x02,
                FT2_ERROR_03 = 0x03,
                FT2_ERROR_04 = 0x04,
                FT2_ERROR_DATA_OR_STREAM_BUFFER = 0x05,
                FT2_ERROR_LOST_SEVERAL_PACKETS = 0x06,
            }

            internal enum FT2_FATAL_ERROR_CODES : byte
            {
                FT2_FATAL_ERROR_OK = 0x00,
                FT2_FATAL_ERROR_BITMAP = 0x01,
                FT2_FATAL_ERROR_CRITICAL = 0x02,
                FT2_FATAL_ERROR_END_OF_TRANSMISSION = 0x03,
            }

            /// <summary>
            /// Mirrors PowerManagement by value. The wrapper sends the managed enum's byte, not
            /// this enum.
            /// </summary>
            internal enum POWER_MANAGEMENT : byte
            {
                PM_RESTART = 0x01,
                PM_SHUTDOWN = 0x02,
                PM_RESTART_FORCE = 0x03,
                PM_SHUTDOWN_FORCE = 0x04,
                PM_WAKE = 0x05,
                PM_SLEEP = 0x06,
            }

            internal enum TaskServerCacheState : UInt16
            {
                TSCS_UNKNOWN = 0x00,
                TSCS_GENERATION_FAILED = 0x01,
                TSCS_GENERATION_STARTED_OK = 0x02,
                TSCS_CHUNK_READ_ERROR = 0x03,
                TSCS_SAVE_FILE_OK = 0x04,
                TSCS_SAVE_FILE_ERROR = 0x05,
            }

            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_new")]
            public extern static IntPtr New();

            /// <summary>
            /// Overload taking the session context pointer, which is the one the constructor uses.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_new_with_session_context")]
            public extern static IntPtr New(IntPtr session_context);

            /// <summary>
            /// U1 marshals the return as one byte. Without it, default bool marshaling would read a
            /// four-byte BOOL.
            /// </summary>
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_init_from_id")]
            public extern static bool Init(IntPtr ctx, IntPtr transport, UInt64 retry_timeout_ms, UInt64 retry_count, IntPtr hw_id);

            /// <summary>
            /// Connection-info variant: ip is a CString pointer and port a UInt16, and the result
            /// is again a one-byte boolean.
            /// </summary>
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_init_from_connection_info")]
            public extern static bool Init(IntPtr ctx, IntPtr transport, UInt64 retry_timeout_ms, UInt64 retry_count, IntPtr ip, UInt16 port);

            /// <summary>
            /// Pairs with the New exports as the release delegate given to BaseObject in the
            /// constructor.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_free")]
            public extern static void Free(IntPtr ctx);

            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_main_connect")]
            public extern static int MainConnect(IntPtr ctx, IntPtr cache_policy);

            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_send_logout")]
            public extern static int SendLogout(IntPtr ctx);

            /// <summary>
            /// One-byte boolean, marshaled the same way as the Init results.
            /// </summary>
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_is_authenticated")]
            public extern static bool IsAuthenticated(IntPtr ctx);

            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_start_task_monitor")]
            public extern static void StartTaskMonitor(IntPtr ctx);

            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_wait_for_pending_tasks")]
            public extern static void WaitForPendingTasks(IntPtr ctx);

            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_set_cache_policy")]
            public extern static void SetCachePolicy(IntPtr ctx, IntPtr cache_policy);

            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_send_notification_subscription_request")]
            public extern static int SendNotificationSubscriptionRequest(IntPtr ctx, IntPtr notification_topics_request);

            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_unix_cmd_stop")]
            public extern static int UnixCmdStop(IntPtr ctx);

            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_send_unix_cmd")]
            public extern static int SendUnixCmd(IntPtr ctx, IntPtr command_text, IntPtr username);

            /// <summary>
            /// hw_id_out is a handle the native side writes into. GetHardwareId supplies the handle
            /// of a freshly created HardwareId.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_get_client_hw_id")]
            public extern static int GetClientHwId(IntPtr ctx, IntPtr hw_id_out);

            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_cache_request_send")]
            public extern static int CacheRequestSend(IntPtr ctx, UInt16 dt_cmd_type, UInt16 cache_type);

            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_task_server_callback")]
            public extern static int TaskServerCallback(IntPtr ctx, UInt32 event_type, IntPtr data);

            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_cache_generate_report")]
            public extern static int CacheGenerateReport(IntPtr ctx, UInt16 cache_type);

            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_cache_upload_report")]
            public extern static int CacheUploadReport(IntPtr ctx, UInt16 cache_type);

            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_get_online_admins_for_client")]
            public extern static int GetOnlineAdminsForClient(IntPtr ctx);

            /// <summary>
            /// The delegate is marshaled to a native function pointer on each call. event_type
            /// crosses as the ArdEvent UInt32 value, and callback_ctx carries the caller's param.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_subscribe_for_event")]
            public extern static int SubscribeForEvent(IntPtr ctx, ArdEvent event_type, UnattendedEventHandler callback, IntPtr callback_ctx);

            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_unsubscribe_from_event")]
            public extern static int UnsubscribeFromEvent(IntPtr ctx, ArdEvent event_type);

            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_send_msg")]
            public extern static int SendMsg(IntPtr ctx, IntPtr message);

            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_send_wol")]
            public extern static int SendWol(IntPtr ctx);

            /// <summary>
            /// Receives the byte produced by casting PowerManagement in SendPowerManagement.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_power_management")]
            public extern static int PowerManagement(IntPtr ctx, Byte power_cmd);

            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_open_app")]
            public extern static int OpenApp(IntPtr ctx, Byte app_type, string bundle_signature, string bundle_package_type, string app_name);

            /// <summary>
            /// reason is the pointer of a CString created by LockScreen.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_screen_lock")]
            public extern static int ScreenLock(IntPtr ctx, IntPtr reason);

            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_screen_unlock")]
            public extern static int ScreenUnlock(IntPtr ctx);

            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_chat_start")]
            public extern static int ChatStart(IntPtr ctx);

            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_chat_stop")]
            public extern static int ChatStop(IntPtr ctx);

            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_chat_send_msg_update")]
            public extern static int ChatSendMsgUpdate(IntPtr ctx, IntPtr msg);

            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_chat_send_eol")]
            public extern static int ChatSendEOL(IntPtr ctx);

            /// <summary>
            /// ftcfg is a FileTransferConfig passed through its IntPtr conversion.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_ft_send_init")]
            public extern static int FtSendInit(IntPtr ctx, IntPtr ftcfg);

            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_ft_send_append_item")]
            public extern static int FtSendAppendItem(IntPtr ctx, IntPtr item_path);

            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_ft_send_start")]
            public extern static int FtSendStart(IntPtr ctx);

            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_ft_send_get_status")]
            public extern static int FtSendGetStatus(IntPtr ctx);

            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_ft_send_close")]
            public extern static int FtSendClose(IntPtr ctx);

            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_ft_recv_init")]
            public extern static int FtRecvInit(IntPtr ctx, IntPtr ftcfg);

            /// <summary>
            /// key and value are both C string pointers from CStrings scoped to the call.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_ft_recv_add_dest_folder_path")]
            public extern static int FtRecvAddDestFolderPath(IntPtr ctx, IntPtr key, IntPtr value);

            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_ft_recv_append_item")]
            public extern static int FtRecvAppendItem(IntPtr ctx, IntPtr item_path);

            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_ft_recv_start")]
            public extern static int FtRecvStart(IntPtr ctx);

            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_ft_recv_get_status")]
            public extern static int FtRecvGetStatus(IntPtr ctx);

            [System.Runtime.InteropServices.DllImport("DaldevelVnc.dylib", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl, EntryPoint = "unattended_ft_recv_close")]
            public extern static int FtRecvClose(IntPtr ctx);
        }
    }
}
