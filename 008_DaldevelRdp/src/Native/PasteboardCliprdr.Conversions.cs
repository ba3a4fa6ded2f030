/*
 * Connects the pasteboard held by PasteboardMonitor to the RDP clipboard channel in both
 * directions. When the local pasteboard changes, its types are registered as format ids and
 * advertised to the server, together with every format they can be converted to. Server data
 * requests read the pasteboard on the main thread and convert the bytes through the registered
 * formatters. A server format list replaces the pasteboard with one lazily rendered item. Its
 * provider callback sends a format data request and blocks until the response handler sets the
 * data-ready event or the timeout passes. File contents traffic is routed by stream id, and the
 * nested CfHtmlFormat builds and parses the HTML Format header.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

using AppKit;

using Daldevel.Rdp.Native.Helpers;

using Foundation;

namespace Daldevel.Rdp.Native;

partial class PasteboardCliprdr
{
    /// <summary>
    /// Upper bound on how long Provider_OnRenderClipboard blocks waiting for the server's format
    /// data response; copied from the settings in the constructor.
    /// </summary>
    TimeSpan RenderDataTimeout { get; set; }
    /// <summary>
    /// The setter disposes every request in the current list before storing the new one, so
    /// assigning a fresh list, or default in Dispose, releases the previous paste's file requests.
    /// </summary>
    List<PasteboardFileContentsRequest> ServerFiles
    {
        get => serverFiles;
        set
        {
            if (serverFiles is not null)
            {
                foreach(var file in serverFiles)
                {
                    file.Dispose();
                }
            }

            serverFiles = value;
        }
    }

    /// <summary>
    /// Stream id to file request map used to route server file contents responses; like
    /// ServerFiles, replacing it disposes all requests it held.
    /// </summary>
    Dictionary<uint, PasteboardFileContentsRequest> ServerFileStreams
    {
        get => serverFileStreams;
        set
        {
            if (serverFileStreams is not null)
            {
                foreach(var file in serverFileStreams.Values)
                {
                    file.Dispose();
                }
            }

            serverFileStreams = value;
        }
    }

    internal Clipboard Clipboard => clipboard;
    internal ManualResetEventSlim DataReadyEvent => dataReadyEvent;
    internal PasteboardMonitor Monitor => PasteboardMonitor.Instance;

    /// <summary>
    /// Stores the monitor's current change count before subscribing, so the first change
    /// notification only triggers a format list when the pasteboard really changed. Formatters are
    /// registered before the subscription because SendFormatList looks up conversions in them.
    /// </summary>
    public PasteboardCliprdr(nint cliprdr, CliprdrSettings settings) : base(cliprdr, settings)
    {
        changeCount = Monitor.ChangeCount;
        this.clipboard = new Clipboard();
        RegisterFormatters(settings);
        RenderDataTimeout = settings.RenderTimeout;
        Monitor.OnPasteboardChanged += Monitor_OnPasteboardChanged;
    }

    /// <summary>
    /// Builds and sends the client format list. It reads only the first pasteboard item's types,
    /// drops empty and "dyn"-prefixed types, and maps custom UTIs back to CF names. Each type is
    /// registered to get an id, and ids of 0 are discarded. It then advertises the standard ids
    /// plus every id reachable through a registered conversion. Failures are raised as events, not
    /// thrown.
    /// </summary>
    internal void SendFormatList()
    {
        // Reset first so that an empty pasteboard leaves clientFormats empty; the early return
        // inside the lambda still falls through to sending an empty format list after NoData is
        // reported.
        clientFormats = Array.Empty<uint>();
        IEnumerable<uint> formats = Enumerable.Empty<uint>();
        MainThread.InvokeOnMainThread(() =>
        {
            var items = Monitor.Pasteboard.PasteboardItems;
            if (!items.Any())
            {
                RaiseOnClipboardOperationFailed(ClipboardOperation.ClientCopy, ClipboardFailureEventArgs.FailureReason.NoData);
                return;
            }

            // Example: "com.daldevel.rdp.cf-unicodetext" passes the filters and is mapped by the
            // next line to "CF_UNICODETEXT", while "public.html" is kept as is.
            var admissibleFormats = items.First().Types.Where(uti => !string.IsNullOrEmpty(uti) && !uti.StartsWith("dyn"));
            admissibleFormats = admissibleFormats.Select(uti => IsCustomUti(uti) ? CfFormatStringForUti(uti) : uti);

            // Remove file url formats if the files originate from the server
            if (admissibleFormats.Contains(ServerFileListSentinal))
            {
                // The sentinel is only present when OnServerFormatList wrote this pasteboard item.
                // Its UTI "com.daldevel.rdp.dev-serverfilelist" maps back to "DEV_SERVERFILELIST"
                // above. In that case the file URL is not advertised back to the server, which
                // already owns the files.
                admissibleFormats = admissibleFormats.Where(_ => _ != public_file_url);
            }

            // The query is lazy, so the filters and the RegisterFormat calls run when ToArray
            // materializes it below, after the main-thread block has returned.
            formats = admissibleFormats.Select(type => Clipboard.RegisterFormat(type)).Where(id => id != 0);
        });

        clientFormats = formats.ToArray();

        // Advertise all standard clipboard formats that are supported
        // by the user, plus any synthesized formats they can be mapped to
        var cfFormatsToAdvertiseForSupportedSet = clientFormats.Where(id => IsCfStandardFormat(id));
        // Each client id adds the targets registered for it. With plain and Unicode text enabled,
        // a "public.utf8-plain-text" id adds the CF_TEXT and CF_UNICODETEXT ids. Distinct then
        // removes ids that come from both sources.
        var cfFormatsToAdvertiseForSynthesized = clientFormats.SelectMany(clientFormat => formatters.GetConversionsFrom(clientFormat));
        var cfFormatsToAdvertise = cfFormatsToAdvertiseForSupportedSet.Concat(cfFormatsToAdvertiseForSynthesized).Distinct();

        try
        {
            // Clipboard.GetFormatNamePtr is handed over so that the base class can attach names
            // for registered, non-standard ids.
            SendFormatList(cfFormatsToAdvertise, Clipboard.GetFormatNamePtr);
        }
        catch (ChannelException)
        {
            RaiseOnClipboardOperationFailed(ClipboardOperation.ClientCopy, ClipboardFailureEventArgs.FailureReason.ChannelError);
        }
        catch (Exception)
        {
            RaiseOnClipboardOperationFailed(ClipboardOperation.ClientCopy, ClipboardFailureEventArgs.FailureReason.Unknown);
        }
    }

    /// <summary>
    /// Setting the two file properties to default disposes their requests through the setters. The
    /// provider and monitor handlers are unhooked before disposal so no render or change callback
    /// reaches a disposed instance.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            ServerFileStreams = default;
            ServerFiles = default;
            clipboard.Dispose();

            if (provider is not null)
            {
                provider.OnRenderClipboard -= Provider_OnRenderClipboard;
                provider.Dispose();
            }

            Monitor.OnPasteboardChanged -= Monitor_OnPasteboardChanged;
            renderData?.Dispose();
        }

        base.Dispose(disposing);
    }

    #region VIRTUAL METHODS

    /// <summary>
    /// The server's monitor-ready message is the point at which the initial client format list is
    /// sent.
    /// </summary>
    protected override ChannelError OnMonitorReady()
    {
        SendFormatList();
        return ChannelError.Ok;
    }

    /// <summary>
    /// Only a failed response is surfaced; success needs no action.
    /// </summary>
    protected override void OnServerFormatListResponse(MessageFlags flags)
    {
        if (flags == MessageFlags.ResponseFail)
        {
            RaiseOnClipboardOperationFailed(ClipboardOperation.ClientCopy, ClipboardFailureEventArgs.FailureReason.ResponseFailed);
        }
    }

    /// <summary>
    /// Chooses a source format for the server's request. A standard id that is present on the
    /// pasteboard is used directly. Otherwise the first registered conversion whose target is the
    /// requested id and whose source is among clientFormats is used. The data is read on the main
    /// thread, converted if needed, and sent. clientFiles is cleared here and only refilled when a
    /// file list response is sent successfully.
    /// </summary>
    protected override ChannelError OnServerFormatDataRequest(CLIPRDR_FORMAT_DATA_REQUEST formatDataRequest)
    {
        clientFiles = Array.Empty<string>();
        uint convertFormat = default;
        string? type = default;

        uint requestedFormatId = formatDataRequest.requestedFormatId;
        if (IsCfStandardFormat(requestedFormatId) && clientFormats.Contains(requestedFormatId))
        {
            // Windows requests a standard CF format that we support natively
            convertFormat = requestedFormatId;
            // Standard formats live on the pasteboard under the custom UTI, for example "CF_DIB"
            // becomes "com.daldevel.rdp.cf-dib".
            type = UtiStringForCfFormat(Clipboard.GetFormatName(convertFormat));
        }
        else
        {
            // When no conversion matches, FirstOrDefault leaves convertFormat at 0, and the name
            // lookup below decides whether anything can be served.
            convertFormat = formatters
                .GetConversions()
                .Where(x => x.To == requestedFormatId)
                .Where(x => clientFormats.Contains(x.From))
                .Select(x => x.From)
                .FirstOrDefault();

            type = Clipboard.GetFormatName(convertFormat);
        }

        // An empty response is still sent so that the server's request is answered.
        if (string.IsNullOrEmpty(type))
        {
            RaiseOnClipboardOperationFailed(ClipboardOperation.ServerPaste, ClipboardFailureEventArgs.FailureReason.NoConversion);
            
            // "If the requested data format is unavailable no error specific message is generated",
            // (C) [MS-RDPECLIP]
            return SendFormatDataResponse(IntPtr.Zero, 0).ToChannelError();
        }

        NSData? data = null;
        MainThread.InvokeOnMainThread(() =>
        {
            data = Monitor.Pasteboard.GetDataForType(type);
        });
        if (data is null || data.Length == 0)
        {
            RaiseOnClipboardOperationFailed(ClipboardOperation.ServerPaste, ClipboardFailureEventArgs.FailureReason.NoData);
            
            // "If the requested data format is unavailable no error specific message is generated",
            // (C) [MS-RDPECLIP]
            return SendFormatDataResponse(IntPtr.Zero, 0).ToChannelError();
        }

        // Native and converted buffers are both disposed in the finally block below, whatever
        // happens during the send.
        ClipboardBuffer buffer = ClipboardBuffer.Empty();
        if (convertFormat == requestedFormatId)
        {
            // Client is requesting native format so conversion is not necessary
            buffer = ClipboardBuffer.From(data.Bytes, (uint) data.Length);
        }
        else
        {
            // The conversion function receives the source id together with the pasteboard bytes;
            // the NSData must stay alive until this call returns.
            buffer = formatters.GetConversionFunction(convertFormat, requestedFormatId)(convertFormat, data.Bytes, (uint)data.Length);
        }

        try
        {
            var ret = SendFormatDataResponse(buffer.Handle, buffer.Length);

            // A return of 0 means the response was sent. Only then are the listed paths kept, so a
            // later file contents request can index them by listIndex.
            if (ret == 0)
            {
                if(buffer is ClipboardBufferFileList fileRequestList)
                {
                    clientFiles = fileRequestList.FileList.ToArray();
                }
            }

            return ret.ToChannelError();
        }
        catch (ChannelException cex)
        {
            RaiseOnClipboardOperationFailed(ClipboardOperation.ServerPaste, ClipboardFailureEventArgs.FailureReason.ChannelError);
            return cex.Error;
        }
        finally
        {
            buffer?.Dispose();
        }
    }

    /// <summary>
    /// Data is copied into renderData only on a successful response. The event is set in every
    /// case, so a waiting render call wakes immediately and, on failure, finds the empty buffer it
    /// prepared and reports NoData.
    /// </summary>
    protected override ChannelError OnServerFormatDataResponse(CLIPRDR_FORMAT_DATA_RESPONSE formatDataResponse)
    {
        if (formatDataResponse.common.msgFlags == (uint) MessageFlags.Response)
        {
            renderData = ClipboardBuffer.CopyFrom(formatDataResponse.requestedFormatData, formatDataResponse.common.dataLen);
        }

        DataReadyEvent.Set();
        return ChannelError.Ok;
    }

    /// <summary>
    /// Maps the server's formats to local ones and republishes them on the pasteboard. Named
    /// formats are registered locally. Unnamed ones are kept only if standard, and each becomes a
    /// (server id, local id) key. The offered UTIs are every local id plus its conversions, with
    /// standard names turned into custom UTIs. The pasteboard is then cleared and given one item
    /// whose data is rendered on demand.
    /// </summary>
    protected override void OnServerFormatList(CLIPRDR_FORMAT_LIST formatList)
    {
        serverFormats = Array.Empty<ClipboardFormatterKey>();
        var keys = new List<ClipboardFormatterKey>();

        IEnumerable<string>? types = default;

        foreach (var serverFormat in formatList.ToArray())
        {
            // Each entry of the format list is disposed once it has been turned into a key.
            using (serverFormat)
            {
                if (serverFormat.FormatName != IntPtr.Zero)
                {
                    var convertFormat = Clipboard.RegisterFormat(serverFormat.FormatName);
                    keys.Add(new ClipboardFormatterKey(serverFormat.FormatId, convertFormat));
                }
                else
                {
                    // Standard clipboard format, add it as is
                    if (IsCfStandardFormat(serverFormat.FormatId))
                    {
                        keys.Add(new ClipboardFormatterKey(serverFormat.FormatId, serverFormat.FormatId));
                    }
                }
            }
        }

        serverFormats = keys.ToArray();
        // Example: a server offering only CF_UNICODETEXT yields the key (CF_UNICODETEXT,
        // CF_UNICODETEXT). The offered types are then "com.daldevel.rdp.cf-unicodetext" plus the
        // UTF-8 and UTF-16 plain-text UTIs that its conversions reach.
        var nativeClientFormats = serverFormats.Select(x => x.To);
        var conversions = serverFormats.SelectMany(serverFormat => formatters.GetConversionsFrom(serverFormat.To));
        var localFormats = nativeClientFormats.Concat(conversions).Distinct();
        types = localFormats.Distinct()
                            .Select(clientFormat => IsCfStandardFormat(clientFormat) ? UtiStringForCfFormat(Clipboard.GetFormatName(clientFormat)) : Clipboard.GetFormatName(clientFormat))
                            .Where(x => !string.IsNullOrEmpty(x));

        // Copy a file list sentinal to our pasteboard to indicate that there is a list of files
        // on the remote that need to be requested for real when we paste
        if (types.Any(x => x == public_file_url))
        {
            // The sentinel tells SendFormatList later that this file URL came from the server.
            types = types.Append(UtiStringForCfFormat(ServerFileListSentinal));
        }

        // The previous provider is detached and disposed before anything else, so it can no longer
        // render formats from an older server list.
        if (provider is not null)
        {
            provider.OnRenderClipboard -= Provider_OnRenderClipboard;
            provider.Dispose();
            provider = default;
        }

        // With nothing to offer, the pasteboard is left untouched apart from losing its old
        // provider.
        if (!types.Any())
        {
            RaiseOnClipboardOperationFailed(ClipboardOperation.ServerCopy, ClipboardFailureEventArgs.FailureReason.NoConversion);
            return;
        }

        // Clearing bumps the pasteboard change count. Recording the new count and setting
        // ignoreNextUpdate keeps the resulting monitor notification from sending the server's own
        // formats back as a client format list.
        MainThread.InvokeOnMainThread(() =>
        {
            Monitor.Pasteboard.ClearContents();
            changeCount = (uint)Monitor.Pasteboard.ChangeCount;
            ignoreNextUpdate = true;
            provider = new PasteboardItemProvider();
            provider.OnRenderClipboard += Provider_OnRenderClipboard;
            var rdpContents = new NSPasteboardItem();
            rdpContents.SetDataProviderForTypes(provider, types.ToArray());
            Monitor.Pasteboard.WriteObjects(new[] { rdpContents });
        });
    }

    /// <summary>
    /// Serves file data for a file list sent earlier. The path is looked up by stream id, or taken
    /// from clientFiles by listIndex and remembered for that stream. A SIZE request answers with
    /// the 8-byte file size. A RANGE request seeks to the 64-bit position and returns up to
    /// cbRequested bytes. Unknown paths or attribute errors send an error response.
    /// </summary>
    protected override ChannelError OnServerFileContentsRequest(CLIPRDR_FILE_CONTENTS_REQUEST fileContentsRequest)
    {
        clientFileStreams.TryGetValue(fileContentsRequest.streamId, out var filePath);
        if(filePath == null && (uint) clientFiles.Length > fileContentsRequest.listIndex)
        {
            // This would imply that the server doesn't request files to paste in-order
            filePath = clientFiles[(int) fileContentsRequest.listIndex];
            // Later requests on the same stream find the path directly in clientFileStreams.
            clientFileStreams.Add(fileContentsRequest.streamId, filePath);
        }

        if (filePath is null)
        {
            NativeRdp.WLog_DBG(Tag, $"Server requested file at index {fileContentsRequest.listIndex} is out-of-bounds");
            // A failed stream is removed so it is not reused.
            clientFileStreams.Remove(fileContentsRequest.streamId);
            return SendFileContentsResponseError(fileContentsRequest.streamId).ToChannelError();
        }

        var response = new CLIPRDR_FILE_CONTENTS_RESPONSE();
        response.common.msgType = (short)MessageType.CB_FILECONTENTS_RESPONSE;
        response.common.msgFlags = (short)MessageFlags.Response;
        response.streamId = fileContentsRequest.streamId;

        using (var manager = NSFileManager.DefaultManager)
        {
            if ((fileContentsRequest.dwFlags & (uint)FileContentsRequestFlags.SIZE) == (uint)FileContentsRequestFlags.SIZE)
            {
                var attrs = manager.GetAttributes(filePath, out var error);
                if(error is not null)
                {
                    NativeRdp.WLog_DBG(Tag, $"Failed to get attributes for {filePath} ({error})");
                    clientFileStreams.Remove(fileContentsRequest.streamId);
                    return SendFileContentsResponseError(fileContentsRequest.streamId).ToChannelError();
                }

                // Unmanaged 8-byte buffer holding the size, with 0 when the attributes carry none;
                // it is freed in the finally block after sending.
                var fileSize = Marshal.AllocHGlobal(Marshal.SizeOf<ulong>());
                Marshal.WriteInt64(fileSize, (long) (attrs.Size??0));

                response.cbRequested = (uint) Marshal.SizeOf<ulong>();
                response.requestedData = fileSize;

                try
                {
                    return SendFileContentsResponse(response).ToChannelError();
                }
                finally
                {
                    Marshal.FreeHGlobal(fileSize);
                }
            }
            else if ((fileContentsRequest.dwFlags & (uint)FileContentsRequestFlags.RANGE) == (uint)FileContentsRequestFlags.RANGE)
            {
                // A file that cannot be opened gets an error response; unlike the SIZE branch, the
                // stream mapping is kept.
                using (var handle = NSFileHandle.OpenRead(filePath))
                {
                    if (handle is null)
                    {
                        NativeRdp.WLog_DBG(Tag, $"Failed to get handle for {filePath}");
                        return SendFileContentsResponseError(fileContentsRequest.streamId).ToChannelError();
                    }

                    // The 64-bit offset is assembled from the request's low and high 32-bit
                    // halves.
                    var position = Utilities.MakeULONG(fileContentsRequest.nPositionLow, fileContentsRequest.nPositionHigh);
                    handle.SeekToFileOffset(position);
                    using (var data = handle.ReadDataOfLength(fileContentsRequest.cbRequested))
                    {
                        // Near the end of the file fewer bytes than requested may be read, and the
                        // response reports the actual count.
                        response.cbRequested = (uint) data.Length;
                        response.requestedData = data.Bytes;
                        return SendFileContentsResponse(response).ToChannelError();
                    }
                }
            }
        }

        // A request with neither flag set gets no response and is treated as handled.
        return ChannelError.Ok;
    }

    /// <summary>
    /// Routes a file contents response to its request. The first response for a stream is found in
    /// ServerFiles by StreamId and then cached in ServerFileStreams. Responses for unknown streams
    /// are ignored.
    /// </summary>
    protected override ChannelError OnServerFileContentsResponse(CLIPRDR_FILE_CONTENTS_RESPONSE fileContentsResponse)
    {
        PasteboardFileContentsRequest? req = default;
        if (!ServerFileStreams.TryGetValue(fileContentsResponse.streamId, out req))
        {
            // No request for this streamId, check server files
            req = ServerFiles.FirstOrDefault(x => x.StreamId == fileContentsResponse.streamId);
        }

        if (req is not null)
        {
            ServerFileStreams.TryAdd(fileContentsResponse.streamId, req);
            return req.OnFileContentsResponse(fileContentsResponse);
        }
        return ChannelError.Ok;
    }
    #endregion

    #region EVENTS
    /// <summary>
    /// Runs when the pasteboard needs data for one offered type. A server format whose local id
    /// equals the type is preferred; otherwise any server format whose local id converts to it is
    /// used. A key with From 0 means no match. It then requests the data, blocks until the response
    /// arrives or the timeout expires, converts, and writes the result to the pasteboard.
    /// </summary>
    void Provider_OnRenderClipboard(string type)
    {
        // Replacing renderData with an empty buffer before the request means a failed response
        // leaves HasData false.
        renderData?.Dispose();
        renderData = ClipboardBuffer.Empty();

        if (IsCustomUti(type))
        {
            type = CfFormatStringForUti(type);
        }

        var typeId = Clipboard.GetFormatId(type);
        ClipboardFormatterKey formatterKey;
        if (serverFormats.Any(serverFormat => serverFormat.To == typeId))
        {
            // This type is supported natively by the server
            // e.g 'HTML Format: HTML Format' is supported by windows servers
            formatterKey = serverFormats.First(serverFormat => serverFormat.To == typeId);
        }
        else
        {
            var conversions = formatters.GetConversionsTo(typeId);
            formatterKey = serverFormats.Where(serverFormat => conversions.Contains(serverFormat.To)).FirstOrDefault();
        }

        // From is 0 only for the default key, meaning no server format can supply this type.
        if(formatterKey.From == 0)
        {
            RaiseOnClipboardOperationFailed(ClipboardOperation.ClientPaste, ClipboardFailureEventArgs.FailureReason.NoConversion);
            return;
        }

        // Reset before sending so a Set left over from an earlier response cannot release the wait
        // early.
        dataReadyEvent.Reset();
        var sw = Stopwatch.StartNew();
        try
        {
            // Get Clipboard data from Server
            SendFormatDataRequest(formatterKey.From);
        }
        catch
        {
            RaiseOnClipboardOperationFailed(ClipboardOperation.ClientPaste, ClipboardFailureEventArgs.FailureReason.NoConversion);
            return;
        }
        finally
        {
            sw.Stop();
        }

        // The wait blocks the calling thread for up to RenderDataTimeout while
        // OnServerFormatDataResponse fills renderData.
        if (!dataReadyEvent.Wait(RenderDataTimeout))
        {
            RaiseOnClipboardOperationFailed(ClipboardOperation.ClientPaste, ClipboardFailureEventArgs.FailureReason.Timeout);
            return;
        }

        if (!renderData.HasData)
        {
            RaiseOnClipboardOperationFailed(ClipboardOperation.ClientPaste, ClipboardFailureEventArgs.FailureReason.NoData);
            return;
        }

        NativeRdp.WLog_DBG(Tag, $"Got {renderData.Length} bytes in {sw.ElapsedMilliseconds}ms");

        ClipboardBuffer buffer = ClipboardBuffer.Empty();
        sw.Restart();
        try
        {
            // The requested type is the server format's own local id, so the server bytes are
            // copied unchanged.
            if (typeId == formatterKey.To)
            {
                // Conversion not necessary, just copy raw data blob
                buffer = ClipboardBuffer.From(this.renderData.Handle, this.renderData.Length);
            }
            else
            {
                buffer = formatters.GetConversionFunction(formatterKey.To, typeId)(formatterKey.To, renderData.Handle, renderData.Length);
            }
            
            // Check if it's a cf standard format
            if(IsCfStandardFormat(typeId))
            {
                // Standard names are turned back into the custom UTI the item was offered under,
                // for example "CF_TEXT" becomes "com.daldevel.rdp.cf-text".
                type = UtiStringForCfFormat(type);
            }

            if (buffer.HasData)
            {
                // Enumerate buffer type
                if(buffer is ClipboardBufferFileRequestList fileRequestList)
                {
                    // Each file request is initialised and stored in ServerFiles, which disposes
                    // the previous paste's requests. This lets OnServerFileContentsResponse route
                    // later responses by stream id.
                    foreach(var req in fileRequestList.RequestList)
                    {
                        req.Init();
                    }

                    ServerFiles = new List<PasteboardFileContentsRequest>();
                    ServerFiles.AddRange(fileRequestList.RequestList);
                }

                using var data = NSData.FromBytes(buffer.Handle, buffer.Length);
                // Writing the data for the requested type is what satisfies the pending lazy
                // request.
                Monitor.Pasteboard.SetDataForType(data, type);
            }
            else
            {
                RaiseOnClipboardOperationFailed(ClipboardOperation.ClientPaste, ClipboardFailureEventArgs.FailureReason.ConversionFailed);
            }
        }
        finally
        {
            // renderData is disposed after every render, so each render needs a fresh server
            // response.
            buffer?.Dispose();
            renderData?.Dispose();
            sw.Stop();
            NativeRdp.WLog_DBG(Tag, $"Rendered in {sw.ElapsedMilliseconds}ms");
        }
    }
    #endregion

    #region PRIVATE METHODS
    /// <summary>
    /// Sends a format list only when the count differs from the last one seen and no suppression is
    /// pending. The flag is cleared on every call, so exactly one notification is skipped after
    /// OnServerFormatList writes the pasteboard.
    /// </summary>
    void UpdateClipboard(uint currentChangeCount)
    {
        if (currentChangeCount != changeCount && !ignoreNextUpdate)
        {
            SendFormatList();
        }

        ignoreNextUpdate = false;
        changeCount = currentChangeCount;
    }

    void Monitor_OnPasteboardChanged(uint changeCount)
    {
        UpdateClipboard(changeCount);
    }

    #endregion

    #region NESTED

    /// <summary>
    /// Reads and writes the Windows "HTML Format" clipboard header. All offsets are byte offsets
    /// from the start of the whole buffer, header included.
    /// </summary>
    class CfHtmlFormat
    {
        private const string TAG_VERSION = "Version:";
        private const string TAG_START_HTML = "StartHtml:";
        private const string TAG_END_HTML = "EndHtml:";
        private const string TAG_START_FRAGMENT = "StartFragment:";
        private const string TAG_END_FRAGMENT = "EndFragment:";

        private const string HEADER_VERSION = "Version:0.9\r\n";
        private const string HEADER_START_HTML = "StartHTML:-1\r\n";
        private const string HEADER_END_HTML = "EndHTML:-1\r\n";
        private const string HEADER_START_FRAGMENT = "StartFragment:";
        private const string HEADER_END_FRAGMENT = "EndFragment:";
        int startHtml;
        int endHtml;
        int startFragment;
        int endFragment;

        /// <summary>
        /// A header with StartHTML/EndHTML of -1 has no context, so StartHtml/EndHtml fall back to
        /// the fragment bounds. Create always writes -1, so its output is read through the fragment
        /// offsets.
        /// </summary>
        bool HasContext => startHtml > -1 && endHtml > -1;

        internal int StartHtml => HasContext ? startHtml : startFragment;
        internal int EndHtml => HasContext ? endHtml : endFragment;
        
        internal static string Create(string html)
        {
            var cfHtmlFormat = new CfHtmlFormat();

            // The header is built only to measure its byte length. The ten-digit placeholders have
            // the same width as the "D10" values written later, so the length stays exact. It
            // comes to 13 + 14 + 12 + 26 + 24 = 89 bytes.
            string header = $"{HEADER_VERSION}{HEADER_START_HTML}{HEADER_END_HTML}{HEADER_START_FRAGMENT}0000000000\r\n{HEADER_END_FRAGMENT}0000000000\r\n";
            int headerBytes = System.Text.Encoding.UTF8.GetByteCount(header);

            var cfHtml = new System.Text.StringBuilder();
            cfHtml.Append("<!--StartFragment-->");
            // Example: 89 header bytes plus 20 for "<!--StartFragment-->" give startFragment 109;
            // for the 8-byte html "<b>x</b>", endFragment is 117.
            cfHtmlFormat.startFragment = System.Text.Encoding.UTF8.GetByteCount(cfHtml.ToString()) + headerBytes;
            cfHtml.Append(html);
            cfHtmlFormat.endFragment = System.Text.Encoding.UTF8.GetByteCount(cfHtml.ToString()) + headerBytes;
            cfHtml.Append("<!--EndFragment-->");
            
            var clipboardHtml = new System.Text.StringBuilder();
            clipboardHtml.Append(HEADER_VERSION);
            clipboardHtml.Append(HEADER_START_HTML);
            clipboardHtml.Append(HEADER_END_HTML);
            clipboardHtml.Append(HEADER_START_FRAGMENT);
            clipboardHtml.Append(cfHtmlFormat.startFragment.ToString("D10") + "\r\n");
            clipboardHtml.Append(HEADER_END_FRAGMENT);
            clipboardHtml.Append(cfHtmlFormat.endFragment.ToString("D10") + "\r\n");
            clipboardHtml.Append(cfHtml);
            return clipboardHtml.ToString();
        }

        /// <summary>
        /// Decodes the buffer as UTF-8, trims it at the first zero, and reads the StartHTML/EndHTML
        /// values case-insensitively. Both must be -1, or ordered within length. The fragment
        /// offsets are then read the same way but case-sensitively and must be non-negative,
        /// ordered and within length. On failure the out value is a fresh instance with all offsets
        /// 0.
        /// </summary>
        internal static unsafe bool TryFromBytes(IntPtr data, uint length, out CfHtmlFormat result)
        {
            result = new CfHtmlFormat();

            var byteSpan = new Span<byte>(data.ToPointer(), (int)length);
            var htmlFormat = System.Text.Encoding.UTF8.GetString(byteSpan).TrimFromZero();

            var tmpHtml = htmlFormat.IndexOf(TAG_START_HTML, StringComparison.OrdinalIgnoreCase);
            var tmpEndHtml = htmlFormat.IndexOf(TAG_END_HTML, StringComparison.OrdinalIgnoreCase);

            if (tmpHtml < 0 || tmpEndHtml < 0)
            {
                return false;
            }

            tmpHtml += TAG_START_HTML.Length;
            tmpEndHtml += TAG_END_HTML.Length;

            var startHtml = htmlFormat.Substring(tmpHtml).Atoi();
            var endHtml = htmlFormat.Substring(tmpEndHtml).Atoi();

            // Example: StartHTML -1 with EndHTML 200 is rejected, while -1 and -1 pass and leave
            // HasContext false.
            if ((startHtml == -1 && endHtml != -1) || (startHtml != -1 && endHtml == -1) || (startHtml > -1 && endHtml <= startHtml) || endHtml > length)
            {
                return false;
            }

            // The given bounds (StartHtml/EndHtml) are considered correct per the Clipboard Format Specifications,
            // However not all Windows Clipboard providers/consumers respect this, so we also look for start/end fragment tags
            // inside the actual HTML blob
            var tmpFragment = htmlFormat.IndexOf(TAG_START_FRAGMENT);
            // The header tags end in ':', so the "<!--StartFragment-->" comment in the body does
            // not match this search.
            var tmpEndFragment = htmlFormat.IndexOf(TAG_END_FRAGMENT);

            if (tmpFragment < 0 || tmpEndFragment < 0)
            {
                return false;
            }

            tmpFragment += TAG_START_FRAGMENT.Length;
            tmpEndFragment += TAG_END_FRAGMENT.Length;

            var startFragment = htmlFormat.Substring(tmpFragment).Atoi();
            var endFragment = htmlFormat.Substring(tmpEndFragment).Atoi();

            if (startFragment < 0 || endFragment < 0 || endFragment <= startFragment || endFragment > length)
            {
                return false;
            }

            result = new CfHtmlFormat()
            {
                startHtml = startHtml,
                endHtml = endHtml,
                startFragment = startFragment,
                endFragment = endFragment,
            };

            return true;
        }
    }
    #endregion
}
