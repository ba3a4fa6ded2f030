/*
 * Converts one captured recording into an output file. Given a pcap path, it checks that the pcap
 * and its metadata file both exist, opens the pcap, picks a transcoder from the stream type and
 * feeds it every payload; it then adds duration, file size and recording type to the metadata,
 * saves it beside the output and hands it to a DPSClient. Whatever happens, the finally block
 * uninitializes the transcoder, copies both inputs into an errors subfolder unless the run reached
 * success, and deletes both inputs.
 */
using Daldevel.DPS;

using Microsoft.Extensions.Logging;

using System;
using System.IO;
using System.Threading.Tasks;

namespace Daldevel.Recording
{
    class ProcessingUnit
    {
        private readonly DPSClient dpsClient;
        private readonly string errorFolderPath;
        private readonly ILogger logger;
        private readonly string outputFolderPath;
        private readonly string pcapPath;
        private readonly string rfiPath;

        public ProcessingUnit(Settings settings, string processFile, ILogger logger)
        {
            this.pcapPath = processFile;
            // The metadata path shares the pcap's base name, e.g. /watch/rec1.pcap pairs with
            // /watch/rec1 carrying the metadata extension.
            this.rfiPath = Path.ChangeExtension(processFile, Info.SessionRecordingInfo.FileExtension);
            this.outputFolderPath = settings.OutputFolder;
            this.errorFolderPath = Path.Combine(this.outputFolderPath, "errors");
            this.logger = logger;
            // A null client is allowed and simply skips the DPS save.
            this.dpsClient = DPSClient.CreateClient(settings, logger);
        }

        public async Task ProcessAsync()
        {
            var success = false;
            // Declared outside try so the finally block can uninitialize it on every path.
            ITranscoder transcoder = null;

            try
            {
                if (!File.Exists(this.pcapPath))
                {
                    this.logger.LogDebug($"[{this.pcapPath}] File not found.");
                    // Early returns still run the finally block; SafeCopy skips inputs that do not
                    // exist, and the deletes then remove whatever is there.
                    return;
                }

                if (!File.Exists(this.rfiPath))
                {
                    this.logger.LogDebug($"[{this.pcapPath}] Metadata {this.rfiPath} file not found.");
                    return;
                }

                var stream = PcapStream.FromFile(this.pcapPath, this.logger);
                if (stream == null)
                {
                    this.logger.LogDebug($"[{this.pcapPath}] Invalid pcap file.");
                    return;
                }

                // Disposing here closes the pcap before the finally block deletes it.
                using (stream)
                {
                    transcoder = this.GetTranscoder(stream);

                    if (transcoder == null)
                    {
                        this.logger.LogInformation($"[{this.pcapPath}] Coulnd't create a transcoder.");
                        return;
                    }

                    var recordingInfo = Info.SessionRecordingInfo.FromFile(this.rfiPath);
                    if (recordingInfo == null)
                    {
                        this.logger.LogInformation($"[{this.pcapPath}] Failed to load {this.rfiPath}.");
                        return;
                    }

                    var filename = Path.Combine(this.outputFolderPath, Path.GetFileName(this.pcapPath));
                    // The output goes to the output folder under the pcap's name with the
                    // transcoder's extension, e.g. /watch/rec1.pcap becomes rec1 with that
                    // extension inside the output folder.
                    var outputFilename = Path.ChangeExtension(filename, transcoder.FileExtension);

                    if (!transcoder.Initialize(outputFilename, recordingInfo, this.logger))
                    {
                        this.logger.LogInformation($"[{this.pcapPath}] Transcoder initialization failed.");
                        return;
                    }

                    var payloadCount = 0;
                    Payload payload;
                    // A do-while, so the sentinel that ends the stream is also passed to Transcode
                    // once before the loop stops.
                    do
                    {
                        payload = await stream.GetNextPayload();

                        var transcoded = await transcoder.Transcode(payload);
                        // payloadCount counts the payloads for which Transcode returns false, and
                        // that count is the frame count given to SetDuration.
                        if (!transcoded)
                        {
                            this.logger.LogInformation(payload.Timestamp.ToString());
                            payloadCount++;
                        }
                    }
                    while (payload.IsValid && !payload.IsEmpty);

                    this.FinalizeRecordingInfo(recordingInfo, payloadCount, outputFilename, transcoder.RecordingType);

                    var metadataPath = Path.ChangeExtension(outputFilename, Info.SessionRecordingInfo.FileExtension);
                    if (!recordingInfo.Save(metadataPath))
                    {
                        this.logger.LogInformation($"[{this.pcapPath}] Failed to save {metadataPath}.");
                    }

                    // Set after the metadata save and before the DPS save, so a failure in either
                    // still counts as success and the inputs are not copied to errors.
                    success = true;

                    // Hash value calculations are currently disabled
                    SaveRecordingToDPS(recordingInfo, outputFilename, new byte[0]);

                    return;
                }
            }
            finally
            {
                transcoder?.Uninitialize();

                if (!success)
                {
                    // Only runs that did not reach success keep a copy; the originals are deleted
                    // in every case below.
                    SafeCopy(this.pcapPath, Path.Combine(this.errorFolderPath, Path.GetFileName(this.pcapPath)));
                    SafeCopy(this.rfiPath, Path.Combine(this.errorFolderPath, Path.GetFileName(this.rfiPath)));
                }

                // File.Delete does not throw when the file is already gone.
                File.Delete(this.pcapPath);
                File.Delete(this.rfiPath);
            }
        }

