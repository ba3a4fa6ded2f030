/*
 * Parses the Logical Disk Manager configuration stored in a GPT disk's metadata partition and
 * turns it into per-volume layouts and DynamicVolume objects. Starting 1024 bytes into the
 * partition, it reads the TOCBLOCK and its region table. The first region's start sector locates
 * the VMDB header, and the VMDB's first-VBLK offset starts a walk over consecutive 128-byte VBLK
 * records that ends at the first slot lacking the VBLK magic. Each recognised record is decoded by
 * its type byte into a component, disk, disk group, partition or volume object and kept in
 * per-type lists. Volumes are then joined to components by volume id, components to partitions by
 * component id, and partitions to disks by disk id, and each assembled VblkLayout goes to
 * DynamicVolume.ParseLayout. Both constructors parse the same way, one on an open Disk and one on
 * a Disk it opens by index, but they differ in when isValid is set and whether layouts are built.
 */
using ValviTia.DynamicDisk.VBLKTYPES;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DiskCloningClasses;
using IxlebexVDL.Streams;

namespace ValviTia.DynamicDisk
{
    /// <summary>
    /// TOCBLOCK begins at LDM METADATA ParitionSTARTINGOFFSET + 1024bytes
    /// VMDB from TOCBLOCK
    /// VBLK from 128bytes + vmdb_offset
    /// </summary>
    class GptDynamicDisk
    {
        /// <summary>
        /// Holds the parsed TOCBLOCK header and its region table. It is assigned only after the
        /// eight-byte TOCBLOCK magic matches, so it stays null when that check fails.
        /// </summary>
        TocBlock tocBlock;
        /// <summary>
        /// Holds the VMDB header fields. It is assigned only when the sector at the first TOC
        /// region's start begins with VMDB; otherwise it stays null.
        /// </summary>
        Vmdb vmdb;

        /// <summary>
        /// One VblkLayout per volume record, in the order the volume VBLKs were read. Each groups
        /// the volume with the components, partitions and disk records that reference it. It stays
        /// null whenever the layout-building step is not reached.
        /// </summary>
        public List<VblkLayout> vblkLayouts;
        /// <summary>
        /// DynamicVolume objects returned by DynamicVolume.ParseLayout. Each sits at the same index
        /// as its entry in vblkLayouts, because both are appended in the same loop iteration.
        /// </summary>
        public List<DynamicVolume> dynamicVolumes;
        /// <summary>
        /// Becomes true once the VMDB header is found and VBLK scanning begins. The stream
        /// constructor never sets it false, so there it keeps its default false unless a VMDB was
        /// found. The index constructor also sets it false explicitly when the TOCBLOCK or VMDB
        /// magic is missing, and skips layout building in that case.
        /// </summary>
        public bool isValid;

