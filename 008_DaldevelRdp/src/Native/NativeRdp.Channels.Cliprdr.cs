/*
 * Wraps a native clipboard-redirection channel whose handle points to a table of pointer-sized
 * function slots. The constructor writes managed callbacks into the server-event slots, and the
 * Send methods read the client slots to call into native code. Server events are unmarshalled by
 * the private uint-returning handlers and then forwarded to the protected virtual or abstract
 * overloads that a subclass implements. Capability negotiation comes first: the server's general
 * flags are cached, and on monitor ready the client flags are trimmed to match and sent before the
 * subclass's own monitor-ready step. The first server format-list response marks the channel
 * ready, after which outgoing format lists are gated by OnBeforeClientCopy.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Threading;

namespace Daldevel.Rdp.Native
{
    /// <summary>
    /// Carries a raw native return code; Error reinterprets it as ChannelError, while ToString
    /// prints the number rather than the enum name, e.g. "Channel error: 12".
    /// </summary>
    [Serializable]
    public class ChannelException : Exception
    {
        public ChannelError Error => (ChannelError) Rc;
        public uint Rc { get; }

        public ChannelException(uint rc)
        {
            Rc = rc;
        }

        public override string ToString() => $"Channel error: {Rc}";
    }

    internal abstract class Cliprdr : IDisposable
    {
        /// <summary>
        /// Counter shared by all instances; each constructor takes the next value via
        /// Interlocked.Increment, so the first channel gets SessionId 1 and the second gets 2, even
        /// when they are created on different threads.
        /// </summary>
        private static int sessionId;

        internal const string CLIPRDR_SVC_CHANNEL_NAME = "cliprdr";
        protected const string Tag = "Daldevel.Rdp.Cliprdr";
        /// <summary>
        /// 2147483648 is 2^31 bytes, one more than int.MaxValue.
        /// </summary>
        protected const uint MAX_FILE_SIZE = 2147483648; // 2 GB

        private const short CB_FORMAT_LIST = 2;
        private const short CB_FORMAT_DATA_REQUEST = 4;
        private const short CB_FILECONTENTS_RESPONSE = 9;
        private const short CB_CAPSTYPE_GENERAL = 1;
        private const uint CB_CAPS_VERSION_2 = 2;
        private const uint CLIPRDR_FILECONTENTS_SIZE = 1;
        private const uint CLIPRDR_FILECONTENTS_DATA = 2;
        /// <summary>
        /// Format ids up to 18 are treated as standard formats whose names are never sent in
        /// SendFormatList; only higher ids may carry a name.
        /// </summary>
        private const uint MaxStandardFormatId = 18;

        [Flags]
        protected enum MessageFlags : short
        {
            /// <summary>
            /// Response and ResponseOk share the value 0x0001.
            /// </summary>
            ResponseOk = 0x0001,
            Response = ResponseOk,
            ResponseFail = 0x0002,
            AsciiNames = 0x0004
        }

        [Flags]
        protected enum GeneralCapabilities : short
        {
            UseLongFormatNames = 0x0002,
            StreamFileclipEnabled = 0x0004,
            FileclipNoFilePaths = 0x0008,
            CanLockClipData = 0x0010,
            HugeFileSupportEnabled = 0x0020
        }

        /// <summary>
        /// capabilitiesReceived is set only when a general capability set arrives; ready becomes
        /// true on the first server format-list response and then stays true.
        /// </summary>
        private bool capabilitiesReceived;
        private bool ready;

        /// <summary>
        /// Client flags start with long format names only; the constructor adds file-transfer flags
        /// from settings, and SendClientCapabilities later strips whatever the server does not
        /// offer.
        /// </summary>
        private GeneralCapabilities clientCapabilities = GeneralCapabilities.UseLongFormatNames;
        private IntPtr handle = IntPtr.Zero;

        /// <summary>
        /// Each delegate is kept in a field so that it stays reachable while native code holds the
        /// function pointer made from it; a delegate held only by a local could be collected,
        /// leaving the slot pointing at released code.
        /// </summary>
        private NativeRdp.Ffi.MonitorReady monitorReady;
        private NativeRdp.Ffi.Capabilities serverCapabilities;
        private NativeRdp.Ffi.FormatList serverFormatList;
        private NativeRdp.Ffi.FormatListResponse serverFormatListResponse;
        private NativeRdp.Ffi.LockClipboardData serverLockClipboardData;
        private NativeRdp.Ffi.UnlockClipboardData serverUnlockClipboardData;
        private NativeRdp.Ffi.FormatDataRequest serverFormatDataRequest;
        private NativeRdp.Ffi.FormatDataResponse serverFormatDataResponse;
        private NativeRdp.Ffi.FileContentsRequest serverFileContentsRequest;
        private NativeRdp.Ffi.FileContentsResponse serverFileContentsResponse;

        internal event OnClipboardOperationFailedEventHandler OnClipboardOperationFailed; 
        internal event OnBeforeClientCopyEventHandler OnBeforeClientCopy;
        internal event OnBeforeServerCopyEventHandler OnBeforeServerCopy;

        protected int SessionId { get; private set; }
        protected GeneralCapabilities ServerCapabilities { get; private set; }

        protected IntPtr Handle => handle;

        protected virtual GeneralCapabilities ClientCapabilities
        {
            get => clientCapabilities;
            set => clientCapabilities = value;
        }

        /// <summary>
        /// Both properties require the flag on both sides; until server capabilities arrive,
        /// ServerCapabilities is 0 and both read false.
        /// </summary>
        protected bool SupportFileTransfer => ClientCapabilities.HasFlag(GeneralCapabilities.StreamFileclipEnabled)
                                              && ServerCapabilities.HasFlag(GeneralCapabilities.StreamFileclipEnabled);

        protected bool SupportLargeFiles => ClientCapabilities.HasFlag(GeneralCapabilities.HugeFileSupportEnabled)
                                            && ServerCapabilities.HasFlag(GeneralCapabilities.HugeFileSupportEnabled);

        internal Cliprdr(IntPtr cliprdr, CliprdrSettings settings)
        {
            SessionId = Interlocked.Increment(ref sessionId);

            ServerCapabilities = 0;
            handle = cliprdr;

            if (settings.SupportFileTransfer)
            {
                ClientCapabilities |= GeneralCapabilities.StreamFileclipEnabled;
                ClientCapabilities |= GeneralCapabilities.FileclipNoFilePaths;
            }

            if (settings.SupportLargeFiles)
            {
                ClientCapabilities |= GeneralCapabilities.HugeFileSupportEnabled;
            }

            // Each handler is stored in its field before being written into its native slot, whose
            // position comes from the CliprdrFunctions value.
            serverCapabilities = OnServerCapabilities;
            AssignCallback(CliprdrFunctions.ServerCapabilities, serverCapabilities);

            monitorReady = OnMonitorReady;
            AssignCallback(CliprdrFunctions.MonitorReady, monitorReady);
            
            serverFormatList = OnServerFormatList;
            AssignCallback(CliprdrFunctions.ServerFormatList, serverFormatList);
            
            serverFormatListResponse = OnServerFormatListResponse;
            AssignCallback(CliprdrFunctions.ServerFormatListResponse, serverFormatListResponse);
            
            serverLockClipboardData = OnServerLockClipboardData;
            AssignCallback(CliprdrFunctions.ServerLockClipboardData, serverLockClipboardData);
            
            serverUnlockClipboardData = OnServerUnlockClipboardData;
            AssignCallback(CliprdrFunctions.ServerUnlockClipboardData, serverUnlockClipboardData);
            
            serverFormatDataRequest = OnServerFormatDataRequest;
            AssignCallback(CliprdrFunctions.ServerFormatDataRequest, serverFormatDataRequest);
            
            serverFormatDataResponse = OnServerFormatDataResponse;
            AssignCallback(CliprdrFunctions.ServerFormatDataResponse, serverFormatDataResponse);
            
            serverFileContentsRequest = OnServerFileContentsRequest;
            AssignCallback(CliprdrFunctions.ServerFileContentsRequest, serverFileContentsRequest);

            serverFileContentsResponse = OnServerFileContentsResponse;
            AssignCallback(CliprdrFunctions.ServerFileContentsResponse, serverFileContentsResponse);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The Conditional attributes drop every call to these methods unless DEBUG or
        /// DEBUG_CLIPRDR is defined, so argument expressions at call sites are not evaluated in
        /// other builds.
        /// </summary>
        [Conditional("DEBUG")]
        protected void DebugWriteLine(string message)
        {
        }

        [Conditional("DEBUG_CLIPRDR")]
        protected unsafe void DebugWriteLine(IntPtr data, uint length, string message)
        {
        }

        [Conditional("DEBUG_CLIPRDR")]
        protected void DebugWriteLine(byte[] bytes, string message)
        {
        }

        /// <summary>
        /// Subclasses override this to release their own resources and call the base; the base
        /// releases nothing, including the native handle.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        protected void RaiseOnClipboardOperationFailed(ClipboardOperation op, ClipboardFailureEventArgs.FailureReason reason)
        {
            OnClipboardOperationFailed?.Invoke(this, new ClipboardFailureEventArgs(op, reason));
        }

        /// <summary>
        /// Announces local formats to the server. Before the channel is ready OnBeforeClientCopy is
        /// not consulted, so the list sent on monitor ready is never gated by it; afterwards a
        /// handler returning false cancels the send silently. The formats sequence is enumerated
        /// twice (Count, then foreach), so it must yield the same items both times. Throws
        /// ChannelException when the native call returns non-zero.
        /// </summary>
        protected void SendFormatList(IEnumerable<uint> formats, Func<uint, IntPtr> formatNameLookup)
        {
            if (ready)
            {
                var handler = OnBeforeClientCopy;
                if (handler != null && !handler())
                {
                    return;
                }
            }

            var count = formats.Count();
            var cliprdrFormats = new CLIPRDR_FORMAT[count];
            // One contiguous unmanaged block of count CLIPRDR_FORMAT structs; element i lives at
            // formatsPtr + i * SizeOf<CLIPRDR_FORMAT>(), so with a struct size of s, element 2
            // starts at byte 2s.
            var formatsPtr = Marshal.AllocHGlobal(Marshal.SizeOf<CLIPRDR_FORMAT>() * count);
            var formatIdx = 0;

            foreach (var formatId in formats)
            { 
                cliprdrFormats[formatIdx].formatId = formatId;

                var formatName = formatNameLookup(formatId);

                // Names are duplicated only for non-standard ids that have a name; these copies
                // are the only strings this method allocates, and they are released in the finally
                // block.
                if (formatId > MaxStandardFormatId && formatName != IntPtr.Zero)
                {
                    cliprdrFormats[formatIdx].formatName = Extensions.Strdup(formatName);
                }

                var formatPtr = IntPtr.Add(formatsPtr, formatIdx * Marshal.SizeOf<CLIPRDR_FORMAT>());

                // fDeleteOld is false because the freshly allocated block holds no earlier
                // structure to free.
                Marshal.StructureToPtr(cliprdrFormats[formatIdx], formatPtr, false);

                formatIdx++;
            }

            var formatList = new CLIPRDR_FORMAT_LIST {common = new CLIPRDR_HEADER {msgType = CB_FORMAT_LIST}, numFormats = (uint) count, formats = formatsPtr};

            var cliprdrFormatList = Marshal.AllocHGlobal(Marshal.SizeOf(formatList));
            Marshal.StructureToPtr(formatList, cliprdrFormatList, false);
            
            var formatListFn = GetFunction<NativeRdp.Ffi.FormatList>(CliprdrFunctions.ClientFormatList);

            try
            {
                var rc = formatListFn(handle, cliprdrFormatList);
                if (rc != (uint) ChannelError.Ok)
                {
                    throw new ChannelException(rc);
                }
            }
            finally
            {
                // Cleanup runs whether the native call succeeds or throws; the names are freed
                // through the managed array, which still holds the same pointers that were copied
                // into unmanaged memory.
                Marshal.FreeHGlobal(formatsPtr);
                Marshal.FreeHGlobal(cliprdrFormatList);

                for (var i = 0; i < cliprdrFormats.Length; i++)
                {
                    if (cliprdrFormats[i].formatName != IntPtr.Zero)
                    {
                        Marshal.FreeHGlobal(cliprdrFormats[i].formatName);
                        cliprdrFormats[i].formatName = IntPtr.Zero;
                    }
                }
            }
        }

        /// <summary>
        /// Asks the server for clipboard data in one format; the answer arrives later through
        /// OnServerFormatDataResponse. Throws ChannelException on a non-zero return and frees the
        /// request block in either case.
        /// </summary>
        protected internal virtual void SendFormatDataRequest(uint formatId)
        {
            var dataRequest = new CLIPRDR_FORMAT_DATA_REQUEST {common = new CLIPRDR_HEADER {msgType = CB_FORMAT_DATA_REQUEST}, requestedFormatId = formatId};
            var cliprdrRequest = Marshal.AllocHGlobal(Marshal.SizeOf<CLIPRDR_FORMAT_DATA_REQUEST>());
            Marshal.StructureToPtr(dataRequest, cliprdrRequest, false);

            var formatDataRequest = GetFunction<NativeRdp.Ffi.FormatDataRequest>(CliprdrFunctions.ClientFormatDataRequest);
            try
            {
                var rc = formatDataRequest(Handle, cliprdrRequest);
                if (rc != (uint)ChannelError.Ok)
                {
                    throw new ChannelException(rc);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(cliprdrRequest);
            }
        }

        /// <summary>
        /// Returns the native code instead of throwing. A null pointer or a size of 0 marks the
        /// response as failed, so an empty format yields msgFlags 0x0002 with dataLen 0; pData
        /// itself remains the caller's.
        /// </summary>
        protected uint SendFormatDataResponse(IntPtr pData, uint size)
        {
            var dataResponse = new CLIPRDR_FORMAT_DATA_RESPONSE
            {
                common =
                {
                    msgFlags = (short) ((pData == IntPtr.Zero || size == 0) ? MessageFlags.ResponseFail : MessageFlags.ResponseOk),
                    dataLen = size
                },
                requestedFormatData = pData
            };

            var cliprdrResponse = Marshal.AllocHGlobal(Marshal.SizeOf<CLIPRDR_FORMAT_DATA_RESPONSE>());
            Marshal.StructureToPtr(dataResponse, cliprdrResponse, false);

            var rc = GetFunction<NativeRdp.Ffi.FormatDataResponse>(CliprdrFunctions.ClientFormatDataResponse);
            var fmtRc = rc(Handle, cliprdrResponse);

            Marshal.FreeHGlobal(cliprdrResponse);

            return fmtRc;
        }

        /// <summary>
        /// Returns the native code unchanged; only the response block is freed here, and
        /// requestedData stays with the caller.
        /// </summary>
        protected uint SendFileContentsResponse(CLIPRDR_FILE_CONTENTS_RESPONSE fileContentsResponse)
        {
            var cliprdrFileContentsResponse = Marshal.AllocHGlobal(Marshal.SizeOf<CLIPRDR_FILE_CONTENTS_RESPONSE>());
            Marshal.StructureToPtr(fileContentsResponse, cliprdrFileContentsResponse, false);

            var rc = GetFunction<NativeRdp.Ffi.FileContentsResponse>(CliprdrFunctions.ClientFileContentsResponse);
            var fmtRc = rc(Handle, cliprdrFileContentsResponse);

            Marshal.FreeHGlobal(cliprdrFileContentsResponse);

            return fmtRc;
        }

        /// <summary>
        /// Builds an otherwise zeroed failure response for one stream, so cbRequested is 0 and
        /// requestedData is null.
        /// </summary>
        protected uint SendFileContentsResponseError(uint streamId)
        {
            var fileContentsResponse = default(CLIPRDR_FILE_CONTENTS_RESPONSE);
            fileContentsResponse.common.msgType = CB_FILECONTENTS_RESPONSE;
            fileContentsResponse.common.msgFlags = (short) MessageFlags.ResponseFail;
            fileContentsResponse.streamId = streamId;
            return SendFileContentsResponse(fileContentsResponse);
        }

        /// <summary>
        /// Internal so that other classes can request file contents from the server; it returns the
        /// raw native code without throwing.
        /// </summary>
        internal uint SendFileContentsRequest(CLIPRDR_FILE_CONTENTS_REQUEST fileContentsRequest)
        {
            var cliprdrFileContentsRequest = Marshal.AllocHGlobal(Marshal.SizeOf<CLIPRDR_FILE_CONTENTS_REQUEST>());
            Marshal.StructureToPtr(fileContentsRequest, cliprdrFileContentsRequest, false);

            var rc = GetFunction<NativeRdp.Ffi.FileContentsRequest>(CliprdrFunctions.ClientFileContentsRequest);
            var fmtRc = rc(Handle, cliprdrFileContentsRequest);

            Marshal.FreeHGlobal(cliprdrFileContentsRequest);

            return fmtRc;
        }

        /// <summary>
        /// The default handlers for these events do nothing and report success; a subclass that
        /// supports file transfer overrides them.
        /// </summary>
        protected virtual void OnServerFormatListResponse(MessageFlags flags)
        {
        }

        protected virtual ChannelError OnServerFileContentsRequest(CLIPRDR_FILE_CONTENTS_REQUEST fileContentsRequest)
        {
            return ChannelError.Ok;
        }

        protected virtual ChannelError OnServerFileContentsResponse(CLIPRDR_FILE_CONTENTS_RESPONSE fileContentsResponse)
        {
            return ChannelError.Ok;
        }

        /// <summary>
        /// Subclasses supply the monitor-ready step that runs after capabilities are sent, the
        /// handling of a new server format list, and both sides of the data request/response
        /// exchange.
        /// </summary>
        protected abstract ChannelError OnMonitorReady();
        protected abstract void OnServerFormatList(CLIPRDR_FORMAT_LIST formatList);
        protected abstract ChannelError OnServerFormatDataRequest(CLIPRDR_FORMAT_DATA_REQUEST formatDataRequest);
        protected abstract ChannelError OnServerFormatDataResponse(CLIPRDR_FORMAT_DATA_RESPONSE formatDataResponse);

        /// <summary>
        /// Treats Handle as an array of function pointers and writes the delegate's pointer into
        /// slot offset, so slot 3 in a 64-bit process is at byte 24; GetFunction reads the same
        /// layout back.
        /// </summary>
        private void AssignCallback<T>(CliprdrFunctions offset, T d)
        {
            var ptr = Marshal.GetFunctionPointerForDelegate(d);
            Marshal.WriteIntPtr(Handle, (int)offset * IntPtr.Size, ptr);
        }

        private T GetFunction<T>(CliprdrFunctions offset)
        {
            return Marshal.GetDelegateForFunctionPointer<T>(Marshal.ReadIntPtr(Handle, (int) offset * IntPtr.Size));
        }

        /// <summary>
        /// Each check clears a client flag the server did not advertise, so the sent generalFlags
        /// are a subset of ServerCapabilities; for example, client 0x0026 against server 0x0002
        /// sends 0x0002. The trimmed value is stored back, so SupportFileTransfer and
        /// SupportLargeFiles reflect the negotiated result.
        /// </summary>
        private void SendClientCapabilities()
        {
            if (!ServerCapabilities.HasFlag(GeneralCapabilities.UseLongFormatNames))
            {
                ClientCapabilities &= ~GeneralCapabilities.UseLongFormatNames;
            }

            if (!ServerCapabilities.HasFlag(GeneralCapabilities.StreamFileclipEnabled))
            {
                ClientCapabilities &= ~GeneralCapabilities.StreamFileclipEnabled;
            }

            if (!ServerCapabilities.HasFlag(GeneralCapabilities.FileclipNoFilePaths))
            {
                ClientCapabilities &= ~GeneralCapabilities.FileclipNoFilePaths;
            }

            if (!ServerCapabilities.HasFlag(GeneralCapabilities.CanLockClipData))
            {
                ClientCapabilities &= ~GeneralCapabilities.CanLockClipData;
            }

            if (!ServerCapabilities.HasFlag(GeneralCapabilities.HugeFileSupportEnabled))
            {
                ClientCapabilities &= ~GeneralCapabilities.HugeFileSupportEnabled;
            }

            // capabilitySetLength 12 is this set's byte size: two 2-byte fields plus two 4-byte
            // fields.
            var capabilitySet = new CLIPRDR_GENERAL_CAPABILITY_SET
            {
                capabilitySetType = CB_CAPSTYPE_GENERAL,
                capabilitySetLength = 12,
                version = CB_CAPS_VERSION_2,
                generalFlags = (uint) ClientCapabilities
            };

            IntPtr capabilitySetPtr = Marshal.AllocHGlobal(Marshal.SizeOf<CLIPRDR_GENERAL_CAPABILITY_SET>());
            Marshal.StructureToPtr(capabilitySet, capabilitySetPtr, false);

            // The wrapper points at the single capability set; both blocks must stay alive until
            // the native call returns, which is why they are freed only in the finally block.
            var capabilities = new CLIPRDR_CAPABILITIES {cCapabilitiesSets = 1, capabilitySets = capabilitySetPtr};
            var capabilitiesPtr = Marshal.AllocHGlobal(Marshal.SizeOf<CLIPRDR_CAPABILITIES>());
            Marshal.StructureToPtr(capabilities, capabilitiesPtr, false);

            var sendCapabilities = GetFunction<NativeRdp.Ffi.Capabilities>(CliprdrFunctions.ClientCapabilities);
            
            try
            {
                var rc = sendCapabilities(handle, capabilitiesPtr);
                if (rc != (uint)ChannelError.Ok)
                {
                    throw new ChannelException(rc);
                }
            }
            finally
            {
                Marshal.FreeHGlobal(capabilitiesPtr);
                Marshal.FreeHGlobal(capabilitySetPtr);
            }
        }

        /// <summary>
        /// Native entry point for monitor ready. If no general capability set was received,
        /// ClientCapabilities is zeroed so the client advertises no flags. A failure while sending
        /// capabilities is logged and its code is returned, and the subclass step is skipped;
        /// otherwise the subclass result becomes the return code.
        /// </summary>
        private uint OnMonitorReady(IntPtr cliprdr, IntPtr pMonitorReady)
        {
            if (!capabilitiesReceived)
            {
                ClientCapabilities = 0;
            }

            try
            {
                SendClientCapabilities();
            }
            catch (ChannelException e)
            {
                NativeRdp.WLog_ERR(Tag, $"OnMonitorReady: ({e})");
                return e.Rc;
            }
            
            var rc = OnMonitorReady();
            return (uint)rc;
        }

        /// <summary>
        /// Walks the sets as raw bytes, each starting with a 2-byte type and a 2-byte length. Flags
        /// are taken from the first general set at byte 8, just past the 4-byte version, and later
        /// sets are ignored. A non-general set is skipped by its length, so a 12-byte set moves the
        /// next read to offset 12. Reports success even when no general set is found.
        /// </summary>
        private uint OnServerCapabilities(IntPtr cliprdr, IntPtr pCapabilities)
        {
            var capabilities = Marshal.PtrToStructure<CLIPRDR_CAPABILITIES>(pCapabilities);
            var offset = 0;

            for (var i = 0; i < (long) capabilities.cCapabilitiesSets; i++)
            {
                var currOffset = offset;
                var capabilitySetType = Marshal.ReadInt16(capabilities.capabilitySets, currOffset);
                currOffset += Marshal.SizeOf<Int16>();

                var capabilitySetLength = Marshal.ReadInt16(capabilities.capabilitySets, currOffset);
                currOffset += Marshal.SizeOf<Int16>();

                if (capabilitySetType == CB_CAPSTYPE_GENERAL)
                {
                    // The version is read only to step past it and is not stored.
                    Marshal.ReadInt32(capabilities.capabilitySets, currOffset);
                    currOffset += Marshal.SizeOf<Int32>();

                    var generalFlags = (uint) Marshal.ReadInt32(capabilities.capabilitySets, currOffset);
                    currOffset += Marshal.SizeOf<Int32>();

                    ServerCapabilities = (GeneralCapabilities) generalFlags;
                    capabilitiesReceived = true;
                    break;
                }

                offset += capabilitySetLength;
            }

            return (uint) ChannelError.Ok;
        }

        private uint OnServerFormatList(IntPtr cliprdr, IntPtr pFormatList)
        {
            // A handler returning false drops the server's format list without an error, so no
            // formats are stored or requested.
            var handler = OnBeforeServerCopy;
            if (handler != null && !handler())
            {
                return (uint) ChannelError.Ok;
            }

            var formatList = (CLIPRDR_FORMAT_LIST)Marshal.PtrToStructure(pFormatList, typeof(CLIPRDR_FORMAT_LIST));

            OnServerFormatList(formatList);

            return (uint) ChannelError.Ok;
        }

        private uint OnServerFormatListResponse(IntPtr cliprdr, IntPtr pFormatListResponse)
        {
            var formatListResponse = (CLIPRDR_FORMAT_LIST_RESPONSE)Marshal.PtrToStructure(pFormatListResponse, typeof(CLIPRDR_FORMAT_LIST_RESPONSE));

            // The subclass sees the flags before ready is set, so during the first response ready
            // is still false.
            OnServerFormatListResponse((MessageFlags)formatListResponse.common.msgFlags);

            if (!ready)
            {
                ready = true;
            }

            return (uint) ChannelError.Ok;
        }

        /// <summary>
        /// Lock and unlock messages are acknowledged without any action.
        /// </summary>
        private uint OnServerLockClipboardData(IntPtr cliprdr, IntPtr pLockClipboardData)
        {
            return (uint) ChannelError.Ok;
        }

        private uint OnServerUnlockClipboardData(IntPtr cliprdr, IntPtr pUnlockClipboardData)
        {
            return (uint) ChannelError.Ok;
        }

        private uint OnServerFormatDataRequest(IntPtr cliprdr, IntPtr pFormatDataRequest)
        {
            var request = (CLIPRDR_FORMAT_DATA_REQUEST)Marshal.PtrToStructure(pFormatDataRequest, typeof(CLIPRDR_FORMAT_DATA_REQUEST));

            var rc = OnServerFormatDataRequest(request);
            return (uint) rc;
        }

        private uint OnServerFormatDataResponse(IntPtr cliprdr, IntPtr pFormatDataResponse)
        {
            var response = (CLIPRDR_FORMAT_DATA_RESPONSE)Marshal.PtrToStructure(pFormatDataResponse, typeof(CLIPRDR_FORMAT_DATA_RESPONSE));

            var rc = OnServerFormatDataResponse(response);
            return (uint) rc;
        }

        private uint OnServerFileContentsRequest(IntPtr cliprdr, IntPtr pFileContentsRequest)
        {
            var fileContentsRequest = (CLIPRDR_FILE_CONTENTS_REQUEST)Marshal.PtrToStructure(pFileContentsRequest, typeof(CLIPRDR_FILE_CONTENTS_REQUEST));

            // A request that asks for both size and data (both bits set, value 3) gets a failure
            // response for its stream, the subclass is not called, and the code from that send is
            // returned to native code.
            if ((fileContentsRequest.dwFlags & (CLIPRDR_FILECONTENTS_SIZE | CLIPRDR_FILECONTENTS_DATA)) == (CLIPRDR_FILECONTENTS_SIZE | CLIPRDR_FILECONTENTS_DATA))
            {                
                NativeRdp.WLog_DBG(Tag, "Invalid CLIPRDR_FILE_CONTENTS_REQUEST.dwFlags");
                return SendFileContentsResponseError(fileContentsRequest.streamId);
            }

            var rc = OnServerFileContentsRequest(fileContentsRequest);
            return (uint) rc;
        }

        private uint OnServerFileContentsResponse(IntPtr cliprdr, IntPtr pFileContentsResponse)
        {
            var fileContentsResponse = (CLIPRDR_FILE_CONTENTS_RESPONSE)Marshal.PtrToStructure(pFileContentsResponse, typeof(CLIPRDR_FILE_CONTENTS_RESPONSE));

            var rc = OnServerFileContentsResponse(fileContentsResponse);
            return (uint) rc;
        }
    }
}
