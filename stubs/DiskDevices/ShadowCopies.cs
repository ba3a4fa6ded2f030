// Stand-in for the shadow-copy service of Windows: a shadow copy of a volume is a frozen copy of the volume's bytes,
// the file ShadowCopies/HarddiskVolumeShadowCopy<n>.img in the device folder (runs of zeros left as holes), with
// ShadowCopies/HarddiskVolumeShadowCopy<n>.txt holding its id, set id and volume. Its device object is
// \\?\GLOBALROOT\Device\HarddiskVolumeShadowCopy<n>. When a copy is made, the change-tracking driver (VolumeCbt)
// closes the containers it tied to the copy's set.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace DiskDevices
{
    public class ShadowCopy
    {
        public Guid Id;
        public Guid SetId;
        public string VolumeName;
        public string DeviceObject;
        public DateTime Created;
    }

    public static class ShadowCopies
    {
        private const string DevicePrefix = @"\\?\GLOBALROOT\Device\HarddiskVolumeShadowCopy";

        private static string Folder => Path.Combine(Devices.Folder, "ShadowCopies");

        public static ShadowCopy Create(string volumeName, Guid id, Guid setId)
        {
            Directory.CreateDirectory(Folder);
            int number = Directory.GetFiles(Folder, "HarddiskVolumeShadowCopy*.txt")
                .Select(f => int.Parse(Path.GetFileNameWithoutExtension(f).Substring("HarddiskVolumeShadowCopy".Length), CultureInfo.InvariantCulture))
                .DefaultIfEmpty(0).Max() + 1;
            string image = Path.Combine(Folder, "HarddiskVolumeShadowCopy" + number + ".img");
            using (Stream volume = Devices.Open(volumeName, FileAccess.Read))
            using (var copy = new FileStream(image, FileMode.Create, FileAccess.Write))
            {
                var buffer = new byte[1024 * 1024];
                long position = 0;
                int read;
                volume.Position = 0;
                while ((read = volume.Read(buffer, 0, buffer.Length)) > 0)
                {
                    if (buffer.Take(read).Any(b => b != 0))
                    {
                        copy.Position = position;
                        copy.Write(buffer, 0, read);
                    }
                    position += read;
                }
                copy.SetLength(position);
            }
            var shadow = new ShadowCopy { Id = id, SetId = setId, VolumeName = volumeName, DeviceObject = DevicePrefix + number, Created = DateTime.UtcNow };
            File.WriteAllLines(Path.ChangeExtension(image, ".txt"), new[] { id.ToString(), setId.ToString(), volumeName });
            VolumeCbt.OnShadowCopy(volumeName, setId, image);
            return shadow;
        }

        public static void Delete(Guid id)
        {
            if (!Directory.Exists(Folder))
                return;
            foreach (string info in Directory.GetFiles(Folder, "HarddiskVolumeShadowCopy*.txt"))
            {
                if (File.ReadAllLines(info)[0] == id.ToString())
                {
                    File.Delete(Path.ChangeExtension(info, ".img"));
                    File.Delete(info);
                }
            }
        }

        /// <summary>
        /// The image file of a shadow copy's device object; null for another path.
        /// </summary>
        internal static string FileOf(string devicePath)
        {
            Match m = Regex.Match(devicePath.TrimEnd('\\'), @"^\\\\\?\\GLOBALROOT\\Device\\HarddiskVolumeShadowCopy(\d+)$", RegexOptions.IgnoreCase);
            if (!m.Success)
                return null;
            string image = Path.Combine(Folder, "HarddiskVolumeShadowCopy" + m.Groups[1].Value + ".img");
            if (!File.Exists(image))
                throw new FileNotFoundException("The system cannot find the file specified. (" + devicePath + ")", devicePath);
            return image;
        }
    }
}
