/*
 * Declares the shared state and the format conversions used by PasteboardCliprdr. It names the
 * Windows formats and macOS UTIs involved and the scheme that stores standard CF names as custom
 * "com.daldevel.rdp." UTIs. Based on the settings, it registers one conversion function per
 * direction between pairs of them. Each conversion takes a source format id plus a pointer and
 * length, and returns a new ClipboardBuffer that stays empty for an unsupported source or failed
 * input. Text conversions adjust line endings and terminators, HTML goes through CfHtmlFormat, and
 * bitmaps are converted between DIB and TIFF by AppKit. Files travel as FileGroupDescriptorW
 * descriptors paired with local paths or PasteboardFileContentsRequest objects.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

using AppKit;

using Daldevel.Rdp.Native.Helpers;

using Foundation;

using Daldevel.Rdp.Native;

namespace Daldevel.Rdp.Native
{
    internal partial class PasteboardCliprdr : Cliprdr
    {
        /// <summary>
        /// Windows format names; RegisterFormatter turns each one into a local id through
        /// Clipboard.RegisterFormat.
        /// </summary>
        const string DIB_FORMAT = "CF_DIB";
        const string CF_TEXT = "CF_TEXT";
        const string CF_UNICODETEXT = "CF_UNICODETEXT";
        const string HTML_FORMAT = "HTML Format";
        const string RICH_TEXT_FORMAT = "Rich Text Format";
        const string FileGroupDescriptorW = "FileGroupDescriptorW";

        const string public_html = "public.html";
        const string public_rtf = "public.rtf";
        const string public_tiff = "public.tiff";
        const string public_utf8 = "public.utf8-plain-text";
        const string public_utf16 = "public.utf16-plain-text";
        const string public_utf16_external = "public.utf16-external-plain-text";
        const string public_file_url = "public.file-url";

        /// <summary>
        /// Marker added as a custom UTI to pasteboard items created from a server file list;
        /// SendFormatList uses it to avoid advertising server files back.
        /// </summary>
        const string ServerFileListSentinal = "DEV_SERVERFILELIST";

        /// <summary>
        /// Format name and id registry shared by all conversions and lookups.
        /// </summary>
        readonly Clipboard clipboard;
        /// <summary>
        /// Set by OnServerFormatDataResponse and waited on by Provider_OnRenderClipboard.
        /// </summary>
        readonly ManualResetEventSlim dataReadyEvent = new ManualResetEventSlim();

        /// <summary>
        /// Last pasteboard change count seen; compared in UpdateClipboard to detect real changes.
        /// </summary>
        uint changeCount;
        /// <summary>
        /// Suppresses the one change notification caused by this class writing the pasteboard.
        /// </summary>
        bool ignoreNextUpdate;
        PasteboardItemProvider? provider;

        /// <summary>
        /// Ids advertised in the last client format list; OnServerFormatDataRequest only serves
        /// formats found here.
        /// </summary>
        uint[] clientFormats = Array.Empty<uint>();
        /// <summary>
        /// Paths from the last successfully sent file list, indexed by the server's listIndex.
        /// </summary>
        string[] clientFiles = Array.Empty<string>();

        /// <summary>
        /// Stream id to local path, filled on the first file contents request for each stream.
        /// </summary>
        Dictionary<uint, string> clientFileStreams = new Dictionary<uint, string>();

        List<PasteboardFileContentsRequest> serverFiles = new List<PasteboardFileContentsRequest>();
        Dictionary<uint, PasteboardFileContentsRequest> serverFileStreams = new Dictionary<uint, PasteboardFileContentsRequest>();

        ClipboardFormatters formatters = new ClipboardFormatters();

        /// <summary>
        /// Latest server format data, filled by the response handler and consumed by one render.
        /// </summary>
        ClipboardBuffer renderData = ClipboardBuffer.Empty();
        /// <summary>
        /// Pairs of server format id (From) and the matching local id (To) from the last server
        /// format list.
        /// </summary>
        ClipboardFormatterKey[] serverFormats = Array.Empty<ClipboardFormatterKey>();

        /// <summary>
        /// Ids below CF_MAX count as standard Windows formats; any other id is a registered, named
        /// format.
        /// </summary>
        bool IsCfStandardFormat(uint formatId) => formatId < (uint) Clipboard.StandardFormatId.CF_MAX;
        bool IsCustomUti(string uti) => uti.StartsWith("com.daldevel.rdp.");
        /// <summary>
        /// Example: "com.daldevel.rdp.cf-unicodetext" gives "cf-unicodetext", then
        /// "cf_unicodetext", then "CF_UNICODETEXT". Only the text after the last '.' is used.
        /// </summary>
        string CfFormatStringForUti(string uti) => uti.Substring(uti.LastIndexOf('.') + 1).Replace('-', '_').ToUpper();
        /// <summary>
        /// Inverse of CfFormatStringForUti, for example "CF_DIB" becomes "com.daldevel.rdp.cf-dib".
        /// </summary>
        string UtiStringForCfFormat(string cfFormat) => UtiString(cfFormat.Replace('_', '-').ToLower());
        string UtiString(string format) => $"com.daldevel.rdp.{format}";

        /// <summary>
        /// Each call registers a conversion from its first format to its second.
        /// GetConversionFunction(from, to) later picks one by that ordered pair. Enabling a feature
        /// therefore adds both directions only where both are registered. A disabled setting leaves
        /// its formats without conversions, so they are neither advertised as synthesized nor
        /// converted.
        /// </summary>
        void RegisterFormatters(CliprdrSettings settings)
        {
            if (settings.SupportPlainText)
            {
                RegisterFormatter(CF_TEXT, public_utf8, ToUtf8);
                RegisterFormatter(public_utf8, CF_TEXT, ToCfText);
            }

            if (settings.SupportUnicodeText)
            {
                // "CF_TEXT" requested by clipboard - synthesized to public.utf16-plain-text
                // CF_TEXT is effectively a deprecated format, but legacy RDP servers may request it
                RegisterFormatter(CF_TEXT, public_utf16, ToUtf16);

                // CF_UNICODETEXT requested by clipboard - synthesized to public.utf8-plain-text
                RegisterFormatter(CF_UNICODETEXT, public_utf8, ToUtf8);

                // CF_UNICODETEXT requested by clipboard - synthesized to public.utf16-plain-text
                RegisterFormatter(CF_UNICODETEXT, public_utf16, ToUtf16);

                // CF_UNICODETEXT advertised by server - synthesized to public.utf16-external-plain-text
                RegisterFormatter(public_utf16_external, CF_UNICODETEXT, ToCfUnicodeText);

                // CF_UNICODETEXT advertised by server - synthesized to public.utf16-plain-text
                RegisterFormatter(public_utf16, CF_UNICODETEXT, ToCfUnicodeText);

                // CF_UNICODETEXT advertised by server - synthesized to public.utf8-plain-text
                RegisterFormatter(public_utf8, CF_UNICODETEXT, ToCfUnicodeText);
            }

            if (settings.SupportRichText)
            {
                RegisterFormatter(public_rtf, RICH_TEXT_FORMAT, ToRichText);
                RegisterFormatter(RICH_TEXT_FORMAT, public_rtf, ToRichText);
            }

            if (settings.SupportHtml)
            {
                RegisterFormatter(HTML_FORMAT, public_html, ToHtml);
                RegisterFormatter(public_html, HTML_FORMAT, ToHtml);
            }

            if (settings.SupportBitmap)
            {
                // "CF_DIB" requested by clipboard - synthesized to public.tiff
                RegisterFormatter(DIB_FORMAT, public_tiff, ToTiff);

                // "CF_DIB" advertised by server - synthesized to public.tiff
                RegisterFormatter(public_tiff, DIB_FORMAT, ToDib);
            }

            if(settings.SupportFileTransfer)
            {
                // "FileGroupDescriptorW" requested by clipboard - synthesized to public.file-url
                RegisterFormatter(FileGroupDescriptorW, public_file_url, ToPublicFileUrl);

                // "FileGroupDescriptorW" advertised by server - synthesized to public.file-url
                RegisterFormatter(public_file_url, FileGroupDescriptorW, ToFileGroupDescriptor);
            }
        }

        /// <summary>
        /// A zero id means registration failed, so the pair is skipped and no conversion is offered
        /// for it.
        /// </summary>
        void RegisterFormatter(string from, string to, ConversionFunction formatter)
        {
            var fromId = Clipboard.RegisterFormat(from);
            var toId = Clipboard.RegisterFormat(to);
            if (fromId > 0 && toId > 0)
            {
                formatters.SetConversionFunction(fromId, toId, formatter);
            }
        }

        /// <summary>
        /// Decodes CF_UNICODETEXT as UTF-16 or CF_TEXT as UTF-8 and trims at the first zero. It
        /// then turns CRLF into LF and writes UTF-8 with no terminator. Any other source yields an
        /// empty buffer. Example: "a\r\nb\0" becomes the 3 bytes "a\nb".
        /// </summary>
        unsafe ClipboardBuffer ToUtf8(uint from, IntPtr srcData, uint size)
        {
            var cfBuffer = ClipboardBuffer.Empty();
            var utf16Data = new Span<byte>(srcData.ToPointer(), (int)size);
            string? text = null;
            if (from == (uint)Clipboard.StandardFormatId.CF_UNICODETEXT)
            {
                text = System.Text.Encoding.Unicode.GetString(utf16Data).TrimFromZero();
            }
            else if (from == (uint)Clipboard.StandardFormatId.CF_TEXT)
            {
                text = System.Text.Encoding.UTF8.GetString(utf16Data).TrimFromZero();
            }

            if (text != null)
            {
                // Translate "\r\n" -> "\n" which is the Unix line ending
                text = text.Replace("\r\n", "\n");
                // The buffer is sized by the UTF-8 byte count, not the character count, so
                // multi-byte characters fit.
                var dataSize = System.Text.Encoding.UTF8.GetByteCount(text);
                cfBuffer = ClipboardBuffer.WithLength((uint) dataSize);
                Marshal.Copy(System.Text.Encoding.UTF8.GetBytes(text), 0, cfBuffer.Handle, dataSize);
            }

            return cfBuffer;
        }

        /// <summary>
        /// Same decoding and line-ending handling as ToUtf8, but the output is UTF-16 little-endian
        /// with no terminator. Example: "a\nb" becomes 6 bytes.
        /// </summary>
        unsafe ClipboardBuffer ToUtf16(uint from, IntPtr srcData, uint size)
        {
            var cfBuffer = ClipboardBuffer.Empty();
            var utf16Data = new Span<byte>(srcData.ToPointer(), (int)size);
            string? text = null;
            if (from == (uint)Clipboard.StandardFormatId.CF_UNICODETEXT)
            {
                text = System.Text.Encoding.Unicode.GetString(utf16Data).TrimFromZero();
            }
            else if (from == (uint)Clipboard.StandardFormatId.CF_TEXT)
            {

                text = System.Text.Encoding.UTF8.GetString(utf16Data).TrimFromZero();
            }

            if (text != null)
            {
                // Translate "\r\n" -> "\n" which is the Unix line ending
                text = text.Replace("\r\n", "\n");
                var dataSize = System.Text.Encoding.Unicode.GetByteCount(text);
                cfBuffer = ClipboardBuffer.WithLength((uint) dataSize);
                Marshal.Copy(System.Text.Encoding.Unicode.GetBytes(text), 0, cfBuffer.Handle, dataSize);
            }

            return cfBuffer;
        }

        /// <summary>
        /// Accepts only the public.utf8 source and turns LF into CRLF. It writes the UTF-8 bytes
        /// followed by one zero byte. Example: "a\nb" becomes "a\r\nb" plus the zero byte, 5 bytes
        /// in total.
        /// </summary>
        unsafe ClipboardBuffer ToCfText(uint from, IntPtr srcData, uint size)
        {
            var cfBuffer = ClipboardBuffer.Empty();
            var utf16Data = new Span<byte>(srcData.ToPointer(), (int)size);
            string? text = null;
            if (from == Clipboard.GetFormatId(public_utf8))
            {
                text = System.Text.Encoding.UTF8.GetString(utf16Data).TrimFromZero();
            }

            if (text != null)
            {
                // Translate "\n" -> "\r\n" which is the Windows line ending
                text = text.Replace("\n", "\r\n");
                var dataSize = System.Text.Encoding.UTF8.GetByteCount(text);
                cfBuffer = ClipboardBuffer.WithLength((uint) dataSize + 1);
                Marshal.Copy(System.Text.Encoding.UTF8.GetBytes(text), 0, cfBuffer.Handle, dataSize);
                Marshal.WriteByte(cfBuffer.Handle, dataSize, 0);
            }

            return cfBuffer;
        }

        /// <summary>
        /// Accepts UTF-16 or UTF-8 plain-text sources, trims at the first zero, and turns LF into
        /// CRLF. It writes UTF-16 followed by two zero bytes. Example: "a\nb" becomes 4 characters,
        /// 8 bytes plus 2, so 10.
        /// </summary>
        unsafe ClipboardBuffer ToCfUnicodeText(uint from, IntPtr srcData, uint size)
        {
            var cfBuffer = ClipboardBuffer.Empty();
            var utf16Data = new Span<byte>(srcData.ToPointer(), (int)size);
            string? text = null;
            if (from == Clipboard.GetFormatId(public_utf16_external) || from == Clipboard.GetFormatId(public_utf16))
            {
                text = System.Text.Encoding.Unicode.GetString(utf16Data).TrimFromZero();
            }
            if (from == Clipboard.GetFormatId(public_utf8))
            {
                text = System.Text.Encoding.UTF8.GetString(utf16Data).TrimFromZero();
            }

            if (text != null)
            {
                // Translate "\n" -> "\r\n" which is the Windows line ending
                text = text.Replace("\n", "\r\n");
                var unicodeBytes = System.Text.Encoding.Unicode.GetBytes(text);

                // Remove the Byte-Order-Mark appended when '.Unicode' is explicitly specified as the encoding
                // https://learn.microsoft.com/en-us/dotnet/api/system.text.encoding.unicode
                var preambleOffset = 0;
                // The check only drops a leading 0xFF 0xFE pair; output without that pair is
                // copied in full.
                if (unicodeBytes.Length >= 2 && unicodeBytes[0] == 0xff && unicodeBytes[1] == 0xfe)
                {
                    preambleOffset = 2;
                }

                var dataSize = unicodeBytes.Length - preambleOffset;
                cfBuffer = ClipboardBuffer.WithLength((uint) dataSize + 2);
                Marshal.Copy(unicodeBytes, preambleOffset, cfBuffer.Handle, dataSize);
                Marshal.WriteByte(cfBuffer.Handle, dataSize, 0);
                Marshal.WriteByte(cfBuffer.Handle, dataSize + 1, 0);
            }

            return cfBuffer;
        }


        /// <summary>
        /// Used in both directions, because RTF bytes are passed through unchanged. A zero byte is
        /// appended only when the data does not already end in one. Example: 10 bytes ending in '}'
        /// give an 11-byte buffer, while 10 bytes ending in 0 stay at 10. Empty input returns an
        /// empty buffer.
        /// </summary>
        unsafe ClipboardBuffer ToRichText(uint from, IntPtr srcData, uint size)
        {
            var cfBuffer = ClipboardBuffer.Empty();
            if(from == Clipboard.GetFormatId(public_rtf) 
                || from == Clipboard.GetFormatId(RICH_TEXT_FORMAT))
            {
                var dataSpan = new Span<byte>(srcData.ToPointer(), (int)size);
                if (dataSpan.IsEmpty)
                {
                    return cfBuffer;
                }
                
                var bufferLength = size;
                if(dataSpan[(int)size - 1] != 0)
                {
                    bufferLength += 1;
                }
                
                cfBuffer = ClipboardBuffer.WithLength(bufferLength);
                srcData.CopyTo(cfBuffer.Handle, (int) size, (int) size);
                if (bufferLength > size)
                {
                    Marshal.WriteByte(cfBuffer.Handle, (int) size, 0);
                }
            }

            return cfBuffer;
        }

        /// <summary>
        /// Turns "HTML Format" into plain HTML by taking the bytes between StartHtml and EndHtml,
        /// or between the fragment bounds when the header has -1. It turns CRLF into LF and adds a
        /// zero byte. Turns public.html into "HTML Format" by wrapping it with CfHtmlFormat.Create,
        /// also zero-terminated. A header that fails to parse yields an empty buffer.
        /// </summary>
        unsafe ClipboardBuffer ToHtml(uint from, IntPtr srcData, uint size)
        {
            var cfBuffer = ClipboardBuffer.Empty();
            var dataSpan = new Span<byte>(srcData.ToPointer(), (int)size);
            if (from == Clipboard.GetFormatId(HTML_FORMAT))
            {
                // For 'html format', only return the fragment
                if (CfHtmlFormat.TryFromBytes(srcData, size, out CfHtmlFormat result))
                {
                    // Both offsets count from the start of the source buffer, so they are added to
                    // srcData and not to the body.
                    var span = new Span<byte>(IntPtr.Add(srcData, result.StartHtml).ToPointer(), result.EndHtml - result.StartHtml);
                    var fragment = System.Text.Encoding.UTF8.GetString(span);
                    fragment = fragment.Replace("\r\n", "\n");

                    var dataSize = System.Text.Encoding.UTF8.GetByteCount(fragment);
                    cfBuffer = ClipboardBuffer.WithLength((uint)dataSize + 1);
                    Marshal.Copy(System.Text.Encoding.UTF8.GetBytes(fragment), 0, cfBuffer.Handle, dataSize);
                    Marshal.WriteByte(cfBuffer.Handle, dataSize, 0);
                }
            }
            else if (from == Clipboard.GetFormatId(public_html))
            {
                var htmlString = CfHtmlFormat.Create(System.Text.Encoding.UTF8.GetString(dataSpan).TrimFromZero());
                var dataSize = System.Text.Encoding.UTF8.GetByteCount(htmlString);
                cfBuffer = ClipboardBuffer.WithLength((uint)dataSize + 1);
                Marshal.Copy(System.Text.Encoding.UTF8.GetBytes(htmlString), 0, cfBuffer.Handle, dataSize);
                Marshal.WriteByte(cfBuffer.Handle, dataSize, 0);
            }

            return cfBuffer;
        }

        /// <summary>
        /// Turns a single file URL into a one-entry FileGroupDescriptorW list. The path must exist,
        /// must not be a directory, and must have a valid name. Unless large files are supported,
        /// its size must fit the limit. The path is also kept in FileList so
        /// OnServerFormatDataRequest can store it in clientFiles for later contents requests. Any
        /// failed check returns the empty list.
        /// </summary>
        unsafe ClipboardBuffer ToFileGroupDescriptor(uint from, IntPtr pSrcData, uint size)
        {
            var cfBuffer = ClipboardBufferFileList.Empty();
            
            if (!SupportFileTransfer)
            {
                NativeRdp.WLog_DBG(Tag, "File transfer is not enabled by either client or server");
                return cfBuffer;
            }
            
            if (from == Clipboard.GetFormatId(public_file_url))
            {
                var srcData = new Span<byte>(pSrcData.ToPointer(), (int)size);
                var text = System.Text.Encoding.UTF8.GetString(srcData);
                text = text.Substring("file://".Length);
                text = Uri.UnescapeDataString(text);
                NSFileAttributes fileAttributes;
                using (NSFileManager manager = NSFileManager.DefaultManager)
                {
                    bool isDirectory = false;
                    if (!manager.FileExists(text, ref isDirectory) || isDirectory)
                    {
                        NativeRdp.WLog_DBG(Tag, $"Path {text} does not exist or is a directory");
                        return cfBuffer;
                    }

                    fileAttributes = manager.GetAttributes(text, out NSError error);
                    if (error != null)
                    {
                        NativeRdp.WLog_DBG(Tag, $"Failed to get attributes for {text} ({error})");
                        return cfBuffer;
                    }
                }

                
                var fileSize = fileAttributes.Size ?? 0;
                FILETIME lastModified = fileAttributes.ModificationDate.ToFILETIME();
                string fileName = System.IO.Path.GetFileName(text);

                if (!fileName.IsValidFileNameComponent())
                {
                    NativeRdp.WLog_DBG(Tag, $"{text} contains an invalid filename component");
                    return cfBuffer;
                }

                if (!SupportLargeFiles)
                {
                    // A non-zero high half or a low half at or above MAX_FILE_SIZE rejects the
                    // file.
                    if (fileSize.HighDWORD() > 0 || fileSize.LowDWORD() >= MAX_FILE_SIZE)
                    {
                        NativeRdp.WLog_DBG(Tag, "cliprdr does not support files over 2GB");
                        return cfBuffer;
                    }
                }

                // Layout: a 4-byte item count followed by exactly one descriptor.
                cfBuffer = ClipboardBufferFileList.WithLength((uint) (Marshal.SizeOf<uint>() + Marshal.SizeOf<CLIPRDR_FILEDESCRIPTOR>()));
                cfBuffer.FileList.Add(text);

                var fileDescriptor = new CLIPRDR_FILEDESCRIPTOR();
                fileDescriptor.flags = (uint)(FileDescriptorFlags.Attributes | FileDescriptorFlags.LastWriteTime | FileDescriptorFlags.FileSize | FileDescriptorFlags.ShowProgressUI);
                fileDescriptor.reserved1 = new byte[32];
                fileDescriptor.fileAttributes = (uint)FileDescriptorAttributes.Normal;
                fileDescriptor.reserved2 = new byte[16];
                fileDescriptor.lastWriteTime = Utilities.MakeULONG(lastModified.dwLowDateTime, lastModified.dwHighDateTime);
                fileDescriptor.fileSizeHigh = fileSize.HighDWORD();
                fileDescriptor.fileSizeLow = fileSize.LowDWORD();
                fileDescriptor.fileName = new byte[520];
                // At most 519 bytes of the UTF-16 name are copied, so the last byte of the
                // 520-byte field is always left zero.
                Buffer.BlockCopy(System.Text.Encoding.Unicode.GetBytes(fileName), 0, fileDescriptor.fileName, 0, Math.Min(System.Text.Encoding.Unicode.GetByteCount(fileName), fileDescriptor.fileName.Length-1));

                // The count of 1 is written first; the descriptor is marshalled right after it.
                Marshal.WriteInt32(cfBuffer.Handle, 1); // parse fileDescriptorArray after cItems
                Marshal.StructureToPtr(fileDescriptor, IntPtr.Add(cfBuffer.Handle, Marshal.SizeOf<uint>()), false);
            }

            return cfBuffer;
        }

        // Server ==> public.file-url translation
        ClipboardBuffer ToPublicFileUrl(uint from, nint pSrcData, uint size)
        {
            // Takes the first descriptor that carries the Attributes flag and is not a directory.
            // It builds a PasteboardFileContentsRequest from that descriptor's list index, name,
            // and optional size and date. The request sends through SendFileContentsRequest, and
            // the buffer holds the UTF-8 text of its PresentedItemURL. Only that one file reaches
            // the pasteboard, whatever cItems says.
            var cfBuffer = ClipboardBufferFileRequestList.Empty();
            if(!SupportFileTransfer)
            {
                NativeRdp.WLog_DBG(Tag, "File transfer is not enabled by either client or server");
                return cfBuffer;
            }

            if (from == Clipboard.GetFormatId(FileGroupDescriptorW))
            {
                if (size < (long) Marshal.SizeOf<uint>())
                {
                    NativeRdp.WLog_DBG(Tag, "invalid packed file list");
                    return cfBuffer;
                }

                int cItems = Marshal.ReadInt32(pSrcData);

                int fileListSize = (int)size - Marshal.SizeOf<uint>();
                // Example: 4 + 2 descriptors of data allows 2 items, so a cItems of 3 is rejected.
                if (fileListSize / Marshal.SizeOf<CLIPRDR_FILEDESCRIPTOR>() < cItems)
                {
                    NativeRdp.WLog_DBG(Tag, $"packed file list is too short: expected {cItems * Marshal.SizeOf<CLIPRDR_FILEDESCRIPTOR>()}, have {fileListSize}");
                    return cfBuffer;
                }

                var fileDescriptorArray = new CLIPRDR_FILEDESCRIPTOR[cItems];

                for (int i = 0; i < cItems; i++)
                {
                    var pArr = IntPtr.Add(pSrcData, (Marshal.SizeOf<uint>() + i * Marshal.SizeOf<CLIPRDR_FILEDESCRIPTOR>()));
                    fileDescriptorArray[i] = new CLIPRDR_FILEDESCRIPTOR();
                    fileDescriptorArray[i] = Marshal.PtrToStructure<CLIPRDR_FILEDESCRIPTOR>(pArr);
                }

                var fileDescriptor = fileDescriptorArray.Where(fd => ((FileDescriptorFlags) fd.flags).HasFlag(FileDescriptorFlags.Attributes)
                                                                        && !((FileDescriptorAttributes) fd.fileAttributes).HasFlag(FileDescriptorAttributes.Directory)).FirstOrDefault();

                // FirstOrDefault on this struct returns the default value when nothing matches,
                // which is what this comparison detects.
                if(fileDescriptor.Equals(default(CLIPRDR_FILEDESCRIPTOR)))
                {
                    NativeRdp.WLog_DBG(Tag, "packed file list does not contain any normal files");
                    return cfBuffer;
                }

                ulong? fileSize = default;
                NSDate? lastModified = default;
                if(((FileDescriptorFlags) fileDescriptor.flags).HasFlag(FileDescriptorFlags.FileSize))
                {
                    fileSize = Utilities.MakeULONG(fileDescriptor.fileSizeLow, fileDescriptor.fileSizeHigh);
                }
                
                if(((FileDescriptorFlags) fileDescriptor.flags).HasFlag(FileDescriptorFlags.LastWriteTime))
                {
                    lastModified = new FILETIME()
                                        {
                                            dwHighDateTime = Utilities.HighDWORD(fileDescriptor.lastWriteTime),
                                            dwLowDateTime = Utilities.LowDWORD(fileDescriptor.lastWriteTime),
                                        }.ToNSDate();
                }

                var fileName = System.Text.Encoding.Unicode.GetString(fileDescriptor.fileName).TrimFromZero();
                // The descriptor's position in the array becomes the listIndex used in later file
                // contents requests.
                var req = new PasteboardFileContentsRequest(Array.IndexOf(fileDescriptorArray, fileDescriptor), fileName, lastModified, fileSize);
                req.Request = SendFileContentsRequest;

                var text = req.PresentedItemURL.ToString();
                var data = System.Text.Encoding.UTF8.GetBytes(text);
                cfBuffer = ClipboardBufferFileRequestList.WithLength((uint)data.Length);
                cfBuffer.RequestList.Add(req);
                Marshal.Copy(data, 0, cfBuffer.Handle, data.Length);
            }

            return cfBuffer;
        }

        /// <summary>
        /// Decodes TIFF with NSBitmapImageRep on the main thread, encodes it as BMP, and drops the
        /// leading BITMAPFILEHEADER, leaving a packed DIB. The source bytes are wrapped without
        /// copying, so they are only read during this call. Output shorter than the file header
        /// leaves the result empty.
        /// </summary>
        ClipboardBuffer ToDib(uint from, nint pSrcData, uint size)
        {
            var ret = ClipboardBuffer.Empty();
            if (from == Clipboard.GetFormatId(public_tiff))
            {
                using (var tiffData = NSData.FromBytesNoCopy(pSrcData, size, false))
                {
                    MainThread.InvokeOnMainThread(() =>
                    {
                        using (var bitmap = new NSBitmapImageRep(tiffData))
                        {
                            using (var data = bitmap.RepresentationUsingTypeProperties(NSBitmapImageFileType.Bmp))
                            {
                                if ((int)data.Length < Marshal.SizeOf<BITMAPFILEHEADER>())
                                {
                                    return;
                                }

                                ret = ClipboardBuffer.CopyFrom(data.Bytes + Marshal.SizeOf<BITMAPFILEHEADER>(), (uint)data.Length - (uint)Marshal.SizeOf<BITMAPFILEHEADER>());
                            }
                        }
                    });
                }

            }

            return ret;
        }

        /// <summary>
        /// Prepends a BITMAPFILEHEADER to a packed DIB so AppKit can decode it as a BMP file, then
        /// re-encodes it as TIFF. bfOffBits is the file header plus the info header plus any masks
        /// or palette. Input smaller than a BITMAPINFOHEADER yields an empty buffer.
        /// </summary>
        ClipboardBuffer ToTiff(uint from, nint pSrcData, uint size)
        {
            var cfBuffer = ClipboardBuffer.Empty();
            if (from == (uint)Clipboard.StandardFormatId.CF_DIB)
            {
                if (size < Marshal.SizeOf(typeof(BITMAPINFOHEADER)))
                {
                    return ClipboardBuffer.Empty();
                }

                int pixelOffset = 0;
                var header = Marshal.PtrToStructure<BITMAPINFOHEADER>(pSrcData);

                pixelOffset += Marshal.SizeOf<BITMAPINFOHEADER>(header);
                pixelOffset += GetPixelOffsetForPackedDib(header);

                var fileSizeWithHeader = size + (uint)Marshal.SizeOf<BITMAPFILEHEADER>();
                pixelOffset += Marshal.SizeOf<BITMAPFILEHEADER>();


                var packingHeader = new BITMAPFILEHEADER();
                packingHeader.bfType = 0x4D42; // "BM"
                packingHeader.bfSize = fileSizeWithHeader;
                packingHeader.bfOffBits = (uint)pixelOffset;

                // Temporary unmanaged BMP image, freed once the TIFF data has been copied out.
                var packedBmp = Marshal.AllocHGlobal((int)fileSizeWithHeader);
                Marshal.StructureToPtr(packingHeader, packedBmp, false);

                pSrcData.CopyTo(packedBmp + Marshal.SizeOf<BITMAPFILEHEADER>(), (int)size, (int)size);

                using (var bitmapData = NSData.FromBytesNoCopy(packedBmp, fileSizeWithHeader, false))
                {
                    using(var bitmap = new NSBitmapImageRep(bitmapData))
                    {
                        using(var tiffData = bitmap.TiffRepresentation)
                        {
                            cfBuffer = ClipboardBuffer.CopyFrom(tiffData.Bytes, (uint)tiffData.Length);
                        }
                    }
                }
                Marshal.FreeHGlobal(packedBmp);
            }

            return cfBuffer;
        }

        /// <summary>
        /// Counts the bytes between the info header and the pixels. Colour masks follow only a
        /// plain info header with more than 8 bits per pixel. The palette holds biClrUsed entries,
        /// or 2 to the power of biBitCount when biClrUsed is 0 and depth is at most 8. Example: 8
        /// bits per pixel with biClrUsed 0 gives 256 RGBQUAD entries.
        /// </summary>
        int GetPixelOffsetForPackedDib(BITMAPINFOHEADER header)
        {
            int pixelOffset = 0;

            // Check For Bitmasks in the DIB Header
            if (header.biSize == Marshal.SizeOf<BITMAPINFOHEADER>(header)
                && header.biBitCount > 8)
            {
                // BITFIELDS adds three mask entries and ALPHABITFIELDS adds four, each the size of
                // an RGBQUAD.
                if (header.biCompression == (uint)BITMAPCOMPRESSION.BITFIELDS)
                {
                    pixelOffset += Marshal.SizeOf<RGBQUAD>() * 3;
                }
                else if (header.biCompression == (uint)BITMAPCOMPRESSION.ALPHABITFIELDS)
                {
                    pixelOffset += Marshal.SizeOf<RGBQUAD>() * 4;
                }
            }

            if (header.biClrUsed > 0)
            {
                pixelOffset += (int)header.biClrUsed * Marshal.SizeOf<RGBQUAD>();
            }
            else if (header.biBitCount <= 8)
            {
                // Shifting the entry size by biBitCount multiplies it by 2^biBitCount, so 4 bits
                // per pixel gives 16 entries.
                pixelOffset += (Marshal.SizeOf<RGBQUAD>() << header.biBitCount);
            }

            return pixelOffset;
        }
    }
}
