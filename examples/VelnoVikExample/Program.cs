using System;
using System.Linq;
using Microsoft.Win32;

namespace VelnoVik.Example
{
    /// <summary>
    /// Does the connector host's part: creates the component, opens its runspace and runs one call through
    /// ActiveSyncManagerInterface. The connector's settings (PShellURL) and the mail server's version are read from
    /// the registry as on the host machine; the first two arguments set them when they are missing.
    /// Usage: VelnoVikExample.exe policies | policy ID | newpolicy NAME MINPASSWORDLENGTH | setpolicy ID MINPASSWORDLENGTH
    ///        | removepolicy ID | apply USER POLICY | devices | applied | wipe DEVICE | cancelwipe DEVICE | removedevice DEVICE
    ///        | enabled USER | enable USER true|false | whitelist USER [IDS...] | blacklist USER [IDS...]
    /// </summary>
    internal static class Program
    {
        private const string Connector = @"HKEY_LOCAL_MACHINE\SOFTWARE\DaldarioLab\Components\34\Connectors\PRIRITRA\1.0.0.0\Conset";
        private const string Setup = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\ExchangeServer\v15\Setup";

        private static int Main(string[] args)
        {
            if (Registry.GetValue(Connector, "PShellURL", null) == null)
            {
                Registry.SetValue(Connector, "PShellURL", Environment.GetEnvironmentVariable("PSHELL_URL") ?? "https://localhost/PowerShell");
                Registry.SetValue(Connector, "ViewForest", -1);
            }
            if (Registry.GetValue(Setup, "MsiProductMajor", null) == null)
            {
                Registry.SetValue(Setup, "MsiProductMajor", 15);
                Registry.SetValue(Setup, "MsiProductMinor", 1);
            }

            ActiveSyncManagerInterface manager = new ActiveSyncManager();
            InvokeResultInfo info = manager.InitRunspace();
            if (info.mError == null)
            {
                info = Run(manager, args);
            }
            manager.CloseRunspace();
            Console.WriteLine(info.mError == null ? "OK" : "ERROR " + info.mErrorType + ": " + info.mError);
            return info.mError == null ? 0 : 1;
        }

        private static InvokeResultInfo Run(ActiveSyncManagerInterface m, string[] a)
        {
            InvokeResultInfo r;
            string[] list;
            bool flag;
            switch (a.Length > 0 ? a[0] : "")
            {
                case "policies":
                    r = m.GetActiveSyncPolicyList(out list);
                    Print(list);
                    return r;
                case "policy":
                    ActiveSyncPolicy[] policies;
                    r = m.GetActiveSyncPolicy(a[1], out policies);
                    foreach (var p in policies ?? new ActiveSyncPolicy[0])
                    {
                        Console.WriteLine(p.mName + " " + p.mIdentity + " default=" + p.mIsDefaultPolicy + " minpasswordlength=" + p.mMinDevicePasswordLength + " passwordenabled=" + p.mDevicePasswordEnabled);
                    }
                    return r;
                case "newpolicy":
                case "setpolicy":
                    var policy = new ActiveSyncPolicy
                    {
                        mName = a[1], mDevicePasswordEnabled = true, mMinDevicePasswordLength = int.Parse(a[2]), mAllowBluetooth = "Allow",
                        mMaxAttachmentSize = -1, mMaxDevicePasswordFailedAttempts = -1, mMaxEmailBodyTruncationSize = -1, mDevicePasswordExpiration = -1,
                        mMaxInactivityTimeDeviceLock = -1, mDevicePolicyRefreshInterval = -1, mMaxCalendarAgeFilter = "All", mMaxEmailAgeFilter = "All"
                    };
                    if (a[0] == "setpolicy")
                    {
                        return m.SetActiveSyncPolicy(a[1], policy);
                    }
                    string guid;
                    r = m.NewActiveSyncPolicy(a[1], policy, out guid);
                    Console.WriteLine(guid);
                    return r;
                case "removepolicy":
                    return m.RemoveActiveSyncPolicy(a[1]);
                case "apply":
                    return m.ApplyActiveSyncPolicyToMailbox(a[1], a[2]);
                case "applied":
                    AppliedPloicyInfo[] applied;
                    r = m.GetAppliedPloicyInfo(out applied);
                    foreach (var p in applied ?? new AppliedPloicyInfo[0])
                    {
                        Console.WriteLine(p.mMailId + " " + p.mActiveSyncPolicy);
                    }
                    return r;
                case "devices":
                    OwnerAndDevices[] owners;
                    r = m.GetOwnerAndMobileDevices(out owners);
                    foreach (var o in owners ?? new OwnerAndDevices[0])
                    {
                        Console.WriteLine(o.mUserIdentity + " " + o.mEMail + " activesync=" + o.mActiveSyncIsEnabled + " policy=" + o.mActiveSyncPolicyIdentity);
                        foreach (var d in o.mDevices ?? new DeviceInfo[0])
                        {
                            Console.WriteLine("  " + d.mDeviceID + " " + d.mDeviceModel + " " + d.mDeviceOS + " lastsync=" + d.mLastSuccessSync + " wiperequest=" + d.mDeviceWipeRequestTime);
                        }
                    }
                    return r;
                case "wipe":
                    return m.WipeDevice(a[1]);
                case "cancelwipe":
                    return m.CancelWipe(a[1]);
                case "removedevice":
                    return m.RemoveDevice(a[1]);
                case "enabled":
                    r = m.IsActiveSyncEnabled(a[1], out flag);
                    Console.WriteLine(flag);
                    return r;
                case "enable":
                    return m.SetActiveSyncEnabled(a[1], bool.Parse(a[2]));
                case "whitelist":
                case "blacklist":
                    bool white = a[0] == "whitelist";
                    if (a.Length > 2)
                    {
                        return white ? m.SetWhiteList(a[1], a.Skip(2).ToArray()) : m.SetBlackList(a[1], a.Skip(2).ToArray());
                    }
                    r = white ? m.GetWhiteList(a[1], out list) : m.GetBlackList(a[1], out list);
                    Print(list);
                    return r;
                default:
                    return new InvokeResultInfo { mError = "unknown command", mErrorType = "usage" };
            }
        }

        private static void Print(string[] list)
        {
            foreach (string s in list ?? new string[0])
            {
                Console.WriteLine(s);
            }
        }
    }
}
