/*
 * Implements ITranscoder for WebM. Initialize reads the frame size and rate from the recording's
 * attributes and opens a native encoding context, Transcode passes each frame's bytes to that
 * context, and Uninitialize flushes and releases it. Calls must follow that order, since Transcode
 * and Uninitialize use the context and dimensions that Initialize stores.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Daldevel.Recording.Info;
using Microsoft.Extensions.Logging;

namespace Daldevel.Recording
{
    /// <summary>
    /// Encodes bitmap frame payloads into a webm file through the native DaldevelRec context.
    /// </summary>
    internal class FrameTranscoder : ITranscoder
    {
        private IntPtr context;
        private uint fps;
        private ushort height;
        private ILogger logger;

        private string outputFilename;
        private ushort width;

        public string FileExtension => "webm";

        public SessionRecordingType RecordingType => SessionRecordingType.WebM;

        public bool Initialize(string filename, SessionRecordingInfo recordingInfo, ILogger logger)
        {
            outputFilename = filename;
            this.logger = logger;

            try
            {
                // Missing attributes arrive as empty strings, and values such as a width of 70000
                // overflow ushort; both throw and make Initialize log and return false.
                width = ushort.Parse(recordingInfo.GetAttribute("width"));
                height = ushort.Parse(recordingInfo.GetAttribute("height"));
                fps = uint.Parse(recordingInfo.GetAttribute("fps"));
                this.logger.LogInformation($"[{filename}] Width: {width}, Height: {height}, FPS: {fps}");

                context = DaldevelRec.Initialize(filename, 0, width, height, fps);
                return true;
            }
            catch (Exception ex)
            {
                this.logger.LogError($"[{filename}] Failed to initialize transcoder. Cause: {ex.Message}.");
                return false;
            }
        }

        public async System.Threading.Tasks.Task<bool> Transcode(Payload payload)
        {
            if (!payload.IsValid || payload.IsEmpty)
            {
                return true;
            }

            // The array is pinned so its address stays valid while the native encoder reads it on
            // a thread-pool thread; it is unpinned only after that work finishes.
            var pinnedArray = GCHandle.Alloc(payload.Bytes, GCHandleType.Pinned);
            var pointer = pinnedArray.AddrOfPinnedObject();
            await System.Threading.Tasks.Task.Run(() =>
            {
                DaldevelRec.Encode(context, pointer, 0, 0, width, height,
                    payload.Timestamp);
            });
            pinnedArray.Free();

            // Invalid or empty payloads return true above, while an encoded frame returns false.
            return false;
        }

        public void Uninitialize()
        {
            // Ensure that frames are consumed and encoded before releasing the context
            DaldevelRec.Encode(context, IntPtr.Zero, 0, 0, width, height, 0);

            DaldevelRec.Uninitialize(context);
            context = IntPtr.Zero;

            // Remove the unprocessed file.
            File.Delete(outputFilename + "_");
        }
    }
}