        /// <summary>
        /// Records the output's length in bytes as FileSize, or nothing if the transcoder wrote no
        /// file.
        /// </summary>
        private static void SetFileSize(Info.SessionRecordingInfo recordingInfo, string outputFilename)
        {
            // Get file size.
            var fi = new FileInfo(outputFilename);
            if (fi.Exists)
            {
                recordingInfo.SetAttribute("FileSize", fi.Length.ToString());
            }
        }

        /// <summary>
        /// Adds Duration, FileSize and the transcoder's recording type to the loaded metadata
        /// before it is saved.
        /// </summary>
        private void FinalizeRecordingInfo(Info.SessionRecordingInfo recordingInfo, int frameCount, string outputFilename, Info.SessionRecordingType recordingType)
        {
            this.SetDuration(recordingInfo, frameCount);
            ProcessingUnit.SetFileSize(recordingInfo, outputFilename);
            recordingInfo.RecordingType = recordingType;
        }

        /// <summary>
        /// Each recognized stream kind gets a fresh transcoder; Unknown or any other type returns
        /// null, which ProcessAsync logs and treats as failure.
        /// </summary>
        private ITranscoder GetTranscoder(PcapStream stream)
        {
            var type = stream.StreamType;
            switch (type)
            {
                case StreamType.BitmapFrame:
                    return new FrameTranscoder();

                case StreamType.Ssh:
                    return new TRPTranscoder();

                default:
                    this.logger.LogDebug($"[{stream.Name}] No transcoder found for stream type {type}.");
                    break;
            }

            return null;
        }

        /// <summary>
        /// Errors are logged and swallowed so a failed copy cannot stop the deletions that follow;
        /// File.Copy does not overwrite, so an existing file of the same name in errors makes the
        /// copy fail.
        /// </summary>
        private void SafeCopy(string src, string dst)
        {
            try
            {
                var directoryName = Path.GetDirectoryName(dst);
                if (!Directory.Exists(directoryName))
                {
                    Directory.CreateDirectory(directoryName);
                }

                if (File.Exists(src))
                {
                    File.Copy(src, dst);
                }
            }
            catch (Exception e)
            {
                this.logger.LogError($"Failed to copy {src} to {dst}. Cause: {e.Message}.");
            }
        }

        #region Dps Saving

        /// <summary>
        /// A failed save is only logged and does not change the outcome of ProcessAsync.
        /// </summary>
        private void SaveRecordingToDPS(Info.SessionRecordingInfo recordingInfo, string outputFilename, byte[] hashValue)
        {
            if (this.dpsClient == null)
            {
                return;
            }

            this.logger.LogInformation("Saving recording to DPS");
            if (!this.dpsClient.SaveRecording(recordingInfo, outputFilename, hashValue))
            {
                this.logger.LogError("Unable to save recording info to DPS");
            }
        }

        private void SetDuration(Info.SessionRecordingInfo recordingInfo, int frameCount)
        {
            // Missing, non-numeric or zero fps leaves Duration unset, which also avoids dividing
            // by zero.
            if (!uint.TryParse(recordingInfo.GetAttribute("fps"), out var fps) || fps == 0)
            {
                return;
            }

            this.logger.LogInformation($"Frame count: {frameCount}, FPS: {fps}");
            // Integer division truncates to whole seconds: 250 frames at 25 fps gives 10, and 30
            // frames at 25 fps gives 1.
            recordingInfo.SetAttribute("Duration", (frameCount / fps).ToString()); // In seconds.
        }

        #endregion
    }
}
