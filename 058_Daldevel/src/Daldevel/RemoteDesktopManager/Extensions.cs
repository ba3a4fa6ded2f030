using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using AppKit;
using Core;
using Daldevel.Drawing;
using Daldevel.Protocols;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Services;
using Daldevel.Utils;
using Foundation;

namespace Daldevel.RemoteDesktopManager
{
    public static class Extensions
    {
        // Private Readonly Variable
        private static readonly NSString AppearanceKey = new NSString("NSAppearance");

#if !NET7_0_OR_GREATER
        private static DateTime m_dateTime2001 = new DateTime(2001, 1, 1, 0, 0, 0, 0, DateTimeKind.Utc);
#else
        private static readonly DateTime m_dateTime2001 = new(2001, 1, 1, 0, 0, 0, 0, DateTimeKind.Utc);
#endif

        // Extension Method
        public static bool CanContinue(this NSRunResponse runResponse)
        {
            return runResponse != NSRunResponse.Aborted && runResponse != NSRunResponse.Stopped;
        }

        public static string EncodeURL(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            return new NSString(value).CreateStringByAddingPercentEscapes(NSStringEncoding.UTF8).ToString();
        }

        public static string Escape(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            return value.Replace(@"\", "\\\\").Replace("\"", "\\\"");
        }

        public static string EscapeParameterWithQuotes(this string parameter)
        {
            parameter ??= string.Empty;
            return @"""" + parameter.Replace(@"""", @"""""") + @"""";
        }

        public static string ExpandTildeInPath(this string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return path;
            }

            return new NSString(path).ExpandTildeInPath().ToString();
        }

        public static bool HasTraits(this NSFont font, params NSFontSymbolicTraits[] traits)
        {
            if (font == null || font.FontDescriptor == null)
            {
                return false;
            }

            if (traits is not { Length: not 0 })
            {
                return false;
            }

            foreach (var nsFontSymbolicTraits in traits)
            {
                // ReSharper disable once PossibleInvalidOperationException
                if ((font.FontDescriptor.SymbolicTraits & nsFontSymbolicTraits) == 0)
                {
                    return false;
                }
            }

            return true;
        }

        public static void SetAppearanceName(this NSImageRep imageRepresentation, NSString appearanceName)
        {
            if (imageRepresentation == null || Client.SystemHelper.GetOSXVersion() < Client.SystemHelper.OSXMojave)
            {
                return;
            }

            imageRepresentation.SetValueForKey(appearanceName, AppearanceKey);
        }

        public static void SetColor(this Xterm terminal, SSHTerminalColor colorSet, NSColor color)
        {
            if (terminal == null)
            {
                return;
            }

            terminal.TerminalColors[(int)colorSet] = color;
        }

        public static byte[] ToByteArray(this Image image)
        {
            return ((NSImage)image)?.ToByteArray() ?? Array.Empty<byte>();
        }

        public static byte[] ToByteArray(this NSImage image)
        {
            if (image == null)
            {
                return Array.Empty<byte>();
            }

            return image.ToNSData().ToArray();
        }

        public static DateTime ToDateTime(this NSDate date)
        {
            return m_dateTime2001.AddSeconds(date.SecondsSinceReferenceDate).ToLocalTime();
        }

        public static DateTime ToDateTimeUtc(this NSDate date)
        {
            return m_dateTime2001.AddSeconds(date.SecondsSinceReferenceDate);
        }

        public static DialogResult ToLegacyDialogResult(this nint dialogResult)
        {
            switch ((long)dialogResult)
            {
                case 0:
                    return DialogResult.OK;
                case 1:
                    return DialogResult.Cancel;
                case 2:
                    return DialogResult.None;
                default:
                    return (DialogResult)dialogResult;
            }
        }

        public static T[] ToManagedArray<T>(this NSArray source) where T : NSObject
        {
            var arrayPtr = NSArray.ArrayFromHandle<T>(source.Handle);

            return arrayPtr ?? null;
        }

        public static NSColor ToNSColor(this string hexString)
        {
            hexString = hexString.Replace("#", string.Empty);

            if (hexString.Length == 3)
            {
                hexString = new string(new[] { hexString[0], hexString[0], hexString[1], hexString[1], hexString[2], hexString[2] });
            }

            if (hexString.Length != 6)
            {
                LogManager.LogSilentError("Invalid Color Format", true);
                return NSColor.Black;
            }

            if (!int.TryParse(hexString.Substring(0, 2), NumberStyles.AllowHexSpecifier,
                    CultureInfo.InvariantCulture, out var repComponent))
            {
                LogManager.LogSilentError("Invalid Color Format", true);
                return NSColor.Black;
            }

            if (!int.TryParse(hexString.Substring(2, 2), NumberStyles.AllowHexSpecifier,
                    CultureInfo.InvariantCulture, out var greenComponent))
            {
                LogManager.LogSilentError("Invalid Color Format", true);
                return NSColor.Black;
            }

            if (!int.TryParse(hexString.Substring(4, 2), NumberStyles.AllowHexSpecifier,
                    CultureInfo.InvariantCulture, out var blueComponent))
            {
                LogManager.LogSilentError("Invalid Color Format", true);
                return NSColor.Black;
            }

            return NSColor.FromCalibratedRgba((float)(repComponent / 255.0), (float)(greenComponent / 255.0),
                (float)(blueComponent / 255.0), 1);
        }

        public static NSData ToNSData(this NSImage image)
        {
            using Foundation.NSData tiffData = image.AsTiff();
            var rep = NSBitmapImageRep.ImageRepFromData(tiffData) as NSBitmapImageRep;
            var properties = new NSDictionary();
            return rep.RepresentationUsingTypeProperties(NSBitmapImageFileType.Png, properties);
        }

        public static NSDate ToNSDate(this DateTime datetime)
        {
            return NSDate.FromTimeIntervalSinceReferenceDate((datetime.ToUniversalTime() - m_dateTime2001).TotalSeconds);
        }

        public static Core.DataTable ToPortableDataTable(this System.Data.DataTable dataTable)
        {
            if (dataTable == null)
            {
                return null;
            }

            return dataTable.ToPortableDataTable(false);
        }

        public static Core.DataTable ToPortableDataTable(this System.Data.DataTable dataTable, bool keepSource)
        {
            if (dataTable == null)
            {
                return null;
            }

            var portableDataTable = new Core.DataTable();

            foreach (System.Data.DataColumn column in dataTable.Columns)
            {
                portableDataTable.Columns.Add(column.ColumnName, column.DataType);
            }

            foreach (System.Data.DataRow row in dataTable.Rows)
            {
                portableDataTable.Rows.Add(row.ItemArray);
            }

            if (keepSource)
            {
                portableDataTable.OriginalDataTable = dataTable;
            }

            return portableDataTable;
        }

        public static ProxyType ToProtocolsProxyType(this ProxyTunnelType proxyType)
        {
            switch (proxyType)
            {
                case ProxyTunnelType.Socks4:
                    return ProxyType.Socks4;

                case ProxyTunnelType.Socks5:
                    return ProxyType.Socks5;

                case ProxyTunnelType.Http:
                    return ProxyType.Http;

                default:
                    return ProxyType.None;
            }
        }

        public static SecretString ToSecretString(this System.Security.SecureString secureString)
        {
            return StringUtils.FromSecureString(secureString).ToSecretString();
        }

        public static SecretString ToSecretString(this string plainString)
        {
            return SecretStringUtils.FromString(plainString);
        }
    }
}
