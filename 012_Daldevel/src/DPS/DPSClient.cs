/*
 * Sends the metadata of a finished recording to a DPS server. CreateClient checks the settings and
 * returns null when DPS is not configured, so callers must check for null before calling
 * SaveRecording. SaveRecording turns the recording's string attributes into a SaveRecordingModel,
 * adds login data built from the API key and password, and posts it through a web client.
 * ExecuteSaveRequest reduces the outcome to a bool and logs why it failed.
 */
using System;
using System.IO;
using System.Security;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Entities;
using Daldevel.Server.ApiWrapper;
using Daldevel.Server.ApiWrapper.Models;
using Daldevel.Recording;
using Daldevel.Recording.shared;
using Microsoft.Extensions.Logging;
using Daldevel.Recording.Info;

namespace Daldevel.DPS
{
    public class DPSClient
    {
        private readonly string apiKey;
        private readonly ILogger logger;
        private readonly SecureString password;
        private readonly string url;

        private DPSClient(string apiKey, ILogger logger, SecureString password, string url)
        {
            this.apiKey = apiKey;
            this.logger = logger;
            this.password = password;
            this.url = url;
        }

        public static DPSClient CreateClient(Settings settings, ILogger logger)
        {
            // No URL means DPS is not in use, so this returns null without logging an error.
            if (string.IsNullOrWhiteSpace(settings.DPSUrl))
            {
                return null;
            }

            // A null password is treated like an empty one, because ?? turns the missing length into 0.
            if (string.IsNullOrWhiteSpace(settings.DPSApiKey) || (settings.DPSApiKeyPassword?.Length ?? 0) == 0)
            {
                logger.LogError("You need a DPSApiKey and Password to communicate with DPS");
                return null;
            }

            return new DPSClient(settings.DPSApiKey, logger, settings.DPSApiKeyPassword, settings.DPSUrl);
        }

        /// <summary>
        /// Runs the request and returns true only for SaveResult.Ok. A non-Ok result logs both
        /// error messages and an exception logs its full text; both yield false instead of
        /// propagating.
        /// </summary>
        public bool ExecuteSaveRequest(Func<SaveInfoEntity> request)
        {
            try
            {
                SaveInfoEntity result = request();
                if (result.Result != SaveResult.Ok)
                {
                    logger.LogError("Error: " + result.ErrorMessage);
                    logger.LogError("Detail: " + result.DetailedErrorMessage);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                logger.LogError(ex.ToString());
                return false;
            }
        }

        public bool SaveRecording(SessionRecordingInfo recordingInfo, string outputFilename, byte[] hashValue)
        {
            // The base address is the configured URL plus "/api/", so a URL of "server" becomes
            // "server/api/".
            var webClient = new RDMSWebClient($"{url}/api/");
            SaveRecordingModel model = BuildModel(recordingInfo, outputFilename, hashValue);

            return ExecuteSaveRequest(() => webClient.SaveRecording(model));
        }

        /// <summary>
        /// Returns null rather than throwing when the text is not a GUID; a missing attribute
        /// arrives as an empty string and also gives null.
        /// </summary>
        private static Guid? ToGuid(string value)
        {
            if (Guid.TryParse(value, out var result))
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// Returns -1 for text that is empty, non-numeric or out of int range, such as "abc" or
        /// "3000000000".
        /// </summary>
        private static int ToInt(string value)
        {
            if (int.TryParse(value, out var result))
            {
                return result;
            }

            return -1;
        }

        private static long ToLong(string value)
        {
            if (long.TryParse(value, out var result))
            {
                return result;
            }

            return -1;
        }

        private SaveRecordingModel BuildModel(SessionRecordingInfo recordingInfo, string outputFilename,
            byte[] hashValue)
        {
            // Each missing attribute falls back instead of failing: ConnectionID stays null,
            // ConnectionLogID becomes Guid.Empty, and Duration, FileSize and ConnectionType become
            // -1. RecordingID is the output file name without its folder and extension, so
            // "out/abc.webm" gives "abc", and the hash is sent as Base64.
            SaveRecordingModel model = new SaveRecordingModel
            {
                ConnectionID = ToGuid(recordingInfo.GetAttribute("ConnectionID")),
                ConnectionLogID = ToGuid(recordingInfo.GetAttribute("ConnectionLogID")) ?? Guid.Empty,
                Duration = ToInt(recordingInfo.GetAttribute("Duration")),
                FileSize = ToLong(recordingInfo.GetAttribute("FileSize")),
                LoginParameters = GetLoginData(),
                RecordingType = (int) recordingInfo.RecordingType,
                RecordingID = Path.GetFileNameWithoutExtension(outputFilename),
                ConnectionType = ToInt(recordingInfo.GetAttribute("ConnectionType")),
                HostName = recordingInfo.Host,
                HashValue = Convert.ToBase64String(hashValue)
            };

            return model;
        }

        private LoginData GetLoginData()
        {
            ApplicationInfo info = new ApplicationInfo();

            // The API key serves as the user name at both levels, and the password is copied out
            // of the SecureString into a plain string for the request.
            var loginData = new LoginData
            {
                UserName = apiKey,
                LoginParameters = new LoginParameters
                {
                    Version = info.Version.ToString(),
                    Client = info.ApplicationSource.ToString(),
                    Platform = info.ApplicationPlatform.ToString(),
                    LocalMachineName = Environment.MachineName,
                    LocalUserName = Environment.UserName,
                    UserName = apiKey,
                    Password = SecureStringHelper.GetString(password)
                }
            };

            return loginData;
        }
    }
}
