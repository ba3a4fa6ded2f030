using System;
using System.Runtime.InteropServices;

using Daldevel.Vnc.Native;

namespace Daldevel.Ard.Native
{
    /// <summary>
    /// Called by the native session for a subscribed event with the subscriber's context and the
    /// event's data; the answer goes back to the native side.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int UnattendedEventHandler(IntPtr ctx, IntPtr data);

    /// <summary>
    /// A native byte buffer: one that wraps a handle belongs to the native side, one made from
    /// another buffer is a copy of its own.
    /// </summary>
    public class Buffer : BaseObject
    {
        internal Buffer(IntPtr handle) : base(handle)
        {
        }

        internal Buffer(Buffer buffer) : base(() => Ffi.buffer_new(), (IntPtr ctx) => Ffi.buffer_free(ctx))
        {
            Ffi.buffer_concat(Handle, buffer);
        }

        /// <summary>
        /// The length, with the address of the bytes in data.
        /// </summary>
        internal ulong Data(out IntPtr data)
        {
            return Ffi.buffer_get_data(Handle, out data);
        }

        internal void Concat(Buffer buffer)
        {
            Ffi.buffer_concat(Handle, buffer);
        }

        internal static byte[] ToByteArray(Buffer buffer)
        {
            var length = buffer.Data(out IntPtr data);
            var bytes = new byte[length];
            if (length > 0)
            {
                Marshal.Copy(data, bytes, 0, (int)length);
            }
            return bytes;
        }

        private static class Ffi
        {
            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern IntPtr buffer_new();

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void buffer_free(IntPtr buffer);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void buffer_concat(IntPtr buffer, IntPtr other);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern ulong buffer_get_data(IntPtr buffer, out IntPtr data);
        }
    }

    /// <summary>
    /// The hardware id of a managed computer; an id made from null is empty.
    /// </summary>
    public class HardwareId : BaseObject
    {
        public HardwareId(string hardwareId) : base(() => Ffi.hw_id_new(), (IntPtr ctx) => Ffi.hw_id_free(ctx))
        {
            if (hardwareId != null)
            {
                using (CString id = hardwareId)
                {
                    Ffi.hw_id_set(Handle, id);
                }
            }
        }

        internal HardwareId(HardwareId hardwareId) : base(() => Ffi.hw_id_new(), (IntPtr ctx) => Ffi.hw_id_free(ctx))
        {
            Ffi.hw_id_copy(Handle, hardwareId);
        }

        internal HardwareId(IntPtr handle) : base(handle)
        {
        }

        public bool Empty()
        {
            return Ffi.hw_id_is_empty(Handle);
        }

        public override string ToString()
        {
            return Ffi.hw_id_get(Handle).FromCString();
        }

        private static class Ffi
        {
            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern IntPtr hw_id_new();

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void hw_id_free(IntPtr id);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void hw_id_set(IntPtr id, IntPtr value);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern IntPtr hw_id_get(IntPtr id);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void hw_id_copy(IntPtr dst, IntPtr src);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            [return: MarshalAs(UnmanagedType.U1)]
            internal static extern bool hw_id_is_empty(IntPtr id);
        }
    }

    /// <summary>
    /// The network transport the sessions go over.
    /// </summary>
    public class TransportLayer : BaseObject
    {
        public TransportLayer() : base(() => Ffi.transport_layer_new(), (IntPtr ctx) => Ffi.transport_layer_free(ctx))
        {
        }

        private static class Ffi
        {
            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern IntPtr transport_layer_new();

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void transport_layer_free(IntPtr transport);
        }
    }

    /// <summary>
    /// The credentials of a session and the store of its saved data by hardware id: the native
    /// side loads saved data to reach a computer by id and saves it once authenticated.
    /// </summary>
    public class SessionContext : BaseObject
    {
        public delegate byte[] OnLoadEventHandler(HardwareId hardwareId);
        public delegate bool OnSaveEventHandler(HardwareId hardwareId, byte[] data);

        public event OnLoadEventHandler OnLoad;
        public event OnSaveEventHandler OnSave;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        private delegate int LoadCallback(IntPtr hwId, IntPtr buffer);

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        [return: MarshalAs(UnmanagedType.U1)]
        private delegate bool SaveCallback(IntPtr hwId, IntPtr data, ulong length);

        private readonly LoadCallback loadCallback;
        private readonly SaveCallback saveCallback;

        public SessionContext() : base(() => Ffi.session_context_new(), (IntPtr ctx) => Ffi.session_context_free(ctx))
        {
            loadCallback = Load;
            saveCallback = Save;
            Ffi.session_context_set_storage(Handle, loadCallback, saveCallback);
        }

        public void SetCredentials(string username, string password)
        {
            using (CString user = username)
            using (CString pass = password)
            {
                Ffi.session_context_set_credentials(Handle, user, pass);
            }
        }

