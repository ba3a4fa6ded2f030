/*
 * Contract for per-format recording encoders: Initialize with the output file and metadata, call
 * Transcode for each payload, then Uninitialize.
 */
using Daldevel.Recording.Info;
using Microsoft.Extensions.Logging;

namespace Daldevel.Recording
{
    internal interface ITranscoder
    {
        string FileExtension { get; }

        SessionRecordingType RecordingType { get; }

        bool Initialize(string filename, SessionRecordingInfo recordingInfo, ILogger logger);

        /// <returns>True if the payload requires no further processing.</returns>
        System.Threading.Tasks.Task<bool> Transcode(Payload payload);

        void Uninitialize();
    }
}
