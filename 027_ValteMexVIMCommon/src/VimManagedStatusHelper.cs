/*
 * Converts VIM status between its forms and VimManagedStatus: text color names, a flagged status
 * enum, and raw database integers all map onto VimManagedStatus. Each status can also be turned
 * into an HTML color string for display.
 */
using System;
using System.Drawing;

namespace ValteMex.VIM.Common
{
    public class VimManagedStatusHelper
    {
        private const string YELLOW_STATUS = "yellow";
        private const string GRAY_STATUS = "gray";
        private const string RED_STATUS = "red";
        private const string GREEN_STATUS = "green";

        public static VimManagedStatus GetVimManagedStatus(string evtetoStatus)
        {
            // The input is lowercased first, so "Red" and "RED" both give Down. Unmatched text
            // gives Unknown just as "gray" does, and a null string throws NullReferenceException.
            switch (evtetoStatus.ToLower())
            {
                case YELLOW_STATUS:
                    return VimManagedStatus.Warning;
                case GRAY_STATUS:
                    return VimManagedStatus.Unknown;
                case RED_STATUS:
                    return VimManagedStatus.Down;
                case GREEN_STATUS:
                    return VimManagedStatus.Up;
            }
            return VimManagedStatus.Unknown;
        }

        public static VimManagedStatus GetVimManagedStatusFromFlags(VimManagedStatusFlagged fl)
        {
            // Maps the seven listed members one-to-one. Any other value, such as an undefined
            // number cast to the enum, throws ArgumentException.
            return fl switch
                   {
                       VimManagedStatusFlagged.Critical => VimManagedStatus.Critical,
                       VimManagedStatusFlagged.Down => VimManagedStatus.Down,
                       VimManagedStatusFlagged.NotLicensed => VimManagedStatus.NotLicensed,
                       VimManagedStatusFlagged.Undefined => VimManagedStatus.Undefined,
                       VimManagedStatusFlagged.Unknown => VimManagedStatus.Unknown,
                       VimManagedStatusFlagged.Up => VimManagedStatus.Up,
                       VimManagedStatusFlagged.Warning => VimManagedStatus.Warning,
                       _ => throw new ArgumentException()
                   };
        }

        public static VimManagedStatus ParseDatabaseValue(int dbValue)
        {
            // Casting an int to an enum never fails, so Enum.IsDefined does the check, and an int
            // with no named member becomes Unknown.
            VimManagedStatus managedStatus = (VimManagedStatus)dbValue;
            return Enum.IsDefined(typeof(VimManagedStatus), managedStatus) ? managedStatus : VimManagedStatus.Unknown;
        }

        public static string GetWebColorForStatus(VimManagedStatus status)
        {
            var color = default(Color);

            // Down, NotLicensed, Unknown, Up and Warning have their own colors. Every other
            // status, such as Critical or Undefined, gets white.
            switch (status)
            {
                case VimManagedStatus.Down:
                    color = Color.OrangeRed;
                    break;
                case VimManagedStatus.NotLicensed:
                    color = Color.Orange;
                    break;
                case VimManagedStatus.Unknown:
                    color = Color.LightGray;
                    break;
                case VimManagedStatus.Up:
                    // This is an unnamed ARGB color, so ToHtml returns the hex form "#DAF7CC",
                    // while the named colors come back as names.
                    color = Color.FromArgb(218, 247, 204);
                    break;
                case VimManagedStatus.Warning:
                    color = Color.LightYellow;
                    break;
                default:
                    color = Color.White;
                    break;
            }

            return ColorTranslator.ToHtml(color);
        }
    }
}
