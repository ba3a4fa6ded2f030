using System.IO;
using System.Reflection;

namespace ValdaNor
{
    /// <summary>Settings and the last copy error, shared by the windows.</summary>
    public class varglobal
    {
        /// <summary>An icon file for the windows; empty keeps their own.</summary>
        public static string customIconPath = "";
        public static string default_log_filename = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "ValdaNor.log");
        public static string error_message = "";
        public static string error_source = "";
        public static string error_stacktrace = "";
    }

    public enum ProgressBarDisplayText
    {
        Percentage,
        CustomText
    }
}

namespace ValdaNor.VhdxClass
{
    public enum DiskType
    {
        Invalid,
        MBR,
        GPT,
        Unknown
    }

    /// <summary>A plain virtual disk, or a disk of a backup read through its change files.</summary>
    public enum VhdxBackupFileType
    {
        Invalid,
        Vhdx,
        Ibct
    }

    public enum VirtualDiskExtension
    {
        VHD,
        VHDX
    }
}
