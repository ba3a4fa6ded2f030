using System;

namespace Daldevel.Rdp.Native
{
    /// <summary>
    /// Converts clipboard data of the format 'from' into a buffer of another format; an empty
    /// buffer means no conversion.
    /// </summary>
    internal delegate ClipboardBuffer ConversionFunction(uint from, IntPtr srcData, uint size);

    public delegate void OnClipboardOperationFailedEventHandler(object sender, ClipboardFailureEventArgs e);

    public delegate bool OnBeforeClientCopyEventHandler();

    public delegate bool OnBeforeServerCopyEventHandler();

    /// <summary>
    /// Slots of the clipboard channel's function table, in pointer-size steps: the channel's own
    /// handle and custom pointer come first, then each message's client and server function.
    /// </summary>
    internal enum CliprdrFunctions
    {
        ServerCapabilities = 2,
        ClientCapabilities,
        MonitorReady,
        TempDirectory,
        ClientFormatList,
        ServerFormatList,
        ClientFormatListResponse,
        ServerFormatListResponse,
        ClientLockClipboardData,
        ServerLockClipboardData,
        ClientUnlockClipboardData,
        ServerUnlockClipboardData,
        ClientFormatDataRequest,
        ServerFormatDataRequest,
        ClientFormatDataResponse,
        ServerFormatDataResponse,
        ClientFileContentsRequest,
        ServerFileContentsRequest,
        ClientFileContentsResponse,
        ServerFileContentsResponse,
    }

    internal partial class Clipboard
    {
        internal enum StandardFormatId : uint
        {
            CF_TEXT = 1,
            CF_DIB = 8,
            CF_UNICODETEXT = 13,
            CF_MAX = 18,
        }
    }
}

namespace Daldevel.Rdp.Native
{
    /// <summary>
    /// The members of later frameworks that the clipboard code calls: Encoding.GetString of a
    /// span and Dictionary.TryAdd.
    /// </summary>
    internal static class FrameworkExtensions
    {
        internal static string GetString(this System.Text.Encoding encoding, Span<byte> bytes)
        {
            return encoding.GetString(bytes.ToArray());
        }

        internal static bool TryAdd<TKey, TValue>(this System.Collections.Generic.Dictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            if (dictionary.ContainsKey(key))
            {
                return false;
            }
            dictionary.Add(key, value);
            return true;
        }
    }
}