        private int Load(IntPtr hwId, IntPtr buffer)
        {
            var data = OnLoad?.Invoke(new HardwareId(hwId));
            if (data == null)
            {
                return 0;
            }
            Ffi.buffer_append(buffer, data, (ulong)data.Length);
            return data.Length;
        }

        private bool Save(IntPtr hwId, IntPtr data, ulong length)
        {
            var bytes = new byte[length];
            Marshal.Copy(data, bytes, 0, (int)length);
            return OnSave?.Invoke(new HardwareId(hwId), bytes) ?? false;
        }

        private static class Ffi
        {
            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern IntPtr session_context_new();

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void session_context_free(IntPtr ctx);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void session_context_set_credentials(IntPtr ctx, IntPtr username, IntPtr password);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void session_context_set_storage(IntPtr ctx, LoadCallback load, SaveCallback save);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void buffer_append(IntPtr buffer, byte[] data, ulong length);
        }
    }

    /// <summary>
    /// Settings of one file transfer, handed to the native init call.
    /// </summary>
    public class FileTransferConfig : BaseObject
    {
        public enum PostCopyAction : byte
        {
            None = 0x00,
            Open = 0x01,
        }

        public enum OwnerType : byte
        {
            CurrentUser = 0x00,
            Root = 0x01,
            Custom = 0x02,
        }

        public enum DestinationPathType : byte
        {
            Desktop = 0x00,
            Applications = 0x01,
            Custom = 0x02,
        }

        public enum ReplaceRule : byte
        {
            Ask = 0x00,
            Force = 0x01,
            RenameExisting = 0x02,
            RenameNew = 0x03,
            IfOlder = 0x04,
        }

        /// <summary>
        /// Final states reported through the error-type event, as the native fatal error codes.
        /// </summary>
        public enum TransferStatus : ushort
        {
            Failed = 0x02,
            Finished = 0x03,
        }

        public FileTransferConfig() : base(() => Ffi.ft_config_new(), (IntPtr ctx) => Ffi.ft_config_free(ctx))
        {
        }

        private void Set(string key, string value)
        {
            using (CString k = key)
            using (CString v = value)
            {
                Ffi.ft_config_set(Handle, k, v);
            }
        }

        private void Set(string key, ulong value) => Set(key, value.ToString());

        public bool AllowUntrustedCertificate { set => Set("allow_untrusted_certificate", value ? 1UL : 0); }
        public uint BandwidthLimit { set => Set("bandwidth_limit", value); }
        public bool Compress { set => Set("compress", value ? 1UL : 0); }
        public string CustomDestPath { set => Set("custom_dest_path", value); }
        public string CustomGroup { set => Set("custom_group", value); }
        public string CustomOwner { set => Set("custom_owner", value); }
        public OwnerType DestFileOwnerType { set => Set("dest_file_owner_type", (ulong)value); }
        public DestinationPathType DestPathType { set => Set("dest_path_type", (ulong)value); }
        public bool Encrypt { set => Set("encrypt", value ? 1UL : 0); }
        public PostCopyAction OnPostCopy { set => Set("on_post_copy", (ulong)value); }
        public ReplaceRule OnReplace { set => Set("on_replace", (ulong)value); }
        public bool StopCopyIfProblem { set => Set("stop_copy_if_problem", value ? 1UL : 0); }

        private static class Ffi
        {
            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern IntPtr ft_config_new();

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void ft_config_free(IntPtr config);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void ft_config_set(IntPtr config, IntPtr key, IntPtr value);
        }
    }

    /// <summary>
    /// An entry of a file system cache report.
    /// </summary>
    internal class FileSystemEntry : BaseObject
    {
        internal FileSystemEntry(IntPtr handle) : base(handle)
        {
        }
    }

    internal static class TaskServer
    {
        internal enum Events : uint
        {
            ClientConnected = 0x33,
            ErrorCode = 0x34,
            RequestType = 0x35,
            ReportType = 0x36,
            BytesTotal = 0x37,
            BytesTransferred = 0x38,
            CacheState = 0x39,
            ClientDisconnected = 0x3A,
        }
    }

    /// <summary>
    /// Topics of the machine facts a session subscribes to.
    /// </summary>
    public enum Command : ushort
    {
        OsVersion = 0x01,
        ArdProtocolVersion = 0x02,
        BootVolumeName = 0x03,
        HwInfo = 0x04,
        HwModelName = 0x05,
        HwModelIdentifier = 0x06,
        SerialNumber = 0x07,
        CpuName = 0x08,
    }

    /// <summary>
    /// A status update of a remote command: its task id, its state and, for output, its bytes.
    /// </summary>
    internal class TaskUpdatePacket : BaseObject
    {
        internal enum TaskStatusFlag : ushort
        {
            UnixCmdAccepted = 0x01,
            UnixCmdStarted = 0x02,
            UnixCmdOutput = 0x03,
            UnixCmdSucceeded = 0x04,
            UnixCmdFailed = 0x05,
        }

