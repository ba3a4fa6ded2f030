using System.Runtime.InteropServices;

namespace VelnoVik
{
    /// <summary>
    /// The first error, warning, verbose, debug and progress record of a command; mError is null on success.
    /// </summary>
    [ComVisible(true)]
    [StructLayout(LayoutKind.Sequential)]
    public struct InvokeResultInfo
    {
        public string mError;
        public string mErrorType;
        public string mProgress;
        public string mDebug;
        public string mWarning;
        public string mVerbose;
    }

    [ComVisible(true)]
    [StructLayout(LayoutKind.Sequential)]
    public struct AppliedPloicyInfo
    {
        public string mMailId;
        public string mActiveSyncPolicy;
    }

    [ComVisible(true)]
    [StructLayout(LayoutKind.Sequential)]
    public struct DeviceInfo
    {
        public string mIdentity;
        public string mDeviceID;
        public string mDeviceModel;
        public string mDeviceImei;
        public string mDeviceFriendlyName;
        public string mDeviceOS;
        public string mDeviceOSLanguage;
        public string mDevicePhoneNumber;
        public string mDeviceActiveSyncVersion;
        public string mDevicePolicyApplied;
        public string mDevicePolicyApplicationStatus;
        public string mStatus;
        public bool mIsRemoteWipeSupported;
        public long mFirstSyncTime;
        public long mLastPolicyUpdateTime;
        public long mLastSuccessSync;
        public long mDeviceWipeSentTime;
        public long mDeviceWipeRequestTime;
        public long mDeviceWipeAckTime;
    }

    [ComVisible(true)]
    [StructLayout(LayoutKind.Sequential)]
    public struct OwnerAndDevices
    {
        public string mUserIdentity;
        public string mDisplayName;
        public string mEMail;
        public string mObjectGUID;
        public int mExchangeVersion;
        public bool mActiveSyncIsEnabled;
        public string mActiveSyncPolicyIdentity;
        public string mActiveSyncPolicyGUID;
        public bool mActiveSyncPolicyIsDefaulted;
        public DeviceInfo[] mDevices;
        public InvokeResultInfo mInvokeCommandInfo;
    }

    [ComVisible(true)]
    [StructLayout(LayoutKind.Sequential)]
    public struct ActiveSyncPolicy
    {
        public string mIdentity;
        public string mName;
        public bool mIsDefaultPolicy;
        public string mAllowBluetooth;
        public bool mAllowBrowser;
        public bool mAllowCamera;
        public bool mAllowConsumerEmail;
        public bool mAllowDesktopSync;
        public bool mAllowHTMLEmail;
        public bool mAllowInternetSharing;
        public bool mAllowIrDA;
        public bool mAllowNonProvisionableDevices;
        public bool mAllowRemoteDesktop;
        public bool mAllowSimpleDevicePassword;
        public bool mAllowStorageCard;
        public bool mAllowUnsignedApplications;
        public bool mAllowUnsignedInstallationPackages;
        public bool mAllowWiFi;
        public bool mAlphanumericDevicePasswordRequired;
        public bool mAttachmentsEnabled;
        public bool mDevicePasswordEnabled;
        public bool mPasswordRecoveryEnabled;
        public bool mRequireDeviceEncryption;
        public bool mRequireManualSyncWhenRoaming;
        public bool mRequireStorageCardEncryption;
        public int mDevicePasswordExpiration;
        public int mDevicePasswordHistory;
        public int mDevicePolicyRefreshInterval;
        public int mMaxAttachmentSize;
        public string mMaxCalendarAgeFilter;
        public string mMaxEmailAgeFilter;
        public int mMaxDevicePasswordFailedAttempts;
        public int mMaxEmailBodyTruncationSize;
        public int mMaxInactivityTimeDeviceLock;
        public int mMinDevicePasswordComplexCharacters;
        public int mMinDevicePasswordLength;
    }
}
