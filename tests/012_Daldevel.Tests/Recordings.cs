using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using Daldevel.Recording.Info;

namespace Daldevel.Tests
{
    /// <summary>
    /// Writes capture (.pcap) and metadata (.rfi) files the way a recorder drops them.
    /// </summary>
    internal static class Recordings
    {
        public const uint Ssh = 149;
        public const uint BitmapFrame = 147;

        public static string TempFolder()
        {
            var path = Path.Combine(Path.GetTempPath(), "012-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        public static void WritePcap(string path, uint linkType, IEnumerable<byte[]> payloads, bool zipped = false, uint magic = 0xA1B2C3D4)
        {
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(magic);
                writer.Write((ushort)2);
                writer.Write((ushort)4);
                writer.Write(new byte[12]);
                writer.Write(linkType);

                uint time = 1700000000;
                foreach (var payload in payloads)
                {
                    var stored = zipped ? Zip(payload) : payload;
                    writer.Write(time++);
                    writer.Write(0u);
                    writer.Write((uint)stored.Length);
                    writer.Write((uint)payload.Length);
                    writer.Write(stored);
                }
            }
        }

        public static void WriteRfi(string path, string host, params string[] nameValues)
        {
            var info = new SessionRecordingInfo(host, SessionRecordingType.Pcap);
            for (var i = 0; i < nameValues.Length; i += 2)
            {
                info.SetAttribute(nameValues[i], nameValues[i + 1]);
            }

            info.Save(path);
        }

        private static byte[] Zip(byte[] data)
        {
            using (var output = new MemoryStream())
            {
                using (var zip = new GZipStream(output, CompressionMode.Compress))
                {
                    zip.Write(data, 0, data.Length);
                }

                return output.ToArray();
            }
        }
    }
}
