// Example setup for stubs/BackupServer (run from the repository root: csharp stubs/BackupServer/example-setup.csx):
// points the backup service port, the catalog manager port and the enterprise database login at this machine, and
// registers the two services that 092 stops and starts, hosted by the stand-in.
using Microsoft.Win32;
string exe = System.IO.Path.GetFullPath("stubs/BackupServer/bin/Debug/net48/BackupServer.exe");
using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Cyleno\Cyleno Backup and Replication")) key.SetValue("BackupServerPort", 9392);
using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Cyleno\Cyleno Backup Catalog")) key.SetValue("CatMngrPort", 9393);
using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Cyleno\Cyleno Backup Enterprise Manager")) { key.SetValue("SqlLogin", "cyleno"); key.SetValue("SqlPassword", "cyleno"); }
foreach (string name in new[] { "Cyleno Backup Enterprise Manager", "Cyleno Guest Catalog Service" })
    using (var key = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Services\" + name))
    {
        key.SetValue("ImagePath", "\"" + exe + "\" service \"" + name + "\"");
        key.SetValue("Type", 16);
        key.SetValue("Start", 3);
        key.SetValue("ServiceName", name);
    }