        /// <summary>
        /// Parses the LDM database from a disk the caller has already opened; the Disk is not
        /// disposed here, so the caller keeps ownership. ldmMetadataPartitionOffset is the byte
        /// offset of the metadata partition, and every later position is computed from it. The
        /// shared disk.Content stream is repositioned, so after return its position is wherever the
        /// last VBLK read left it.
        /// </summary>
        public GptDynamicDisk(Disk disk, long ldmMetadataPartitionOffset)
        {
            // Every decoded VBLK, with its header and extended header kept alongside the typed
            // record. Only the volume entries are read back later, and they drive layout building.
            List<VblkRecord> records = new List<VblkRecord>();

            // Per-type collections filled as records are decoded. The component, partition and
            // disk lists serve as lookup tables when records are joined by object id after the
            // scan.
            List<Disk1Vblk> Disk1vblks = new List<Disk1Vblk>();
            List<DiskGroup1Vblk> DiskGroup1vblks = new List<DiskGroup1Vblk>();
            List<VolumeVblk> volumevblks = new List<VolumeVblk>();
            List<PartitionVblk> partitionvblks = new List<PartitionVblk>();
            List<ComponentVblk> componentvblks = new List<ComponentVblk>();

            // Second-generation disk and disk group records, whose GUIDs are stored as 16 binary
            // bytes rather than as a length-prefixed string.
            List<Disk2Vblk> Disk2vblks = new List<Disk2Vblk>();
            List<DiskGroup2Vblk> DiskGroup2vblks = new List<DiskGroup2Vblk>();

            // Sector numbers taken from the metadata are converted to bytes with this constant
            // regardless of the disk's actual sector size.
            int physicalDiskSector = 512; //as spec is for 512phys; and actually this is a default sector size
            disk.Content.Position = ldmMetadataPartitionOffset;

            //Start of Config area:
            var ldmPart_TocBlock_Start = ldmMetadataPartitionOffset + 2 * physicalDiskSector;

            // The TOCBLOCK sits two sectors past the partition start. For a partition at byte
            // 1,048,576, the read begins at byte 1,049,600.
            disk.Content.Position = ldmPart_TocBlock_Start;

            // One 512-byte sector holds the whole TOCBLOCK: the 36-byte header plus 14 region
            // slots of 34 bytes ends exactly at byte 512. The same buffer is reused later for the
            // VMDB sector.
            byte[] buffTocBlck = new byte[512];
            var readed = disk.Content.Read(buffTocBlck, 0, buffTocBlck.Length);
            // The first eight bytes are decoded as UTF-8 and compared exactly. Any other content,
            // including zeros, leaves this constructor with no TOC, no VMDB and null layout lists,
            // because all later work sits inside this branch.
            var m2 = buffTocBlck.Take(8).ToArray();
            var m2str = Encoding.UTF8.GetString(m2);
            if (m2str == "TOCBLOCK")
            {
                // Header fields are big-endian: a 4-byte checksum at 8, an 8-byte update sequence
                // number at 12, and 16 bytes kept raw at 20. The region table therefore starts at
                // byte 36.
                TocBlock toc_blck = new TocBlock()
                {
                    MagicNumber = m2str,
                    Checksum = EndianUtilities.ToInt32BigEndian(buffTocBlck, 8),
                    UpdateSequenceNumber = EndianUtilities.ToInt64BigEndian(buffTocBlck, 12),
                    Zeros = EndianUtilities.ToByteArray(buffTocBlck, 20, 16),
                    TocRegions = new List<TocRegion>()
                };

                int regionoffset = 36;
                int toc_block_index = 0;
                // Walks at most 14 region slots (indexes 0 to 13) and stops earlier at the first
                // blank name. Slot i begins at 36 + i * 34, so slot 2 begins at 104 and slot 13 at
                // 478, whose last byte is 511.
                while (toc_block_index <= 13)
                {
                    // Within a slot: an 8-byte name, 2-byte flags at +8, the start LBA at +10 and
                    // the size LBA at +18 as 8-byte big-endian values, then 2-byte fields at +26
                    // and +28 and a 4-byte field at +30. For slot 0 that is name 36..43, flags 44,
                    // start 46, size 54, then 62, 64 and 66.
                    TocRegion tocregion = new TocRegion()
                    {
                        RegionName = EndianUtilities.BytesToString(buffTocBlck, (36 + toc_block_index * 34), 8),
                        RegionFlags = EndianUtilities.ToUInt16BigEndian(buffTocBlck, (44 + toc_block_index * 34)),
                        RegionStartLBA = EndianUtilities.ToUInt64BigEndian(buffTocBlck, (46 + toc_block_index * 34)),
                        RegionSizeLBA = EndianUtilities.ToUInt64BigEndian(buffTocBlck, (54 + toc_block_index * 34)),
                        Unknwon = EndianUtilities.ToUInt16BigEndian(buffTocBlck, (62 + toc_block_index * 34)),
                        CopyNumber = EndianUtilities.ToUInt16BigEndian(buffTocBlck, (64 + toc_block_index * 34)),
                        Zeros = EndianUtilities.ToUInt32BigEndian(buffTocBlck, (66 + toc_block_index * 34))
                    };
                    // An empty slot ends the table. NUL bytes are turned into spaces first, so an
                    // all-NUL name counts as whitespace. Slots after the first blank one are never
                    // examined, even if they hold data.
                    if (String.IsNullOrWhiteSpace(tocregion.RegionName.Replace('\0', ' '))) break;
                    else
                    {
                        // Only named slots are kept, so TocRegions.Count equals the number of
                        // leading non-blank slots.
                        toc_blck.TocRegions.Add(tocregion);
                        toc_block_index++;
                        regionoffset = 36 + toc_block_index * 34;
                    }
                }

                // Stored before the VMDB lookup, so tocBlock is available even when the VMDB magic
                // check later fails.
                this.tocBlock = toc_blck;

                // The VMDB location comes from the first region only, counted in 512-byte sectors
                // from the partition start; RegionStartLBA 4 gives offset + 2048. TocRegions needs
                // at least one entry, because indexing an empty list throws
                // ArgumentOutOfRangeException and construction fails.
                var ldmPart_VMDB_Start = ldmMetadataPartitionOffset +
                    (long)toc_blck.TocRegions[0].RegionStartLBA * physicalDiskSector;

                disk.Content.Position = ldmPart_VMDB_Start;

                // Reads one 512-byte sector at the VMDB position into the TOCBLOCK buffer.
                // Overwriting it is harmless, because the region list has already been copied into
                // toc_blck.
                readed = disk.Content.Read(buffTocBlck, 0, buffTocBlck.Length);
                m2 = buffTocBlck.Take(4).ToArray();
                m2str = Encoding.UTF8.GetString(m2);
                // The four bytes decoded as UTF-8 must contain VMDB, which for a four-character
                // string means they must equal it. If they do not, no VBLKs are read, isValid
                // stays false and the record lists stay empty.
                if (m2str.Contains("VMDB"))
                {
                    // All VMDB fields are big-endian at fixed offsets. The last VBLK sequence
                    // number is at 4, the VBLK size at 8 and the first-VBLK offset at 12, followed
                    // by version fields, a 31-byte disk group name at 22 and a 64-byte GUID string
                    // at 53 ending at 116. The committed and pending counters run from 117 up to
                    // the 8-byte time at 189, all inside the 512-byte buffer.
                    Vmdb vmdb = new Vmdb()
                    {
                        MagicNumber = m2str,
                        sequenceNumberOfLastVblk = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 4),
                        sizeOfVblk = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 8),
                        firstVblkOffset = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 12),
                        updateStatus = EndianUtilities.ToUInt16BigEndian(buffTocBlck, 16),
                        major = EndianUtilities.ToUInt16BigEndian(buffTocBlck, 18),
                        minor = EndianUtilities.ToUInt16BigEndian(buffTocBlck, 20),
                        diskGroupName = EndianUtilities.BytesToString(buffTocBlck, 22, 31),
                        diskGroupGuid = EndianUtilities.BytesToString(buffTocBlck, 53, 64),

                        committedSequence = EndianUtilities.ToUInt64BigEndian(buffTocBlck, 117),
                        pendingSequence = EndianUtilities.ToUInt64BigEndian(buffTocBlck, 125),
                        numberofCommittedVolumeBlocks = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 133),
                        numberOfCommittedComponentBlocks = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 137),
                        numberOfCommittedPartitionBlocks = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 141),
                        numberOfCommittedDiskBlocks = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 145),
                        numberOfCommittedDiskAccessRecords = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 149),
                        unused1 = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 153),
                        unused2 = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 157),

                        numberOfPendingVolumeBlocks = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 161),
                        numberOfPendingComponentBlocks = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 165),
                        numberOfPendingPartitionBlocks = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 169),
                        numberOfPendingDiskBlocks = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 173),
                        numberOfPendingDiskAccessRecords = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 177),
                        unused3 = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 181),
                        unused4 = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 185),
                        lastAccessTime = EndianUtilities.ToUInt64BigEndian(buffTocBlck, 189)
                    };
                    // Copies the local of the same name into the field; the VBLK loop below keeps
                    // using the local.
                    this.vmdb = vmdb;

                    // firstVblkOffset is a byte offset from the VMDB start, not a sector count.
                    // With the VMDB at offset + 2048 and firstVblkOffset 512, the first record is
                    // at offset + 2560.
                    var firstVblk = ldmPart_VMDB_Start + vmdb.firstVblkOffset; // VBLK + 128bytes

                    // Records are addressed by vblkNr at a fixed 128-byte stride, so record n
                    // starts at firstVblk + n * 128; record 3, for example, starts at firstVblk +
                    // 384.
                    int vblkNr = 0;
                    disk.Content.Position = firstVblk + vblkNr * 128;
                    var buffer = new byte[128];
                    // This priming read only decides whether the loop is entered; the loop then
                    // reads record 0 again itself.
                    readed = disk.Content.Read(buffer, 0, buffer.Length);
                    m2 = buffer.Take(4).ToArray(); //getting the magic number "VBLK"
                    m2str = Encoding.UTF8.GetString(m2);
                    // isValid becomes true as soon as the VMDB is found, even if no VBLK follows.
                    isValid = true;
                    // Loops until a slot does not start with VBLK. The test in practice happens at
                    // the break inside, because m2str is refreshed at the top of each pass.
                    while (m2str == "VBLK")
                    {
                        // Each pass sets the position explicitly rather than relying on where the
                        // previous read left the stream.
                        disk.Content.Position = firstVblk + vblkNr * 128;
                        buffer = new byte[128];
                        readed = disk.Content.Read(buffer, 0, buffer.Length);
                        m2 = buffer.Take(4).ToArray(); //getting the magic number "VBLK"
                        m2str = Encoding.UTF8.GetString(m2);
                        // The scan ends at the first slot without the magic, and records after
                        // such a slot are never read. This magic test is the loop's only bound.
                        if (m2str != "VBLK") break;

                        // The common header holds the sequence number at 4, the group number at 8,
                        // and 2-byte fragment number and fragment count at 12 and 14, all
                        // big-endian. Fragments are not reassembled; each 128-byte slot is decoded
                        // on its own.
                        VblkHeader vblkheader = new VblkHeader()
                        {
                            VlbkMagicNumber = m2str,
                            SequenceNumber = EndianUtilities.ToUInt32BigEndian(buffer, 4),
                            GroupNumber = EndianUtilities.ToUInt32BigEndian(buffer, 8),
                            FragmentNumber = EndianUtilities.ToUInt16BigEndian(buffer, 12),
                            NumberOfFragments = EndianUtilities.ToUInt16BigEndian(buffer, 14)
                        };
                        // The extended header holds the update status at 16, one flags byte at 18,
                        // one type byte at 19 and a 4-byte length at 20. Type-specific data always
                        // begins at byte 24.
                        ExtendedVblk extendedVblk = new ExtendedVblk()
                        {
                            header = vblkheader,
                            updateStatus = EndianUtilities.ToUInt16BigEndian(buffer, 16),
                            flags = EndianUtilities.ToByteArray(buffer, 18, 1),
                            type = EndianUtilities.ToByteArray(buffer, 19, 1),
                            length = EndianUtilities.ToUInt32BigEndian(buffer, 20),
                        };

                        // The type byte goes through char before the enum cast. For a byte this
                        // keeps the same numeric value, so the switch matches on the raw byte.
                        char vblkTypeChar = (char)extendedVblk.type[0];
                        var vbType = (VblkTypeEnum)vblkTypeChar;

                        // Type values without a case fall to default and produce no record, but
                        // vblkNr still advances.
                        switch (vbType)
                        {
                            // Each case reads a chain of fields whose positions depend on earlier
                            // length bytes, so one running index tracks where the next field
                            // begins. Reordering any read shifts every field after it.
                            case VblkTypeEnum.Component:
                                ComponentVblk componentVblk_record = new ComponentVblk();
                                // The object id is a length byte at 24 followed by that many
                                // bytes. A length of 3 puts the id in bytes 25..27 and the next
                                // field at 28.
                                var grsizebyte = EndianUtilities.ToByteArray(buffer, 24, 1);
                                var nameoffset = EndianUtilities.ToByteArray(buffer, 25, grsizebyte[0]);
                                // The raw id bytes and their count go to
                                // PropertyReader.ReadVariableProperty. The returned value is what
                                // later joins records together.
                                componentVblk_record.objectId = PropertyReader.ReadVariableProperty(nameoffset, nameoffset.Length);
                                int indexOfArray = 25 + nameoffset.Length;
                                // Strings are length-prefixed too: one count byte, then the
                                // characters. The index then moves past the decoded string by its
                                // Length.
                                var namesize = EndianUtilities.ToByteArray(buffer, indexOfArray, 1);
                                indexOfArray++;
                                var vblkrecordname = EndianUtilities.BytesToString(buffer, indexOfArray, namesize[0]);
                                componentVblk_record.name = vblkrecordname;
                                indexOfArray += vblkrecordname.Length;

                                // The state string uses the same count-then-bytes form as the
                                // name.
                                var statesize = EndianUtilities.ToByteArray(buffer, indexOfArray, 1);
                                indexOfArray++;
                                var vblkstate = EndianUtilities.BytesToString(buffer, indexOfArray, statesize[0]);
                                componentVblk_record.state = vblkstate;
                                indexOfArray += vblkstate.Length;

                                // One layout byte, kept as a one-element array.
                                componentVblk_record.layout = EndianUtilities.ToByteArray(buffer, indexOfArray, 1);
                                indexOfArray++;

                                // 4-byte big-endian flags follow directly after the layout byte.
                                componentVblk_record.flags = EndianUtilities.ToUInt32BigEndian(buffer, indexOfArray);
                                indexOfArray += 4;

                                // The partition count is another length-prefixed number. Its
                                // length byte sets both how many bytes are taken and how far the
                                // index moves.
                                grsizebyte = EndianUtilities.ToByteArray(buffer, indexOfArray, 1);
                                indexOfArray++;
                                var grsizebytevalue = EndianUtilities.ToByteArray(buffer, indexOfArray, grsizebyte[0]);
                                componentVblk_record.numberOfPartitions = PropertyReader.ReadVariableProperty(grsizebytevalue, grsizebyte[0]);
                                indexOfArray += grsizebyte[0];

                                // The 8-byte commit transaction id is read big-endian right after
                                // the partition count.
                                componentVblk_record.commitTransactionId = EndianUtilities.ToUInt64BigEndian(buffer, indexOfArray);
                                indexOfArray += 8 + 8; //skipping pending Tr Id

                                // volumeId is the parent reference: a volume collects exactly the
                                // components whose volumeId equals its objectId.
                                grsizebyte = EndianUtilities.ToByteArray(buffer, indexOfArray, 1);
                                indexOfArray++;
                                grsizebytevalue = EndianUtilities.ToByteArray(buffer, indexOfArray, grsizebyte[0]);
                                componentVblk_record.volumeId = PropertyReader.ReadVariableProperty(grsizebytevalue, grsizebyte[0]);
                                indexOfArray += grsizebyte[0];

                                // This is the last field read, so the index is not advanced
                                // afterwards.
                                grsizebyte = EndianUtilities.ToByteArray(buffer, indexOfArray, 1);
                                indexOfArray++;
                                grsizebytevalue = EndianUtilities.ToByteArray(buffer, indexOfArray, grsizebyte[0]);
                                componentVblk_record.logsd = PropertyReader.ReadVariableProperty(grsizebytevalue, grsizebyte[0]);

                                // The record goes into the lookup list used by the join and,
                                // separately, into the generic record list.
                                componentvblks.Add(componentVblk_record);

                                // The header and extension travel with the typed record, although
                                // the later join looks only at the Record part.
                                records.Add(new VblkRecord()
                                {
                                    Header = vblkheader,
                                    Extension = extendedVblk,
                                    Record = componentVblk_record
                                });
                                break;

                            // First-generation disk record: id, name, a disk GUID stored as a
                            // length-prefixed string, the last device name, 4-byte flags and an
                            // 8-byte commit id.
                            case VblkTypeEnum.Disk1:
                                Disk1Vblk disk1Vblk = new Disk1Vblk();
                                var dgsizebyte = EndianUtilities.ToByteArray(buffer, 24, 1);
                                var offset = EndianUtilities.ToByteArray(buffer, 25, dgsizebyte[0]);
                                // Partitions point at disks through this id; it is matched against
                                // PartitionVblk.diskId when layouts are built.
                                disk1Vblk.objectId = PropertyReader.ReadVariableProperty(offset, offset.Length);
                                int index = 25 + offset.Length;
                                var nsize = EndianUtilities.ToByteArray(buffer, index, 1);
                                index++;
                                var vblkname1 = EndianUtilities.BytesToString(buffer, index, nsize[0]);
                                disk1Vblk.name = vblkname1;
                                index += vblkname1.Length;
                                nsize = EndianUtilities.ToByteArray(buffer, index, 1);
                                index++;
                                // Here the GUID is text, decoded from its own count byte, not 16
                                // binary bytes as in the second-generation record.
                                var vblkguix = EndianUtilities.BytesToString(buffer, index, nsize[0]);
                                disk1Vblk.guid = vblkguix;
                                index += vblkguix.Length;
                                nsize = EndianUtilities.ToByteArray(buffer, index, 1);
                                index++;
                                var devicename = EndianUtilities.BytesToString(buffer, index, nsize[0]);
                                disk1Vblk.lastDeviceName = devicename;
                                index += devicename.Length;
                                // Flags and commit id are fixed-width big-endian values following
                                // the device name.
                                disk1Vblk.flags = EndianUtilities.ToUInt32BigEndian(buffer, index);
                                index += 4;
                                disk1Vblk.commitTransactionId = EndianUtilities.ToUInt64BigEndian(buffer, index);
                                Disk1vblks.Add(disk1Vblk);

                                records.Add(new VblkRecord()
                                {
                                    Header = vblkheader,
                                    Extension = extendedVblk,
                                    Record = disk1Vblk
                                });
                                break;

                            // Second-generation disk record: after the name come two binary GUIDs
                            // of 16 bytes each, then the device name, flags and commit id.
                            case VblkTypeEnum.Disk2:
                                Disk2Vblk disk2Vblk = new Disk2Vblk();
                                var dg2sizebyte = EndianUtilities.ToByteArray(buffer, 24, 1);
                                var offsetdd = EndianUtilities.ToByteArray(buffer, 25, dg2sizebyte[0]);
                                disk2Vblk.objectId = PropertyReader.ReadVariableProperty(offsetdd, offsetdd.Length);
                                int indexdd = 25 + offsetdd.Length;
                                var nsizedd = EndianUtilities.ToByteArray(buffer, indexdd, 1);
                                indexdd++;
                                var vblkname1dd = EndianUtilities.BytesToString(buffer, indexdd, nsizedd[0]);
                                disk2Vblk.name = vblkname1dd;
                                indexdd += vblkname1dd.Length;
                                // Read through ToGuidBigEndian from the 16 bytes directly after
                                // the name; no length byte precedes binary GUIDs.
                                disk2Vblk.guid = EndianUtilities.ToGuidBigEndian(buffer, indexdd);
                                indexdd += 16;
                                disk2Vblk.diskSetGuid = EndianUtilities.ToGuidBigEndian(buffer, indexdd);
                                indexdd += 16;
                                nsizedd = EndianUtilities.ToByteArray(buffer, indexdd, 1);
                                indexdd++;
                                // Unlike the earlier string fields, the index advances by the
                                // count byte itself. This step therefore does not depend on how
                                // many characters the decode produced.
                                var dgvalue = EndianUtilities.BytesToString(buffer, indexdd, nsizedd[0]);
                                disk2Vblk.lastDeviceName = dgvalue;
                                indexdd += nsizedd[0];
                                disk2Vblk.flags = EndianUtilities.ToUInt32BigEndian(buffer, indexdd);
                                indexdd += 4;
                                disk2Vblk.commitTransactionId = EndianUtilities.ToUInt64BigEndian(buffer, indexdd);
                                // Goes into the separate second-generation list; the join searches
                                // both disk lists for each partition.
                                Disk2vblks.Add(disk2Vblk);

                                records.Add(new VblkRecord()
                                {
                                    Header = vblkheader,
                                    Extension = extendedVblk,
                                    Record = disk2Vblk
                                });
                                break;


                            // First-generation disk group: id, name and a text GUID, then 4 bytes
                            // stepped over before the 8-byte commit id.
                            case VblkTypeEnum.DiskGroup1:
                                DiskGroup1Vblk diskGroup1Vblk = new DiskGroup1Vblk();
                                var dgsizebyteDg = EndianUtilities.ToByteArray(buffer, 24, 1);
                                var offsetDg = EndianUtilities.ToByteArray(buffer, 25, dgsizebyteDg[0]);
                                diskGroup1Vblk.objectId = PropertyReader.ReadVariableProperty(offsetDg, offsetDg.Length);
                                int indexDg = 25 + offsetDg.Length;
                                var nsizeDg = EndianUtilities.ToByteArray(buffer, indexDg, 1);
                                indexDg++;
                                var vblkNameDg = EndianUtilities.BytesToString(buffer, indexDg, nsizeDg[0]);
                                diskGroup1Vblk.name = vblkNameDg;
                                indexDg += vblkNameDg.Length;
                                nsizeDg = EndianUtilities.ToByteArray(buffer, indexDg, 1);
                                indexDg++;
                                // Text GUID with its own count byte, as in the first-generation
                                // disk record.
                                var vblkGuidDg = EndianUtilities.BytesToString(buffer, indexDg, nsizeDg[0]);
                                diskGroup1Vblk.guid = vblkGuidDg;
                                indexDg += vblkGuidDg.Length + 4;//skipping flags
                                diskGroup1Vblk.commitTransactionId = EndianUtilities.ToUInt64BigEndian(buffer, indexDg);
                                DiskGroup1vblks.Add(diskGroup1Vblk);

                                records.Add(new VblkRecord()
                                {
                                    Header = vblkheader,
                                    Extension = extendedVblk,
                                    Record = diskGroup1Vblk
                                });
                                break;

                            // Second-generation disk group: id and name, then binary GUID values
                            // read with ToGuidBigEndian, then the commit id.
                            case VblkTypeEnum.DiskGroup2:
                                DiskGroup2Vblk diskGroup2Vblk = new DiskGroup2Vblk();
                                var dgsizebyteDg2 = EndianUtilities.ToByteArray(buffer, 24, 1);
                                var offsetDg2 = EndianUtilities.ToByteArray(buffer, 25, dgsizebyteDg2[0]);
                                diskGroup2Vblk.objectId = PropertyReader.ReadVariableProperty(offsetDg2, offsetDg2.Length);
                                int indexDg2 = 25 + offsetDg2.Length;
                                var nsizeDg2 = EndianUtilities.ToByteArray(buffer, indexDg2, 1);
                                indexDg2++;
                                var vblkNameDg2 = EndianUtilities.BytesToString(buffer, indexDg2, nsizeDg2[0]);
                                diskGroup2Vblk.name = vblkNameDg2;
                                indexDg2 += vblkNameDg2.Length;
                                diskGroup2Vblk.guid = EndianUtilities.ToGuidBigEndian(buffer, indexDg2);
                                indexDg2 += 16;
                                diskGroup2Vblk.lastDiskSetGuid = EndianUtilities.ToGuidBigEndian(buffer, indexDg2);
                                indexDg2 += 4;//skipping flags
                                diskGroup2Vblk.commitTransactionId = EndianUtilities.ToUInt64BigEndian(buffer, indexDg2);

                                DiskGroup2vblks.Add(diskGroup2Vblk);

                                records.Add(new VblkRecord()
                                {
                                    Header = vblkheader,
                                    Extension = extendedVblk,
                                    Record = diskGroup2Vblk
                                });
                                break;

                            // Partition record: id and name, then fixed big-endian fields (flags,
                            // commit id, disk offset LBA, offset within column LBA), then three
                            // length-prefixed numbers: size, parent component id and disk id.
                            case VblkTypeEnum.Partition:
                                PartitionVblk partitionVblk = new PartitionVblk();
                                var dgsizebyteprt = EndianUtilities.ToByteArray(buffer, 24, 1);
                                var offsetprt = EndianUtilities.ToByteArray(buffer, 25, dgsizebyteprt[0]);
                                partitionVblk.objectId = PropertyReader.ReadVariableProperty(offsetprt, offsetprt.Length);
                                int indexprt = 25 + offsetprt.Length;
                                var nsizeprt = EndianUtilities.ToByteArray(buffer, indexprt, 1);
                                indexprt++;
                                var vblkNameprt = EndianUtilities.BytesToString(buffer, indexprt, nsizeprt[0]);
                                partitionVblk.name = vblkNameprt;
                                indexprt += vblkNameprt.Length;
                                // After the name come 4-byte flags, then three 8-byte values. With
                                // a name ending at byte 40, these sit at 40, 44, 52 and 60, and
                                // the size's length byte is at 68.
                                partitionVblk.flags = EndianUtilities.ToUInt32BigEndian(buffer, indexprt);
                                indexprt += 4;
                                partitionVblk.commitTransactionId = EndianUtilities.ToUInt64BigEndian(buffer, indexprt);
                                indexprt += 8;
                                // Both offsets are kept as stored LBA values; nothing here
                                // converts them to bytes.
                                partitionVblk.diskOffsetLba = EndianUtilities.ToUInt64BigEndian(buffer, indexprt);
                                indexprt += 8;
                                partitionVblk.partitionOffsetInColumnLba = EndianUtilities.ToUInt64BigEndian(buffer, indexprt);
                                indexprt += 8;

                                // Size in sectors, as a length-prefixed number.
                                nsizeprt = EndianUtilities.ToByteArray(buffer, indexprt, 1);
                                indexprt++;
                                var bytesProperty = EndianUtilities.ToByteArray(buffer, indexprt, nsizeprt[0]);
                                partitionVblk.sizeLba = PropertyReader.ReadVariableProperty(bytesProperty, nsizeprt[0]);
                                indexprt += nsizeprt[0];

                                // componentId links the partition upward: a component collects the
                                // partitions whose componentId equals its objectId.
                                nsizeprt = EndianUtilities.ToByteArray(buffer, indexprt, 1);
                                indexprt++;
                                bytesProperty = EndianUtilities.ToByteArray(buffer, indexprt, nsizeprt[0]);
                                partitionVblk.componentId = PropertyReader.ReadVariableProperty(bytesProperty, nsizeprt[0]);
                                indexprt += nsizeprt[0];

                                // diskId links the partition to a disk record of either generation
                                // through that record's objectId. It is the last field, so the
                                // index is not advanced.
                                nsizeprt = EndianUtilities.ToByteArray(buffer, indexprt, 1);
                                indexprt++;
                                bytesProperty = EndianUtilities.ToByteArray(buffer, indexprt, nsizeprt[0]);
                                partitionVblk.diskId = PropertyReader.ReadVariableProperty(bytesProperty, nsizeprt[0]);

                                partitionvblks.Add(partitionVblk);

                                records.Add(new VblkRecord()
                                {
                                    Header = vblkheader,
                                    Extension = extendedVblk,
                                    Record = partitionVblk
                                });
                                break;

                            // Volume record, the longest chain in this switch. Fixed fields lead
                            // up to the GUID. After it, optional fields appear only when bits in
                            // the extended header's flags byte (byte 18 of the VBLK) are set, and
                            // they must be read in this order because each shifts the next.
                            case VblkTypeEnum.Volume:
                                VolumeVblk volume_record = new VolumeVblk();
                                var szebyte = EndianUtilities.ToByteArray(buffer, 24, 1);
                                var offsetvol = EndianUtilities.ToByteArray(buffer, 25, szebyte[0]);
                                volume_record.objectId = PropertyReader.ReadVariableProperty(offsetvol, offsetvol.Length);
                                int indexvol = 25 + offsetvol.Length;
                                var n3size = EndianUtilities.ToByteArray(buffer, indexvol, 1);
                                indexvol++;
                                var vblk3name = EndianUtilities.BytesToString(buffer, indexvol, n3size[0]);
                                volume_record.name = vblk3name;
                                indexvol += vblk3name.Length;
                                // Volume type, as a count-prefixed string.
                                n3size = EndianUtilities.ToByteArray(buffer, indexvol, 1);
                                indexvol++;
                                vblk3name = EndianUtilities.BytesToString(buffer, indexvol, n3size[0]);
                                volume_record.type = vblk3name;
                                indexvol += vblk3name.Length;
                                // Stored as a string in the same count-prefixed form.
                                n3size = EndianUtilities.ToByteArray(buffer, indexvol, 1);
                                indexvol++;
                                vblk3name = EndianUtilities.BytesToString(buffer, indexvol, n3size[0]);
                                volume_record.disableDriveLetterAssignment = vblk3name;
                                indexvol += vblk3name.Length;
                                // State is a fixed 14-byte field with no length byte.
                                volume_record.state = EndianUtilities.ToByteArray(buffer, indexvol, 14);
                                vblk3name = EndianUtilities.BytesToString(buffer, indexvol, 14);
                                indexvol += 14;
                                // One read-policy byte, followed by the volume number's length
                                // byte.
                                volume_record.readPolicy = EndianUtilities.ToByteArray(buffer, indexvol, 1);
                                indexvol++;
                                // volumeNumber is length-prefixed; the index advances by the
                                // array's Length, which equals the count byte.
                                n3size = EndianUtilities.ToByteArray(buffer, indexvol, 1);
                                indexvol++;
                                var bytesVol = EndianUtilities.ToByteArray(buffer, indexvol, n3size[0]);
                                volume_record.volumeNumber = PropertyReader.ReadVariableProperty(bytesVol, n3size[0]);
                                indexvol += bytesVol.Length;
                                // The volume's own 4-byte flags are read little-endian, unlike
                                // most fields here. They are separate from the extended-header
                                // flags byte that gates the optional fields below.
                                volume_record.flags = EndianUtilities.ToUInt32LittleEndian(buffer, indexvol);
                                indexvol += 4;
                                // Component count, length-prefixed.
                                n3size = EndianUtilities.ToByteArray(buffer, indexvol, 1);
                                indexvol++;
                                bytesVol = EndianUtilities.ToByteArray(buffer, indexvol, n3size[0]);
                                volume_record.numberOfComponents = PropertyReader.ReadVariableProperty(bytesVol, n3size[0]);
                                indexvol += bytesVol.Length;
                                // The commit id and the following 8-byte value are both read
                                // little-endian.
                                volume_record.commitTransactionId = EndianUtilities.ToUInt64LittleEndian(buffer, indexvol);
                                indexvol += 8;
                                volume_record.unknownTransactionId = EndianUtilities.ToUInt64LittleEndian(buffer, indexvol);
                                indexvol += 8;
                                // Size as a length-prefixed number; 4 more bytes after it are
                                // stepped over before the partition-type byte.
                                n3size = EndianUtilities.ToByteArray(buffer, indexvol, 1);
                                indexvol++;
                                bytesVol = EndianUtilities.ToByteArray(buffer, indexvol, n3size[0]);
                                volume_record.size = PropertyReader.ReadVariableProperty(bytesVol, n3size[0]);
                                indexvol += bytesVol.Length + 4;
                                volume_record.partitionType = EndianUtilities.ToByteArray(buffer, indexvol, 1);
                                indexvol++;
                                // A 16-byte GUID read with ToGuidBigEndian; the optional fields
                                // start right after it.
                                volume_record.guid = EndianUtilities.ToGuidBigEndian(buffer, indexvol);
                                indexvol += 16;

                                // Bit 0x08 of the flags byte adds a length-prefixed id1. Because
                                // of the else, bit 0x20 is honoured only when 0x08 is clear: with
                                // flags 0x28, only id1 is read.
                                if ((extendedVblk.flags[0] & 0x08) != 0)
                                {
                                    n3size = EndianUtilities.ToByteArray(buffer, indexvol, 1);
                                    indexvol++;
                                    bytesVol = EndianUtilities.ToByteArray(buffer, indexvol, n3size[0]);
                                    volume_record.id1 = PropertyReader.ReadVariableProperty(bytesVol, n3size[0]);
                                    indexvol += bytesVol.Length;
                                }
                                else if ((extendedVblk.flags[0] & 0x20) != 0) //boot image
                                {
                                    n3size = EndianUtilities.ToByteArray(buffer, indexvol, 1);
                                    indexvol++;
                                    bytesVol = EndianUtilities.ToByteArray(buffer, indexvol, n3size[0]);
                                    volume_record.id2 = PropertyReader.ReadVariableProperty(bytesVol, n3size[0]);
                                    indexvol += bytesVol.Length;
                                }

                                // Bit 0x80 adds a length-prefixed column size in sectors, read
                                // after whichever id field came first. With flags 0x88, id1 is
                                // read first, then the column size.
                                if ((extendedVblk.flags[0] & 0x80) != 0)
                                {
                                    n3size = EndianUtilities.ToByteArray(buffer, indexvol, 1);
                                    indexvol++;
                                    bytesVol = EndianUtilities.ToByteArray(buffer, indexvol, n3size[0]);
                                    volume_record.columnSizeLba = PropertyReader.ReadVariableProperty(bytesVol, n3size[0]);
                                    indexvol += bytesVol.Length;
                                }
                                // Bit 0x02 adds a count-prefixed mount hint string. It is the
                                // final field, so the index is left where it is.
                                if ((extendedVblk.flags[0] & 0x02) != 0)
                                {
                                    n3size = EndianUtilities.ToByteArray(buffer, indexvol, 1);
                                    indexvol++;
                                    vblk3name = EndianUtilities.BytesToString(buffer, indexvol, n3size[0]);
                                    volume_record.mountHint = vblk3name;
                                }

                                // The volume also goes into the generic record list below, and
                                // that list drives layout building.
                                volumevblks.Add(volume_record);

                                records.Add(new VblkRecord()
                                {
                                    Header = vblkheader,
                                    Extension = extendedVblk,
                                    Record = volume_record
                                });
                                break;

                            default:
                                break;
                        }
                        // Advances for every record that carries the magic, whatever its type, so
                        // the next pass reads the next 128-byte slot.
                        vblkNr++;
                    }
                }

                // These lists are created whenever the TOCBLOCK magic matched, even if no VMDB was
                // found. In that case records is empty and both lists stay empty rather than null.
                this.vblkLayouts = new List<VblkLayout>();
                this.dynamicVolumes = new List<DynamicVolume>();

                // Only records whose runtime type is exactly VolumeVblk drive a layout, in the
                // order they were read. A volume with no matching components still yields a layout
                // holding just the volume.
                foreach (var r in records.Where(r => r.Record.GetType() == typeof(VolumeVblk)).ToList())
                {
                    VblkLayout layout = new VblkLayout();
                    VolumeVblk currVolumeVblk = (VolumeVblk)r.Record;

                    // Joins on object ids: the components whose volumeId equals the volume's
                    // objectId. A component that matches no volume is never placed in any layout.
                    var componentsInVolume = componentvblks.Where(comp => comp.volumeId == currVolumeVblk.objectId).ToList();
                    foreach (var comp in componentsInVolume)
                    {
                        // For each component, the partitions that name it as their component.
                        var partitionInComponent = partitionvblks.Where(part => part.componentId == comp.objectId).ToList();
                        foreach (var part in partitionInComponent)
                        {
                            // Each partition's diskId is looked up in both disk lists. A partition
                            // can therefore contribute both a first- and a second-generation disk
                            // record if both share the id.
                            var diskinVblksV1 = Disk1vblks.Where(d => d.objectId == part.diskId).ToList();
                            var diskinVblksV2 = Disk2vblks.Where(d => d.objectId == part.diskId).ToList();

                            // Disks are appended per partition with no removal of repeats. If
                            // partitions 11 and 12 both have diskId 3, disk 3 appears twice in
                            // DiskV1List.
                            layout.DiskV1List.AddRange(diskinVblksV1);
                            layout.DiskV2List.AddRange(diskinVblksV2);
                        }
                        // Partitions are appended component by component, so PartitionList follows
                        // component order and, within each component, read order.
                        layout.PartitionList.AddRange(partitionInComponent);
                    }
                    layout.ComponentList.AddRange(componentsInVolume);
                    // The volume is set last, after all lists are filled.
                    layout.Volume = currVolumeVblk;

                    vblkLayouts.Add(layout);
                    // Each layout becomes a DynamicVolume at once; an exception from ParseLayout
                    // propagates out of the constructor.
                    dynamicVolumes.Add(DynamicVolume.ParseLayout(layout));
                }

            }

        }

        /// <summary>
        /// Parses the same way as the stream constructor, but opens the disk by index itself and
        /// disposes it on exit, including when parsing throws. isValid is set false when the
        /// TOCBLOCK or VMDB magic is missing. Layouts and volumes are built only when isValid is
        /// true, so vblkLayouts and dynamicVolumes stay null otherwise.
        /// </summary>
        public GptDynamicDisk(uint diskIndex, long ldmMetadataPartitionOffset)
        {
            // The using block limits the Disk's lifetime to this constructor; only disk.Content is
            // read, and the Disk is not handed to any other object here.
            using (Disk disk = new Disk(diskIndex))
            {
                // Per-construction record lists, with the same roles as in the stream constructor.
                List<VblkRecord> records = new List<VblkRecord>();

                List<Disk1Vblk> Disk1vblks = new List<Disk1Vblk>();
                List<DiskGroup1Vblk> DiskGroup1vblks = new List<DiskGroup1Vblk>();
                List<VolumeVblk> volumevblks = new List<VolumeVblk>();
                List<PartitionVblk> partitionvblks = new List<PartitionVblk>();
                List<ComponentVblk> componentvblks = new List<ComponentVblk>();

                List<Disk2Vblk> Disk2vblks = new List<Disk2Vblk>();
                List<DiskGroup2Vblk> DiskGroup2vblks = new List<DiskGroup2Vblk>();

                // The same fixed 512-byte unit converts every LBA value to bytes.
                int physicalDiskSector = 512;//as spec is for 512phys;
                disk.Content.Position = ldmMetadataPartitionOffset;

                //Start of Config area:
                var ldmPart_TocBlock_Start = ldmMetadataPartitionOffset + 2 * physicalDiskSector; // 2*512 = 1024 

                // Two sectors past the partition start, as in the other constructor.
                disk.Content.Position = ldmPart_TocBlock_Start;

                byte[] buffTocBlck = new byte[512];
                var readed = disk.Content.Read(buffTocBlck, 0, buffTocBlck.Length);
                var m2 = buffTocBlck.Take(8).ToArray();
                var m2str = Encoding.UTF8.GetString(m2);
                // If this check fails, the else branch at the end marks the object invalid and
                // nothing else is read.
                if (m2str == "TOCBLOCK")
                {
                    TocBlock toc_blck = new TocBlock()
                    {
                        MagicNumber = m2str,
                        Checksum = EndianUtilities.ToInt32BigEndian(buffTocBlck, 8),
                        UpdateSequenceNumber = EndianUtilities.ToInt64BigEndian(buffTocBlck, 12),
                        Zeros = EndianUtilities.ToByteArray(buffTocBlck, 20, 16),
                        TocRegions = new List<TocRegion>()
                    };
                    // The same 14-slot walk, written as a for loop; the break on a blank name ends
                    // it early.
                    for (int toc_block_index = 0; toc_block_index <= 13; toc_block_index++)
                    {
                        TocRegion tocregion = new TocRegion()
                        {
                            RegionName = EndianUtilities.BytesToString(buffTocBlck, 36 + toc_block_index * 34, 8),
                            RegionFlags = EndianUtilities.ToUInt16BigEndian(buffTocBlck, 44 + toc_block_index * 34),
                            RegionStartLBA = EndianUtilities.ToUInt64BigEndian(buffTocBlck, 46 + toc_block_index * 34),
                            RegionSizeLBA = EndianUtilities.ToUInt64BigEndian(buffTocBlck, 54 + toc_block_index * 34),
                            Unknwon = EndianUtilities.ToUInt16BigEndian(buffTocBlck, 62 + toc_block_index * 34),
                            CopyNumber = EndianUtilities.ToUInt16BigEndian(buffTocBlck, 64 + toc_block_index * 34),
                            Zeros = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 66 + toc_block_index * 34)
                        };
                        // Names made only of NULs or spaces stop the walk, so only slots before
                        // the first blank one are kept.
                        if (String.IsNullOrWhiteSpace(tocregion.RegionName.Replace('\0', ' '))) break;
                        else toc_blck.TocRegions.Add(tocregion);
                    }

                    this.tocBlock = toc_blck;

                    // Needs at least one region, as in the other constructor; an empty list throws
                    // here.
                    var ldmPart_VMDB_Start = ldmMetadataPartitionOffset +
                        (long)toc_blck.TocRegions[0].RegionStartLBA * physicalDiskSector;

                    disk.Content.Position = ldmPart_VMDB_Start;

                    // Overwrites the TOCBLOCK buffer with the VMDB sector; the region data has
                    // already been copied out.
                    readed = disk.Content.Read(buffTocBlck, 0, buffTocBlck.Length);
                    m2 = buffTocBlck.Take(4).ToArray();
                    m2str = Encoding.UTF8.GetString(m2);
                    // On a mismatch the else branch sets isValid false, which also skips layout
                    // building below.
                    if (m2str.Contains("VMDB"))
                    {
                        // Field offsets match the VMDB parse in the stream constructor, all
                        // big-endian.
                        Vmdb vmdb = new Vmdb()
                        {
                            MagicNumber = m2str,
                            sequenceNumberOfLastVblk = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 4),
                            sizeOfVblk = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 8),
                            firstVblkOffset = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 12),
                            updateStatus = EndianUtilities.ToUInt16BigEndian(buffTocBlck, 16),
                            major = EndianUtilities.ToUInt16BigEndian(buffTocBlck, 18),
                            minor = EndianUtilities.ToUInt16BigEndian(buffTocBlck, 20),
                            diskGroupName = EndianUtilities.BytesToString(buffTocBlck, 22, 31),
                            diskGroupGuid = EndianUtilities.BytesToString(buffTocBlck, 53, 64),

                            committedSequence = EndianUtilities.ToUInt64BigEndian(buffTocBlck, 117),
                            pendingSequence = EndianUtilities.ToUInt64BigEndian(buffTocBlck, 125),
                            numberofCommittedVolumeBlocks = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 133),
                            numberOfCommittedComponentBlocks = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 137),
                            numberOfCommittedPartitionBlocks = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 141),
                            numberOfCommittedDiskBlocks = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 145),
                            numberOfCommittedDiskAccessRecords = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 149),
                            unused1 = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 153),
                            unused2 = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 157),

                            numberOfPendingVolumeBlocks = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 161),
                            numberOfPendingComponentBlocks = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 165),
                            numberOfPendingPartitionBlocks = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 169),
                            numberOfPendingDiskBlocks = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 173),
                            numberOfPendingDiskAccessRecords = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 177),
                            unused3 = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 181),
                            unused4 = EndianUtilities.ToUInt32BigEndian(buffTocBlck, 185),
                            lastAccessTime = EndianUtilities.ToUInt64BigEndian(buffTocBlck, 189)
                        };
                        this.vmdb = vmdb;

                        // Byte offset of record 0; record n is read at firstVblk + n * 128.
                        var firstVblk = ldmPart_VMDB_Start + vmdb.firstVblkOffset; // VBLK + 128bytes

                        int vblkNr = 0;
                        disk.Content.Position = firstVblk + vblkNr * 128;
                        var buffer = new byte[128];
                        readed = disk.Content.Read(buffer, 0, buffer.Length);
                        m2 = buffer.Take(4).ToArray(); //getting the magic number "VBLK"
                        m2str = Encoding.UTF8.GetString(m2);
                        // Set before any VBLK is decoded, so a VMDB followed by no VBLKs still
                        // counts as valid, with empty layout lists.
                        isValid = true;
                        // Ends at the first 128-byte slot whose first four bytes are not VBLK.
                        while (m2str == "VBLK")
                        {
                            disk.Content.Position = firstVblk + vblkNr * 128;
                            buffer = new byte[128];
                            readed = disk.Content.Read(buffer, 0, buffer.Length);
                            m2 = buffer.Take(4).ToArray(); //getting the magic number "VBLK"
                            m2str = Encoding.UTF8.GetString(m2);
                            if (m2str != "VBLK") break;
                            VblkHeader vblkheader = new VblkHeader()
                            {
                                VlbkMagicNumber = m2str,
                                SequenceNumber = EndianUtilities.ToUInt32BigEndian(buffer, 4),
                                GroupNumber = EndianUtilities.ToUInt32BigEndian(buffer, 8),
                                FragmentNumber = EndianUtilities.ToUInt16BigEndian(buffer, 12),
                                NumberOfFragments = EndianUtilities.ToUInt16BigEndian(buffer, 14)
                            };
                            ExtendedVblk extendedVblk = new ExtendedVblk()
                            {
                                header = vblkheader,
                                updateStatus = EndianUtilities.ToUInt16BigEndian(buffer, 16),
                                flags = EndianUtilities.ToByteArray(buffer, 18, 1),
                                type = EndianUtilities.ToByteArray(buffer, 19, 1),
                                length = EndianUtilities.ToUInt32BigEndian(buffer, 20),
                            };

                            // A direct byte-to-enum cast, giving the same value as the char-based
                            // cast in the stream constructor.
                            VblkTypeEnum vbType = (VblkTypeEnum)extendedVblk.type[0];

                            switch (vbType)
                            {
                                // Component record, with the same field order as in the stream
                                // constructor; one running index carries each length-dependent
                                // position forward.
                                case VblkTypeEnum.Component:
                                    ComponentVblk componentVblk_record = new ComponentVblk();
                                    var grsizebyte = EndianUtilities.ToByteArray(buffer, 24, 1);
                                    var offset = EndianUtilities.ToByteArray(buffer, 25, grsizebyte[0]);
                                    componentVblk_record.objectId = PropertyReader.ReadVariableProperty(offset, offset.Length);
                                    int index = 25 + offset.Length;
                                    var nsize = EndianUtilities.ToByteArray(buffer, index, 1);
                                    index++;
                                    var vblkrecordname = EndianUtilities.BytesToString(buffer, index, nsize[0]);
                                    componentVblk_record.name = vblkrecordname;
                                    index += vblkrecordname.Length;
                                    nsize = EndianUtilities.ToByteArray(buffer, index, 1);
                                    index++;
                                    var vblkstate = EndianUtilities.BytesToString(buffer, index, nsize[0]);
                                    componentVblk_record.state = vblkstate;
                                    index += vblkstate.Length;
                                    componentVblk_record.layout = EndianUtilities.ToByteArray(buffer, index, 1);
                                    index++;
                                    componentVblk_record.flags = EndianUtilities.ToUInt32BigEndian(buffer, index);
                                    index += 4;
                                    grsizebyte = EndianUtilities.ToByteArray(buffer, index, 1);
                                    index++;
                                    var grsizebytevalue = EndianUtilities.ToByteArray(buffer, index, grsizebyte[0]);
                                    componentVblk_record.numberOfPartitions = PropertyReader.ReadVariableProperty(grsizebytevalue, grsizebyte[0]);
                                    index += grsizebyte[0];
                                    componentVblk_record.commitTransactionId = EndianUtilities.ToUInt64BigEndian(buffer, index);
                                    // Steps over the commit id just read and the 8 bytes after it,
                                    // 16 in total.
                                    index = index + 8 + 8;
                                    grsizebyte = EndianUtilities.ToByteArray(buffer, index, 1);
                                    index++;
                                    grsizebytevalue = EndianUtilities.ToByteArray(buffer, index, grsizebyte[0]);
                                    componentVblk_record.volumeId = PropertyReader.ReadVariableProperty(grsizebytevalue, grsizebyte[0]);
                                    index += grsizebyte[0];
                                    grsizebyte = EndianUtilities.ToByteArray(buffer, index, 1);
                                    index++;
                                    grsizebytevalue = EndianUtilities.ToByteArray(buffer, index, grsizebyte[0]);
                                    componentVblk_record.logsd = PropertyReader.ReadVariableProperty(grsizebytevalue, grsizebyte[0]);
                                    componentvblks.Add(componentVblk_record);

                                    records.Add(new VblkRecord()
                                    {
                                        Header = vblkheader,
                                        Extension = extendedVblk,
                                        Record = componentVblk_record
                                    });
                                    break;

                                // First-generation disk record with a text GUID; its objectId is
                                // what partitions reference through diskId.
                                case VblkTypeEnum.Disk1:
                                    Disk1Vblk disk1Vblk = new Disk1Vblk();
                                    var dgsizebyte = EndianUtilities.ToByteArray(buffer, 24, 1);
                                    var offsetd = EndianUtilities.ToByteArray(buffer, 25, dgsizebyte[0]);
                                    disk1Vblk.objectId = PropertyReader.ReadVariableProperty(offsetd, offsetd.Length);
                                    int indexd = 25 + offsetd.Length;
                                    var nsized = EndianUtilities.ToByteArray(buffer, indexd, 1);
                                    indexd++;
                                    var vblkname1 = EndianUtilities.BytesToString(buffer, indexd, nsized[0]);
                                    disk1Vblk.name = vblkname1;
                                    indexd += vblkname1.Length;
                                    nsized = EndianUtilities.ToByteArray(buffer, indexd, 1);
                                    indexd++;
                                    var vblkguix = EndianUtilities.BytesToString(buffer, indexd, nsized[0]);
                                    disk1Vblk.guid = vblkguix;
                                    indexd += vblkguix.Length;
                                    nsized = EndianUtilities.ToByteArray(buffer, indexd, 1);
                                    indexd++;
                                    var devicename = EndianUtilities.BytesToString(buffer, indexd, nsized[0]);
                                    disk1Vblk.lastDeviceName = devicename;
                                    indexd += devicename.Length;
                                    disk1Vblk.flags = EndianUtilities.ToUInt32BigEndian(buffer, indexd);
                                    indexd += 4;
                                    disk1Vblk.commitTransactionId = EndianUtilities.ToUInt64BigEndian(buffer, indexd);
                                    Disk1vblks.Add(disk1Vblk);

                                    records.Add(new VblkRecord()
                                    {
                                        Header = vblkheader,
                                        Extension = extendedVblk,
                                        Record = disk1Vblk
                                    });
                                    break;

                                // Second-generation disk record with two 16-byte binary GUIDs
                                // after the name.
                                case VblkTypeEnum.Disk2:
                                    Disk2Vblk disk2Vblk = new Disk2Vblk();
                                    var dg2sizebyte = EndianUtilities.ToByteArray(buffer, 24, 1);
                                    var offsetdd = EndianUtilities.ToByteArray(buffer, 25, dg2sizebyte[0]);
                                    disk2Vblk.objectId = PropertyReader.ReadVariableProperty(offsetdd, offsetdd.Length);
                                    int indexdd = 25 + offsetdd.Length;
                                    var nsizedd = EndianUtilities.ToByteArray(buffer, indexdd, 1);
                                    indexdd++;
                                    var vblkname1dd = EndianUtilities.BytesToString(buffer, indexdd, nsizedd[0]);
                                    disk2Vblk.name = vblkname1dd;
                                    indexdd += vblkname1dd.Length;
                                    disk2Vblk.guid = EndianUtilities.ToGuidBigEndian(buffer, indexdd);
                                    indexdd += 16;
                                    disk2Vblk.diskSetGuid = EndianUtilities.ToGuidBigEndian(buffer, indexdd);
                                    indexdd += 16;
                                    nsizedd = EndianUtilities.ToByteArray(buffer, indexdd, 1);
                                    indexdd++;
                                    var dgvalue = EndianUtilities.BytesToString(buffer, indexdd, nsizedd[0]);
                                    disk2Vblk.lastDeviceName = dgvalue;
                                    // Advances by the count byte rather than by the decoded
                                    // string's length.
                                    indexdd += nsizedd[0];
                                    disk2Vblk.flags = EndianUtilities.ToUInt32BigEndian(buffer, indexdd);
                                    indexdd += 4;
                                    disk2Vblk.commitTransactionId = EndianUtilities.ToUInt64BigEndian(buffer, indexdd);

                                    Disk2vblks.Add(disk2Vblk);

                                    records.Add(new VblkRecord()
                                    {
                                        Header = vblkheader,
                                        Extension = extendedVblk,
                                        Record = disk2Vblk
                                    });
                                    break;


                                // First-generation disk group: text GUID, 4 bytes stepped over,
                                // then the commit id.
                                case VblkTypeEnum.DiskGroup1:
                                    DiskGroup1Vblk diskGroup1Vblk = new DiskGroup1Vblk();
                                    var dgsizebyteDg = EndianUtilities.ToByteArray(buffer, 24, 1);
                                    var offsetDg = EndianUtilities.ToByteArray(buffer, 25, dgsizebyteDg[0]);
                                    diskGroup1Vblk.objectId = PropertyReader.ReadVariableProperty(offsetDg, offsetDg.Length);
                                    int indexDg = 25 + offsetDg.Length;
                                    var nsizeDg = EndianUtilities.ToByteArray(buffer, indexDg, 1);
                                    indexDg++;
                                    var vblkNameDg = EndianUtilities.BytesToString(buffer, indexDg, nsizeDg[0]);
                                    diskGroup1Vblk.name = vblkNameDg;
                                    indexDg += vblkNameDg.Length;
                                    nsizeDg = EndianUtilities.ToByteArray(buffer, indexDg, 1);
                                    indexDg++;
                                    var vblkGuidDg = EndianUtilities.BytesToString(buffer, indexDg, nsizeDg[0]);
                                    diskGroup1Vblk.guid = vblkGuidDg;
                                    indexDg += vblkGuidDg.Length + 4;//skipping flags
                                    diskGroup1Vblk.commitTransactionId = EndianUtilities.ToUInt64BigEndian(buffer, indexDg);

                                    DiskGroup1vblks.Add(diskGroup1Vblk);

                                    records.Add(new VblkRecord()
                                    {
                                        Header = vblkheader,
                                        Extension = extendedVblk,
                                        Record = diskGroup1Vblk
                                    });
                                    break;

                                // Second-generation disk group with binary GUID values read
                                // through ToGuidBigEndian.
                                case VblkTypeEnum.DiskGroup2:
                                    DiskGroup2Vblk diskGroup2Vblk = new DiskGroup2Vblk();
                                    var dgsizebyteDg2 = EndianUtilities.ToByteArray(buffer, 24, 1);
                                    var offsetDg2 = EndianUtilities.ToByteArray(buffer, 25, dgsizebyteDg2[0]);
                                    diskGroup2Vblk.objectId = PropertyReader.ReadVariableProperty(offsetDg2, offsetDg2.Length);
                                    int indexDg2 = 25 + offsetDg2.Length;
                                    var nsizeDg2 = EndianUtilities.ToByteArray(buffer, indexDg2, 1);
                                    indexDg2++;
                                    var vblkNameDg2 = EndianUtilities.BytesToString(buffer, indexDg2, nsizeDg2[0]);
                                    diskGroup2Vblk.name = vblkNameDg2;
                                    indexDg2 += vblkNameDg2.Length;
                                    diskGroup2Vblk.guid = EndianUtilities.ToGuidBigEndian(buffer, indexDg2);
                                    indexDg2 += 16;
                                    diskGroup2Vblk.lastDiskSetGuid = EndianUtilities.ToGuidBigEndian(buffer, indexDg2);
                                    indexDg2 += 4;//skipping flags
                                    diskGroup2Vblk.commitTransactionId = EndianUtilities.ToUInt64BigEndian(buffer, indexDg2);

                                    DiskGroup2vblks.Add(diskGroup2Vblk);

                                    records.Add(new VblkRecord()
                                    {
                                        Header = vblkheader,
                                        Extension = extendedVblk,
                                        Record = diskGroup2Vblk
                                    });
                                    break;

                                // Partition record; componentId and diskId, read last, are the two
                                // links used by the join.
                                case VblkTypeEnum.Partition:
                                    PartitionVblk partitionVblk = new PartitionVblk();
                                    var dgsizebyteprt = EndianUtilities.ToByteArray(buffer, 24, 1);
                                    var offsetprt = EndianUtilities.ToByteArray(buffer, 25, dgsizebyteprt[0]);
                                    partitionVblk.objectId = PropertyReader.ReadVariableProperty(offsetprt, offsetprt.Length);
                                    int indexprt = 25 + offsetprt.Length;
                                    var nsizeprt = EndianUtilities.ToByteArray(buffer, indexprt, 1);
                                    indexprt++;
                                    var vblkNameprt = EndianUtilities.BytesToString(buffer, indexprt, nsizeprt[0]);
                                    partitionVblk.name = vblkNameprt;
                                    indexprt += vblkNameprt.Length;
                                    partitionVblk.flags = EndianUtilities.ToUInt32BigEndian(buffer, indexprt);
                                    indexprt += 4;
                                    partitionVblk.commitTransactionId = EndianUtilities.ToUInt64BigEndian(buffer, indexprt);
                                    indexprt += 8;
                                    partitionVblk.diskOffsetLba = EndianUtilities.ToUInt64BigEndian(buffer, indexprt);
                                    indexprt += 8;
                                    partitionVblk.partitionOffsetInColumnLba = EndianUtilities.ToUInt64BigEndian(buffer, indexprt);
                                    indexprt += 8;
                                    nsizeprt = EndianUtilities.ToByteArray(buffer, indexprt, 1);
                                    indexprt++;
                                    var bytesProperty = EndianUtilities.ToByteArray(buffer, indexprt, nsizeprt[0]);
                                    partitionVblk.sizeLba = PropertyReader.ReadVariableProperty(bytesProperty, nsizeprt[0]);
                                    indexprt += nsizeprt[0];
                                    nsizeprt = EndianUtilities.ToByteArray(buffer, indexprt, 1);
                                    indexprt++;
                                    bytesProperty = EndianUtilities.ToByteArray(buffer, indexprt, nsizeprt[0]);
                                    partitionVblk.componentId = PropertyReader.ReadVariableProperty(bytesProperty, nsizeprt[0]);
                                    indexprt += nsizeprt[0];
                                    nsizeprt = EndianUtilities.ToByteArray(buffer, indexprt, 1);
                                    indexprt++;
                                    bytesProperty = EndianUtilities.ToByteArray(buffer, indexprt, nsizeprt[0]);
                                    partitionVblk.diskId = PropertyReader.ReadVariableProperty(bytesProperty, nsizeprt[0]);

                                    partitionvblks.Add(partitionVblk);

                                    records.Add(new VblkRecord()
                                    {
                                        Header = vblkheader,
                                        Extension = extendedVblk,
                                        Record = partitionVblk
                                    });
                                    break;

                                // Volume record; the optional fields at the end depend on the
                                // extended-header flags byte, as in the stream constructor.
                                case VblkTypeEnum.Volume:
                                    VolumeVblk volume_record = new VolumeVblk();
                                    var szebyte = EndianUtilities.ToByteArray(buffer, 24, 1);
                                    var offsetvol = EndianUtilities.ToByteArray(buffer, 25, szebyte[0]);
                                    volume_record.objectId = PropertyReader.ReadVariableProperty(offsetvol, offsetvol.Length);
                                    int indexvol = 25 + offsetvol.Length;
                                    var n3size = EndianUtilities.ToByteArray(buffer, indexvol, 1);
                                    indexvol++;
                                    var vblk3name = EndianUtilities.BytesToString(buffer, indexvol, n3size[0]);
                                    volume_record.name = vblk3name;
                                    indexvol += vblk3name.Length;
                                    n3size = EndianUtilities.ToByteArray(buffer, indexvol, 1);
                                    indexvol++;
                                    vblk3name = EndianUtilities.BytesToString(buffer, indexvol, n3size[0]);
                                    volume_record.type = vblk3name;
                                    indexvol += vblk3name.Length;
                                    n3size = EndianUtilities.ToByteArray(buffer, indexvol, 1);
                                    indexvol++;
                                    vblk3name = EndianUtilities.BytesToString(buffer, indexvol, n3size[0]);
                                    volume_record.disableDriveLetterAssignment = vblk3name;
                                    indexvol += vblk3name.Length;
                                    volume_record.state = EndianUtilities.ToByteArray(buffer, indexvol, 14);
                                    vblk3name = EndianUtilities.BytesToString(buffer, indexvol, 14);
                                    indexvol += 14;
                                    volume_record.readPolicy = EndianUtilities.ToByteArray(buffer, indexvol, 1);
                                    indexvol++;
                                    n3size = EndianUtilities.ToByteArray(buffer, indexvol, 1);
                                    indexvol++;

                                    // NUMBER
                                    var bytesVol = EndianUtilities.ToByteArray(buffer, indexvol, n3size[0]);
                                    // The count byte read just above sets both how many bytes are
                                    // taken and how far the index moves.
                                    volume_record.volumeNumber = PropertyReader.ReadVariableProperty(bytesVol, n3size[0]);
                                    indexvol += bytesVol.Length;

                                    // Read little-endian, and separate from the extended-header
                                    // flags byte tested below.
                                    volume_record.flags = EndianUtilities.ToUInt32LittleEndian(buffer, indexvol);
                                    indexvol += 4;

                                    n3size = EndianUtilities.ToByteArray(buffer, indexvol, 1);
                                    indexvol++;
                                    bytesVol = EndianUtilities.ToByteArray(buffer, indexvol, n3size[0]);
                                    volume_record.numberOfComponents = PropertyReader.ReadVariableProperty(bytesVol, n3size[0]);
                                    indexvol += bytesVol.Length;

                                    // The commit id and the next 8-byte value are read
                                    // little-endian.
                                    volume_record.commitTransactionId = EndianUtilities.ToUInt64LittleEndian(buffer, indexvol);
                                    indexvol += 8;
                                    volume_record.unknownTransactionId = EndianUtilities.ToUInt64LittleEndian(buffer, indexvol);
                                    indexvol += 8;

                                    n3size = EndianUtilities.ToByteArray(buffer, indexvol, 1);
                                    indexvol++;
                                    bytesVol = EndianUtilities.ToByteArray(buffer, indexvol, n3size[0]);
                                    volume_record.size = PropertyReader.ReadVariableProperty(bytesVol, n3size[0]);
                                    indexvol += bytesVol.Length + 4;

                                    volume_record.partitionType = EndianUtilities.ToByteArray(buffer, indexvol, 1);
                                    indexvol++;

                                    volume_record.guid = EndianUtilities.ToGuidBigEndian(buffer, indexvol);
                                    indexvol += 16;

                                    // 0x08 selects id1 and takes precedence over 0x20, so at most
                                    // one of id1 and id2 is read.
                                    if ((extendedVblk.flags[0] & 0x08) != 0)
                                    {
                                        n3size = EndianUtilities.ToByteArray(buffer, indexvol, 1);
                                        indexvol++;
                                        bytesVol = EndianUtilities.ToByteArray(buffer, indexvol, n3size[0]);
                                        volume_record.id1 = PropertyReader.ReadVariableProperty(bytesVol, n3size[0]);
                                        indexvol += bytesVol.Length;
                                    }
                                    else if ((extendedVblk.flags[0] & 0x20) != 0) //boot image
                                    {
                                        n3size = EndianUtilities.ToByteArray(buffer, indexvol, 1);
                                        indexvol++;
                                        bytesVol = EndianUtilities.ToByteArray(buffer, indexvol, n3size[0]);
                                        volume_record.id2 = PropertyReader.ReadVariableProperty(bytesVol, n3size[0]);
                                        indexvol += bytesVol.Length;
                                    }
                                    // The column size comes after the id field when both bits are
                                    // set.
                                    if ((extendedVblk.flags[0] & 0x80) != 0)
                                    {
                                        n3size = EndianUtilities.ToByteArray(buffer, indexvol, 1);
                                        indexvol++;
                                        bytesVol = EndianUtilities.ToByteArray(buffer, indexvol, n3size[0]);
                                        volume_record.columnSizeLba = PropertyReader.ReadVariableProperty(bytesVol, n3size[0]);
                                        indexvol += bytesVol.Length;
                                    }
                                    // The mount hint is last, so the index is not moved
                                    // afterwards.
                                    if ((extendedVblk.flags[0] & 0x02) != 0)
                                    {
                                        n3size = EndianUtilities.ToByteArray(buffer, indexvol, 1);
                                        indexvol++;
                                        vblk3name = EndianUtilities.BytesToString(buffer, indexvol, n3size[0]);
                                        volume_record.mountHint = vblk3name;
                                    }

                                    volumevblks.Add(volume_record);

                                    records.Add(new VblkRecord()
                                    {
                                        Header = vblkheader,
                                        Extension = extendedVblk,
                                        Record = volume_record
                                    });
                                    break;

                                default:
                                    break;
                            }
                            // Every record with the magic moves the scan to the next 128-byte
                            // slot.
                            vblkNr++;
                        }
                    }
                    else
                    {
                        // Missing VMDB: the TOC regions stay in tocBlock, but vmdb stays null and
                        // the check below skips layout building.
                        this.isValid = false;
                    }

                    // True only when the TOCBLOCK and VMDB were both found; otherwise vblkLayouts
                    // and dynamicVolumes stay null.
                    if (this.isValid)
                    {
                        this.vblkLayouts = new List<VblkLayout>();
                        this.dynamicVolumes = new List<DynamicVolume>();

                        // One layout per record whose runtime type is exactly VolumeVblk, in read
                        // order, joined through volumeId, componentId and diskId as in the stream
                        // constructor.
                        foreach (var r in records.Where(r => r.Record.GetType() == typeof(VolumeVblk)).ToList())
                        {
                            VblkLayout layout = new VblkLayout();
                            VolumeVblk currVolumeVblk = (VolumeVblk)r.Record;

                            var componentsInVolume = componentvblks.Where(comp => comp.volumeId == currVolumeVblk.objectId).ToList();
                            foreach (var comp in componentsInVolume)
                            {
                                var partitionInComponent = partitionvblks.Where(part => part.componentId == comp.objectId).ToList();
                                foreach (var part in partitionInComponent)
                                {
                                    var diskinVblksV1 = Disk1vblks.Where(d => d.objectId == part.diskId).ToList();
                                    var diskinVblksV2 = Disk2vblks.Where(d => d.objectId == part.diskId).ToList();

                                    // Disk records are appended once per matching partition, so a
                                    // disk shared by several partitions is listed repeatedly.
                                    layout.DiskV1List.AddRange(diskinVblksV1);
                                    layout.DiskV2List.AddRange(diskinVblksV2);
                                }
                                layout.PartitionList.AddRange(partitionInComponent);
                            }
                            layout.ComponentList.AddRange(componentsInVolume);
                            layout.Volume = currVolumeVblk;

                            vblkLayouts.Add(layout);
                            if (layout != null)
                            {
                                // Logged once per volume, before that volume's layout is parsed.
                                Utilities.log("Dynamic disk layout will be parsed...");
                                dynamicVolumes.Add(DynamicVolume.ParseLayout(layout));
                            }
                        }


                    }

                }
                else
                {
                    // With no magic nothing else is read, so tocBlock, vmdb and both layout lists
                    // stay null.
                    this.isValid = false; //TOCBLOCK could not be found
                }
            }


        }
    }
}
