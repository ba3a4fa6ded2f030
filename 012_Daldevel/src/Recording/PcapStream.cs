/*
 * Reads a pcap file record by record. FromFile opens it, reads and checks the global header, and
 * only then returns a stream, so callers get null rather than an unusable object. Each
 * GetNextPayload call reads one record header and its payload, inflating gzip data when the stored
 * and original sizes differ, and returns the sentinel Payload at end of file or on any short or
 * inconsistent read. Every call continues from where the previous one stopped in the shared file
 * position, so calls are awaited one at a time.
 */
using Microsoft.Extensions.Logging;

using System;
using System.IO;
using System.Threading.Tasks;

namespace Daldevel.Recording
{
    internal class PcapStream: IDisposable
    {
        private const string PCAP_FILENAME_EXTENSION = "pcap";

        /// <summary>
        /// Sizes in bytes of the pcap global header and of each per-record header.
        /// </summary>
        private const int HEADER_SIZE = 24;
        private const int RECORD_SIZE = 16;
        private readonly ILogger logger;
        private readonly FileStream stream;

        private bool disposed = false;
        private PcapHeader header = new PcapHeader();

        private PcapStream(FileStream fs, ILogger logger)
        {
            this.stream = fs;
            this.logger = logger;
        }

        /// <summary>
        /// The finalizer only marks the object disposed; the managed FileStream is left to its own
        /// finalization.
        /// </summary>
        ~PcapStream() => this.Dispose(false);

        public static string FileExtension => PCAP_FILENAME_EXTENSION;
        public string Name => this.stream.Name;
        public StreamType StreamType => this.header.IsValid ? this.header.Type.ToStreamType() :StreamType.Unknown;

        public static PcapStream FromFile(string path, ILogger logger)
        {
            try
            {
                var stream = new PcapStream(new FileStream(path, FileMode.Open, FileAccess.Read), logger);
                stream.ReadHeader();

                if (!stream.header.IsValid)
                {
                    // The file is closed before returning null, so the handle does not stay open
                    // until finalization.
                    stream.Dispose();
                    logger.LogDebug($"[{path}] Stream header is not valid.");
                    return null;
                }

                return stream;
            }
            catch (Exception e)
            {
                logger.LogError($"[{path}] Error encountered loading stream file. Cause: {e.Message}");
                return null;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public async Task<Payload> GetNextPayload()
        {
            if (this.disposed || !this.stream.CanRead)
            {
                // Reading after disposal yields the sentinel, which ends the caller's loop.
                return new Payload();
            }

            var recordBuffer = new byte[PcapStream.RECORD_SIZE];
            var read = await this.stream.ReadAsync(recordBuffer, 0, recordBuffer.Length);
            // Zero bytes means a clean end of file, while a partial header means the file was cut
            // mid-record; both return the sentinel.
            if (read < PcapStream.RECORD_SIZE)
            {
                if(read == 0)
                {
                    this.logger.LogInformation($"[{this.stream.Name}] Reached end of file.");
                }
                else
                {
                    this.logger.LogDebug($"[{this.stream.Name}] Failed to read next record (read: {read}, needed: {PcapStream.RECORD_SIZE}).");
                }

                return new Payload();
            }

            var record = PcapRecord.FromBytes(recordBuffer);

            this.logger.LogInformation($"[{this.stream.Name}] Reading next record (size: {record.ActualSize}).");

            // Rejects a record claiming more stored bytes than remain, e.g. SentSize 500 with 300
            // bytes left, before a buffer of that size is allocated.
            if (record.SentSize > this.stream.Length - this.stream.Position)
            {
                this.logger.LogDebug($"[{this.stream.Name}] Record size exceeds remaining stream data (size: {record.SentSize}).");
                return new Payload(); // Invalid record.
            }

            byte[] payload;
            // A differing size marks compressed data: SentSize bytes are read and inflated up to
            // ActualSize, e.g. SentSize 1200 and ActualSize 5000 reads 1200 bytes and expects 5000
            // after inflating.
            if (record.ActualSize != record.SentSize)
            {
                // Record is zipped, unzip it into payload buffer.
                this.logger.LogInformation($"[{this.stream.Name}] Record appears to be zipped (zipped size: {record.SentSize}).");

                var zippedPayload = new byte[record.SentSize];
                read = await this.stream.ReadAsync(zippedPayload, 0, zippedPayload.Length);
                if (read != zippedPayload.Length)
                {
                    this.logger.LogDebug($"[{this.stream.Name}] Failed to read compressed data from stream.");
                    return new Payload(); // Invalid record.
                }

                using (var ms = new MemoryStream(zippedPayload))
                using (var zip = new System.IO.Compression.GZipStream(ms, System.IO.Compression.CompressionMode.Decompress))
                using (var output = new MemoryStream())
                {
                    var buffer = new byte[81920];
                    long total = 0;
                    while (total < record.ActualSize)
                    {
                        // Never asks for more than is still owed, so output stops at ActualSize
                        // even if the gzip data holds more; with ActualSize 100000 the reads
                        // request up to 81920 and then 18080 bytes.
                        var toRead = (int)Math.Min(buffer.Length, record.ActualSize - total);
                        var andRead = await zip.ReadAsync(buffer, 0, toRead);
                        // The compressed data ended early; the shortfall is caught by the size
                        // check after this block.
                        if (andRead == 0)
                        {
                            break;
                        }

                        output.Write(buffer, 0, andRead);
                        total += andRead;
                    }

                    payload = output.ToArray();
                    // read now holds the inflated length, so the shared check below covers both
                    // branches.
                    read = payload.Length;
                }
            }
            else
            {
                payload = new byte[record.ActualSize];
                // A single read is relied on; a shorter result makes the check below return the
                // sentinel.
                read = await this.stream.ReadAsync(payload, 0, payload.Length);
            }

            // For inflated data, 4000 bytes against ActualSize 5000 fails here, while an exact
            // match passes.
            if (read < record.ActualSize)
            {
                this.logger.LogDebug($"[{this.stream.Name}] Failed to read next record payload.");
                return new Payload();
            }

            return new Payload(record.Timestamp, payload);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (this.disposed)
            {
                return;
            }

            if (disposing)
            {
                this.stream.Dispose();
            }

            this.disposed = true;
        }

        private void ReadHeader()
        {
            var headerBuffer = new byte[PcapStream.HEADER_SIZE];
            // A file shorter than 24 bytes gets a default header, whose fields fail IsValid.
            if (this.stream.Read(headerBuffer, 0, headerBuffer.Length) < headerBuffer.Length)
            {
                this.logger.LogDebug($"[{this.stream.Name}] Failed to read header.");
                this.header = new PcapHeader();
            }
            else
            {
                this.header = PcapHeader.FromBytes(headerBuffer);
            }
        }
    }
}
