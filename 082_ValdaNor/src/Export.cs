/*
 * Copies one file out of a disk volume to a local path using DiscUtils. CopyFile opens the volume
 * as a stream and picks an NTFS, FAT or Ext reader from the volume's FileSystem string. It opens
 * the source file read-only and pumps it into the output file. Errors are not thrown to the
 * caller: the exception's message, source and stack trace go into varglobal fields and false is
 * returned, so callers read those fields after a false result.
 */
namespace ValdaNor
{
    using DiscUtils;
    using DiscUtils.Ext;
    using DiscUtils.Fat;
    using DiscUtils.Ntfs;
    using DiscUtils.Streams;
    using System;
    using System.IO;

    public class Export
    {
        /// <summary>
        /// Returns true also when FileSystem matches none of the three strings; in that case
        /// nothing is read and no output file is created.
        /// </summary>
        public static bool CopyFile(VolumeInfo volume, string inputFilePath, string outputFilePath)
        {
            try
            {
                using (Stream stream = volume.Open())
                {
                    // The string comparison is exact and case-sensitive, so a value such as "ntfs"
                    // falls through every branch.
                    if (volume.FileSystem == "NTFS")
                    {
                        using (NtfsFileSystem system = new NtfsFileSystem(stream))
                        {
                            using (Stream stream2 = system.OpenFile(inputFilePath, FileMode.Open, FileAccess.Read))
                            {
                                // FileMode.Create overwrites any existing file at outputFilePath,
                                // truncating it before the copy.
                                using (FileStream stream3 = new FileStream(outputFilePath, FileMode.Create, FileAccess.ReadWrite))
                                {
                                    // StreamPump moves data from InputStream to OutputStream in
                                    // blocks of BufferSize bytes, here 0x200, which is 512.
                                    StreamPump pump = new StreamPump
                                    {
                                        BufferSize = 0x200,
                                        InputStream = stream2,
                                        OutputStream = stream3
                                    };
                                    // The nested using blocks close the output file, then the
                                    // source file, then the file system and the volume stream, in
                                    // that order.
                                    pump.Run();
                                }
                            }
                        }
                    }
                    else if (volume.FileSystem == "FAT")
                    {
                        using (FatFileSystem system2 = new FatFileSystem(stream))
                        {
                            using (Stream stream4 = system2.OpenFile(inputFilePath, FileMode.Open, FileAccess.Read))
                            {
                                using (FileStream stream5 = new FileStream(outputFilePath, FileMode.Create, FileAccess.ReadWrite))
                                {
                                    StreamPump pump2 = new StreamPump
                                    {
                                        BufferSize = 0x200,
                                        InputStream = stream4,
                                        OutputStream = stream5
                                    };
                                    pump2.Run();
                                }
                            }
                        }
                    }
                    else if (volume.FileSystem == "EXT")
                    {
                        using (ExtFileSystem system3 = new ExtFileSystem(stream, null))
                        {
                            using (Stream stream6 = system3.OpenFile(inputFilePath, FileMode.Open, FileAccess.Read))
                            {
                                using (FileStream stream7 = new FileStream(outputFilePath, FileMode.Create, FileAccess.ReadWrite))
                                {
                                    StreamPump pump3 = new StreamPump
                                    {
                                        BufferSize = 0x200,
                                        InputStream = stream6,
                                        OutputStream = stream7
                                    };
                                    pump3.Run();
                                }
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception exception)
            {
                // Each failure overwrites these shared fields, so only the most recent error is
                // kept.
                varglobal.error_message = exception.Message;
                varglobal.error_source = exception.Source;
                varglobal.error_stacktrace = exception.StackTrace;
                return false;
            }
        }

        /// <summary>
        /// Copies in 4096-byte blocks until Read returns 0, writing only the count actually read so
        /// the last partial block is not padded.
        /// </summary>
        private static void PumpStreams(Stream inStream, Stream outStream)
        {
            byte[] buffer = new byte[0x1000];
            for (int i = inStream.Read(buffer, 0, 0x1000); i != 0; i = inStream.Read(buffer, 0, 0x1000))
            {
                outStream.Write(buffer, 0, i);
            }
        }
    }
}
