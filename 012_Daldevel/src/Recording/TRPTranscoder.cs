/*
 * Implements ITranscoder for terminal playback by appending each valid payload's raw bytes to the
 * output file. Initialize only records the file name and logger.
 */
using System.IO;
using Daldevel.Recording.Info;
using Microsoft.Extensions.Logging;

namespace Daldevel.Recording
{
    internal class TRPTranscoder : ITranscoder
    {
        private ILogger logger;
        private string outputFilename;

        public string FileExtension => "trp";
        public SessionRecordingType RecordingType => SessionRecordingType.TerminalPlayback;

        public bool Initialize(string filename, SessionRecordingInfo recordingInfo, ILogger logger)
        {
            outputFilename = filename;
            this.logger = logger;

            this.logger.LogInformation($"Initialize {filename}");
            return true;
        }

        public async System.Threading.Tasks.Task<bool> Transcode(Payload payload)
        {
            if (!payload.IsValid || payload.IsEmpty)
            {
                return true;
            }

            // The file is reopened for every payload. Append mode creates it on the first write
            // and places each write after the previous bytes, and the flush runs before the stream
            // closes.
            using (var fileStream = File.Open(outputFilename, FileMode.Append))
            {
                logger.LogInformation($"Writing start:{fileStream.Position} length:{payload.Bytes.Length}");
                await fileStream.WriteAsync(payload.Bytes, 0, payload.Bytes.Length);
                await fileStream.FlushAsync();
            }

            // Both skipped and written payloads return true.
            return true;
        }

        public void Uninitialize()
        {
            logger.LogInformation($"Uninitialize {outputFilename}");
        }
    }
}
