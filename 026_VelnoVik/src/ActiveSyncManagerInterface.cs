using System;
using System.Runtime.InteropServices;

namespace VelnoVik
{
    /// <summary>
    /// The COM interface through which the connector host calls the component.
    /// </summary>
    [ComVisible(true)]
    [Guid("6B0E2F1D-4C3A-4F8E-9D27-1A5C3E7B9F40")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ActiveSyncManagerInterface
    {
        InvokeResultInfo GetActiveSyncPolicyName(string aIdentity, out string aName);
        InvokeResultInfo GetMailboxDisplayName(string aIdentity, out string aDisplayName);
        InvokeResultInfo GetAppliedPloicyInfo(out AppliedPloicyInfo[] aAppliedPloicyInfo);
        InvokeResultInfo GetOwnerAndMobileDevices(out OwnerAndDevices[] aOwnerAndDevices);
        InvokeResultInfo RemoveDevice(string aDeviceId);
        InvokeResultInfo WipeDevice(string aDeviceId);
        InvokeResultInfo CancelWipe(string aDeviceId);
        InvokeResultInfo GetWhiteList(string aUserId, out string[] aWhiteList);
        InvokeResultInfo SetWhiteList(string aUserId, string[] aWhiteList);
        InvokeResultInfo GetBlackList(string aUserId, out string[] aBlackList);
        InvokeResultInfo SetBlackList(string aUserId, string[] aBlackList);
        InvokeResultInfo IsActiveSyncEnabled(string aUserId, out bool aIsEnabled);
        InvokeResultInfo SetActiveSyncEnabled(string aUserId, bool aIsEnabled);
        InvokeResultInfo GetActiveSyncPolicyList(out string[] aPolicyList);
        InvokeResultInfo GetActiveSyncPolicyList2(out string[] aPolicyList, string aExceptPrefix);
        InvokeResultInfo GetActiveSyncPolicy(string aPolicyId, out ActiveSyncPolicy[] aActiveSyncPolicy);
        InvokeResultInfo GetActiveSyncPolicy2(string aPolicyId, out ActiveSyncPolicy[] aActiveSyncPolicy, string aExceptPrefix);
        InvokeResultInfo NewActiveSyncPolicy(string aName, ActiveSyncPolicy aActiveSyncPolicy, out string aGuid);
        InvokeResultInfo SetActiveSyncPolicy(string aPolicyId, ActiveSyncPolicy aActiveSyncPolicy);
        InvokeResultInfo RemoveActiveSyncPolicy(string aPolicyId);
        InvokeResultInfo DoesActiveSyncPolicyExist(string aIdentity, out bool aDoesExist);
        InvokeResultInfo ApplyActiveSyncPolicyToMailbox(string aUserId, string aPolicyId);
        void GetServerVersion(out short aMajor, out short aMinor);
        InvokeResultInfo GetClusterIdentity(out string aIdentity, out string aDisplayName);
        InvokeResultInfo SetupADSearchScope();
        InvokeResultInfo InitRunspace();
        bool IsInitialized();
        void CloseRunspace();
    }
}