        internal TaskUpdatePacket(IntPtr handle) : base(handle)
        {
        }

        internal TaskStatusFlag GetStatusFlag() => (TaskStatusFlag)Ffi.task_update_get_status(Handle);
        internal uint GetTaskId() => Ffi.task_update_get_task_id(Handle);
        internal Buffer GetPayloadBuffer() => new Buffer(Ffi.task_update_get_payload(Handle));

        private static class Ffi
        {
            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern ushort task_update_get_status(IntPtr packet);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern uint task_update_get_task_id(IntPtr packet);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern IntPtr task_update_get_payload(IntPtr packet);
        }
    }

    /// <summary>
    /// The status a computer sends once the administrator is authenticated.
    /// </summary>
    internal class StatusPacket : BaseObject
    {
        internal StatusPacket(IntPtr handle) : base(handle)
        {
        }

        internal HardwareId HardwareId => new HardwareId(Ffi.status_get_hw_id(Handle));
        internal AccessRights AccessRights => new AccessRights(Ffi.status_get_access_rights(Handle));
        internal ArdVersion ArdVersion => new ArdVersion(Ffi.status_get_ard_version(Handle));
        internal string Username => Ffi.status_get_username(Handle).FromCString();

        private static class Ffi
        {
            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern IntPtr status_get_hw_id(IntPtr packet);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern IntPtr status_get_access_rights(IntPtr packet);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern IntPtr status_get_ard_version(IntPtr packet);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern IntPtr status_get_username(IntPtr packet);
        }
    }

    /// <summary>
    /// The system version of a computer and its build.
    /// </summary>
    internal class OsVersion : BaseObject
    {
        internal OsVersion(IntPtr handle) : base(handle)
        {
        }

        internal string Build => Ffi.os_version_get_build(Handle).FromCString();
        internal ArdVersion MacOSVersion => new ArdVersion(Ffi.os_version_get_version(Handle));

        private static class Ffi
        {
            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern IntPtr os_version_get_build(IntPtr version);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern IntPtr os_version_get_version(IntPtr version);
        }
    }

    /// <summary>
    /// The processor counts of a computer.
    /// </summary>
    internal class HardwareInfo : BaseObject
    {
        internal HardwareInfo(IntPtr handle) : base(handle)
        {
        }

        internal int CpuCoreCount => Ffi.hw_info_get_cpu_core_count(Handle);
        internal int CpuCoresPerPackage => Ffi.hw_info_get_cpu_cores_per_package(Handle);

        private static class Ffi
        {
            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int hw_info_get_cpu_core_count(IntPtr info);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern int hw_info_get_cpu_cores_per_package(IntPtr info);
        }
    }
}

namespace Daldevel.Ard.Native.Notifications
{
    /// <summary>
    /// One machine fact: its topic and its data, read as a string, a version or a native object.
    /// </summary>
    internal class NotificationTopic : BaseObject
    {
        internal NotificationTopic(IntPtr handle) : base(handle)
        {
        }

        internal Command Command => (Command)Ffi.notification_topic_get_command(Handle);
        internal IntPtr Data => Ffi.notification_topic_get_data(Handle);
        internal ArdVersion ArdVersion => new ArdVersion(Data);
        internal string String => Data.FromCString();

        private static class Ffi
        {
            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern ushort notification_topic_get_command(IntPtr topic);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern IntPtr notification_topic_get_data(IntPtr topic);
        }
    }

    /// <summary>
    /// The topics a session subscribes to; the default asks for every machine fact.
    /// </summary>
    internal class NotificationRequest : BaseObject
    {
        private NotificationRequest() : base(() => Ffi.notification_request_new(), (IntPtr ctx) => Ffi.notification_request_free(ctx))
        {
        }

        internal static NotificationRequest DefaultNotificationRequest()
        {
            var request = new NotificationRequest();
            foreach (Command command in Enum.GetValues(typeof(Command)))
            {
                Ffi.notification_request_add_topic(request.Handle, (ushort)command);
            }
            return request;
        }

        private static class Ffi
        {
            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern IntPtr notification_request_new();

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void notification_request_free(IntPtr request);

            [DllImport("DaldevelVnc.dylib", CallingConvention = CallingConvention.Cdecl)]
            internal static extern void notification_request_add_topic(IntPtr request, ushort command);
        }
    }

    /// <summary>
    /// The header that comes before a batch of notifications.
    /// </summary>
    internal class NotificationResponseHeader : BaseObject
    {
        internal NotificationResponseHeader(IntPtr handle) : base(handle)
        {
        }
    }
}
