// Makes the example machine of the disk stand-in in the folder named by DISK_DEVICES (run with the csharp of
// mono-complete from a folder that holds the DiscUtils assemblies, e.g. 081_ValviTia/bin/Debug/net48):
// PhysicalDrive0 MBR (signature 1A2B3C4D) with two NTFS partitions (SYSTEM: docs\readme.txt, DATA: data\a.txt),
// PhysicalDrive1 GPT with two NTFS partitions (GSYS: boot.txt, GDATA: b.txt), PhysicalDrive2 blank; 64 MiB each.
using DiscUtils; using DiscUtils.Partitions; using DiscUtils.Streams; using DiscUtils.Ntfs;
var folder = Environment.GetEnvironmentVariable("DISK_DEVICES");
System.IO.Directory.CreateDirectory(folder);
Action<VirtualDisk, int, string, string, string, string> Format = (disk, volume, label, dir, file, text) => {
    using (var n = NtfsFileSystem.Format(VolumeManager.GetPhysicalVolumes(disk)[volume], label)) {
        if (dir != "") n.CreateDirectory(dir);
        using (var w = new System.IO.StreamWriter(n.OpenFile(file, System.IO.FileMode.Create))) w.Write(text);
    }
};
using (var f = System.IO.File.Create(folder + "/PhysicalDrive0.img")) {
    var d = DiscUtils.Raw.Disk.Initialize(f, Ownership.None, 64L << 20);
    d.Signature = 0x1A2B3C4D;
    var t = BiosPartitionTable.Initialize(d);
    t.CreatePrimaryBySector(2048, 51199, BiosPartitionTypes.Ntfs, true);
    t.CreatePrimaryBySector(51200, 116735, BiosPartitionTypes.Ntfs, false);
    Format(d, 0, "SYSTEM", "docs", "docs\\readme.txt", "hello from disk 0");
    Format(d, 1, "DATA", "data", "data\\a.txt", new string('a', 20000));
}
using (var f = System.IO.File.Create(folder + "/PhysicalDrive1.img")) {
    var d = DiscUtils.Raw.Disk.Initialize(f, Ownership.None, 64L << 20);
    var t = GuidPartitionTable.Initialize(d);
    t.Create(2048, 51199, GuidPartitionTypes.WindowsBasicData, 0, "Basic data partition");
    t.Create(51200, 116735, GuidPartitionTypes.WindowsBasicData, 0, "Basic data partition");
    Format(d, 0, "GSYS", "", "boot.txt", "gpt disk 1");
    Format(d, 1, "GDATA", "", "b.txt", "second partition");
}
using (var f = System.IO.File.Create(folder + "/PhysicalDrive2.img")) f.SetLength(64L << 20);
print("disks made in " + folder);
