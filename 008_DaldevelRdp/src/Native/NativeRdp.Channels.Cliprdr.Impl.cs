/*
 * Implements text clipboard sync on top of the channel base class, backed by a local Clipboard
 * object. When the monitor is ready it sends the server the list of formats held in that
 * Clipboard, and it answers server data requests from the same object. When the server sends its
 * format list, the list is stored; if plain text (id 1) is among the formats, that format is
 * requested. The later data response is written into the local clipboard, and then
 * OnServerClipboardData fires. RequestedFormatId links a request to its response, so only data for
 * the last requested format is accepted.
 */
using System;
using System.Linq;

namespace Daldevel.Rdp.Native
{
    internal class CliprdrImpl : Cliprdr
    {
        private const uint CF_TEXT = 1;

        internal delegate void ServerClipboardDataEventHandler();
        internal event ServerClipboardDataEventHandler OnServerClipboardData;

        internal Clipboard Clipboard { get; private set; }

        private uint RequestedFormatId { get; set; }

        /// <summary>
        /// Assigning a new array first disposes and nulls every element of the old one, so a stored
        /// format must not be used after the next server format list or after Dispose.
        /// </summary>
        private CliprdrFormat[] ServerFormats
        {
            get => serverFormats;
            set
            {
                for (var i = 0; i < serverFormats.Length; i++)
                {
                    serverFormats[i]?.Dispose();
                    serverFormats[i] = null;
                }

                serverFormats = value;
            }
        }

        private CliprdrFormat[] serverFormats = Array.Empty<CliprdrFormat>();

        internal CliprdrImpl(IntPtr cliprdr, CliprdrSettings settings)
            : base(cliprdr, settings)
        {
            Clipboard = new Clipboard();
        }

        public void SendFormatList()
        {
            var formats = Clipboard.GetFormatIds();

            SendFormatList(formats, Clipboard.GetFormatNamePtr);
        }

        protected override void Dispose(bool disposing)
        {
            Clipboard?.Dispose();
            ServerFormats = Array.Empty<CliprdrFormat>();

            base.Dispose(disposing);
        }

        protected override ChannelError OnMonitorReady()
        {
            var rc = ChannelError.Ok;

            try
            {
                SendFormatList();
            }
            catch (ChannelException e)
            {
                rc = e.Error;
            }

            return rc;
        }

        protected override ChannelError OnServerFormatDataRequest(CLIPRDR_FORMAT_DATA_REQUEST formatDataRequest)
        {
            uint size = 0;
            var pData = Clipboard.GetDataPtr(formatDataRequest.requestedFormatId, ref size);

            return (ChannelError)SendFormatDataResponse(pData, size);
        }

        protected override ChannelError OnServerFormatDataResponse(CLIPRDR_FORMAT_DATA_RESPONSE formatDataResponse)
        {
            // If the stored formats lack the requested id, the data is dropped and success is
            // reported. This happens, for example, when no request was made and RequestedFormatId
            // is still 0.
            var requestedFormat = ServerFormats.FirstOrDefault(x => x.FormatId == RequestedFormatId);
            if (requestedFormat is null)
            {
                return ChannelError.Ok;
            }

            uint clipboardFormat = requestedFormat.FormatId;

            // A named format is registered locally by name and the local id is used, since the
            // server's id for it need not match; unnamed formats keep the server id.
            if (requestedFormat.FormatName != IntPtr.Zero)
            {
                clipboardFormat = Clipboard.RegisterFormat(requestedFormat.FormatName);
            }

            Clipboard.SetData(clipboardFormat, formatDataResponse.requestedFormatData, formatDataResponse.common.dataLen);

            OnServerClipboardData?.Invoke();

            return ChannelError.Ok;
        }

        protected override void OnServerFormatList(CLIPRDR_FORMAT_LIST formatList)
        {
            ServerFormats = formatList.ToArray();

            if (ServerFormats.Any(x => x.FormatId == CF_TEXT))
            {
                SendFormatDataRequest(CF_TEXT);
                RequestedFormatId = CF_TEXT;
            }
        }
    }
}
