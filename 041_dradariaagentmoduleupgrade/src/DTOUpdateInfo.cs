/*
 * Carries the parameters of one upgrade request and checks them before use. Validate picks a set
 * of required fields by TaskId: task id 203 needs source and destination directories plus
 * non-empty file and restart-service arrays, and task id 0 needs the agent install name, URL and
 * checksum. Checks run in order and stop at the first failure, which writes a message to
 * ErrorMessage and returns false; any other TaskId is rejected outright.
 */
using System;

namespace dradaria.agent.module.upgrade
{
    public class DTOUpdateInfo
    {
        /// <summary>
        /// Defaults to 0, so a fresh instance falls into the task id 0 branch of Validate.
        /// </summary>
        private int taskId;
        /// <summary>
        /// The string fields start as empty strings rather than null, so their getters return ""
        /// until set; Validate still treats them as missing.
        /// </summary>
        private string version = "";
        private string errorMessage = "";
        private string agentInstallName = "";
        private string agentInstallURL = "";
        private string agentInstallSHA1 = "";
        private string assetImageLabel = "";
        private string deviceUsername = "";
        private string devicePassword = "";
        private string registrationToken = "";
        /// <summary>
        /// Neither the size nor AllowReboot is checked by Validate, so 0 and false pass unchanged.
        /// </summary>
        private int agentInstallSize;

        private bool allowReboot;
        /// <summary>
        /// These task id 203 fields start as null, unlike the string fields above; Validate accepts
        /// neither null nor empty for any of them.
        /// </summary>
        private string sourceDirectory;
        private string destDirectory;
        private string[] fileArray;
        private string[] restartServiceArray;

        public DTOUpdateInfo()
        {
        }

        public int TaskId
        {
            set
            {
                this.taskId = value;
            }
            get
            {
                return taskId;
            }
        }

        public string Version
        {
            set
            {
                this.version = value;
            }
            get
            {
                return version;
            }
        }

        public string ErrorMessage
        {
            set
            {
                this.errorMessage = value;
            }
            get
            {
                return errorMessage;
            }
        }

        public string AgentInstallName
        {
            set
            {
                this.agentInstallName = value;
            }
            get
            {
                return agentInstallName;
            }
        }

        public string AgentInstallURL
        {
            set
            {
                this.agentInstallURL = value;
            }
            get
            {
                return agentInstallURL;
            }
        }

        public string AgentInstallSHA1
        {
            set
            {
                this.agentInstallSHA1 = value;
            }
            get
            {
                return agentInstallSHA1;
            }
        }

        public string AssetImageLabel
        {
            set
            {
                this.assetImageLabel = value;
            }
            get
            {
                return assetImageLabel;
            }
        }

        public string DeviceUsername
        {
            set
            {
                this.deviceUsername = value;
            }
            get
            {
                return deviceUsername;
            }
        }

        public string DevicePassword
        {
            set
            {
                this.devicePassword = value;
            }
            get
            {
                return devicePassword;
            }
        }

        public string RegistrationToken
        {
            set
            {
                this.registrationToken = value;
            }
            get
            {
                return registrationToken;
            }
        }

        public int AgentInstallSize
        {
            set
            {
                this.agentInstallSize = value;
            }
            get
            {
                return agentInstallSize;
            }
        }

        public bool AllowReboot
        {
            set
            {
                this.allowReboot = value;
            }
            get
            {
                return allowReboot;
            }
        }

        public string SourceDirectory
        {
            set
            {
                this.sourceDirectory = value;
            }
            get
            {
                return sourceDirectory;
            }
        }

        public string DestDirectory
        {
            set
            {
                this.destDirectory = value;
            }
            get
            {
                return destDirectory;
            }
        }

        /// <summary>
        /// The setter stores the caller's array reference as is, so later changes to that array
        /// show through this property.
        /// </summary>
        public string[] FileArray
        {
          set
            {
                this.fileArray = value;
            }
            get
            {
                return fileArray;
            }
        }

        public string[] RestartServiceArray
        {
            set
            {
                this.restartServiceArray = value;
            }
            get
            {
                return restartServiceArray;
            }
        }

        /// <summary>
        /// Returns true only when every required field for the TaskId is present; on false,
        /// ErrorMessage holds the reason for the first failed check. Example: new DTOUpdateInfo()
        /// has TaskId 0 and AgentInstallName "", so Validate returns false with the agent install
        /// name message.
        /// </summary>
        public bool Validate()
        {
            if (this.TaskId == 203)
            {
                // Trim makes a whitespace-only value such as "  " count as empty, the same as
                // null.
                if(this.SourceDirectory == null || this.SourceDirectory.Trim().Length == 0)
                {
                    this.ErrorMessage = string.Format("Source directory is empty, module upgrade has been cancelled.");
                    return false;
                }

                if (this.DestDirectory == null || this.DestDirectory.Trim().Length == 0)
                {
                    this.ErrorMessage = string.Format("Destination directory is empty, module upgrade has been cancelled.");
                    return false;
                }

                // Only the array length is checked; null or blank entries inside a non-empty array
                // pass.
                if(this.FileArray == null || this.FileArray.Length == 0)
                {
                    this.ErrorMessage = string.Format("File array is empty, module upgrade has been cancelled.");
                    return false;
                }

                // Both arrays must hold at least one entry, so a task id 203 request with nothing
                // to restart is rejected.
                if (this.RestartServiceArray == null || this.RestartServiceArray.Length == 0)
                {
                    this.ErrorMessage = string.Format("Restart service array is empty, module upgrade has been cancelled.");
                    return false;
                }
                // AllowReboot is optional and not validated
                return true;
            }
            else if (this.TaskId == 0)
            {
                // These three fields are checked in order, and only the first missing one is
                // reported.
                if (this.AgentInstallName == null || this.AgentInstallName.Trim().Length == 0)
                {
                    this.ErrorMessage = string.Format("Agent install name is empty, upgrade has been cancelled.");
                    return false;
                }

                if (this.AgentInstallURL == null || this.AgentInstallURL.Trim().Length == 0)
                {
                    this.ErrorMessage = string.Format("Agent install URL is empty, upgrade has been cancelled.");
                    return false;
                }

                if (this.AgentInstallSHA1 == null || this.AgentInstallSHA1.Trim().Length == 0)
                {
                    this.ErrorMessage = string.Format("Agent install checksum is empty, upgrade has been cancelled.");
                    return false;
                }
                // AssetImageLabel is optional and not validated
                return true;
            }
            
            // Any TaskId other than 203 or 0, such as 1 or a negative number, lands here and is
            // always rejected.
            this.ErrorMessage = string.Format("Invalid task id {0}, upgrade has been cancelled.", this.TaskId);
            return false;
        }
    }
}
