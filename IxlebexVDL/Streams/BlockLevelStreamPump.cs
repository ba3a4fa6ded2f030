using System;
using System.Globalization;
using System.IO;
using System.Linq;
using DiscUtils.Streams;

namespace IxlebexVDL.Streams
{
    /// <summary>
    /// Copies the present extents of a sparse input onto the output at the same offsets, in blocks
    /// of BufferSize bytes, and writes one line "offset;length" per block copied to its log file.
    /// Raises ProgressEvent after each block.
    /// </summary>
    public class BlockLevelStreamPump
    {
        private readonly string logPath;

        public BlockLevelStreamPump(string logPath)
        {
            this.logPath = logPath;
            BufferSize = 1024 * 1024;
        }

        public Stream InputStream { get; set; }
        public Stream OutputStream { get; set; }
        public int BufferSize { get; set; }
        public long BytesRead { get; private set; }
        public long BytesWritten { get; private set; }

        public event EventHandler<PumpProgressEventArgs> ProgressEvent;

        public void Run()
        {
            BytesRead = 0;
            BytesWritten = 0;
            SparseStream sparse = InputStream as SparseStream ?? SparseStream.FromStream(InputStream, Ownership.None);
            string folder = Path.GetDirectoryName(Path.GetFullPath(logPath));
            Directory.CreateDirectory(folder);
            var buffer = new byte[BufferSize];
            using (var log = new StreamWriter(logPath, false))
            {
                foreach (StreamExtent extent in StreamExtent.Union(sparse.Extents).ToList())
                {
                    long position = extent.Start;
                    long end = Math.Min(extent.Start + extent.Length, sparse.Length);
                    while (position < end)
                    {
                        int count = (int)Math.Min(buffer.Length, end - position);
                        sparse.Position = position;
                        int read = sparse.Read(buffer, 0, count);
                        if (read <= 0)
                            break;
                        OutputStream.Position = position;
                        OutputStream.Write(buffer, 0, read);
                        log.WriteLine(position.ToString(CultureInfo.InvariantCulture) + ";" + read.ToString(CultureInfo.InvariantCulture));
                        position += read;
                        BytesRead += read;
                        BytesWritten += read;
                        ProgressEvent?.Invoke(this, new PumpProgressEventArgs { BytesRead = BytesRead, BytesWritten = BytesWritten, SourcePosition = position, DestinationPosition = position });
                    }
                }
            }
            OutputStream.Flush();
        }
    }
}
