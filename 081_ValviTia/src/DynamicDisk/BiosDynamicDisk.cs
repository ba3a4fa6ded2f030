/*
 * Reads the metadata that describes a disk's dynamic volumes from its content stream and builds
 * one layout per volume. Both constructors follow the same chain. A header block at byte 3072
 * gives the private region start and the block size, which locate a table of regions. The first
 * region locates a database header, whose offset locates a run of 128-byte records that are
 * decoded by type byte into component, disk, disk group, partition and volume objects. Records are
 * then joined by id (volume to components, component to partitions, partition to disks) and each
 * resulting VblkLayout goes to DynamicVolume.ParseLayout.
 */
using ValviTia.DynamicDisk.VBLKTYPES;
using DiskCloningClasses;
using IxlebexVDL.Streams;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ValviTia.DynamicDisk
{
    /// <summary>
    /// Holds the decoded metadata of one disk, and all the work happens in the constructors. They
    /// fill the fields below step by step as each magic check passes. A constructor that stops
    /// early leaves the later fields at their defaults, so the private header objects and the
    /// public lists can be null after construction.
    /// </summary>
    class BiosDynamicDisk
    {
        /// <summary>
        /// Set as soon as the PRIVHEAD magic matches, before the region table is read. Its
        /// privateRegionStart and bytesPerBlock are the base and the scale for every later block
        /// address in both constructors.
        /// </summary>
        PrivHead privHead;
        /// <summary>
        /// Region table read from the private region. Only its first region is used here, to find
        /// the database header, and the remaining entries are kept for reference only.
        /// </summary>
        TocBlock tocBlock;
        /// <summary>
        /// Database header. Its firstVblkOffset, added to the header's own byte address, gives the
        /// position of the first 128-byte record.
        /// </summary>
        Vmdb vmdb;

        /// <summary>
        /// One entry per volume record, in the order the volume records were read from disk. It is
        /// null when the chain stops before the layout step.
        /// </summary>
        public List<VblkLayout> vblkLayouts;
        /// <summary>
        /// Results of DynamicVolume.ParseLayout, one per layout and in the same order as
        /// vblkLayouts, because each is added right after its layout.
        /// </summary>
        public List<DynamicVolume> dynamicVolumes;
        /// <summary>
        /// Only the index constructor assigns this. It is set to true once the database header is
        /// found and to false when any of the three magic checks fails. The Disk constructor leaves
        /// it at the default false even when parsing succeeds.
        /// </summary>
        public bool isValid;

        #region Constructors
        /// <summary>
        /// Parses from a disk the caller already holds. The disk isn't disposed here, and its
        /// content stream position is left wherever the last read ended. Only exceptions from
        /// record decoding are caught, so read errors and errors from ParseLayout reach the caller.
        /// </summary>
        public BiosDynamicDisk(Disk disk)
        {
            // Every record of a known type, wrapped with its header and extension, in disk order.
            // The layout step takes its volume records from here, and it takes the other record
            // kinds from the per-type lists.
            List<VblkRecord> vblkRecords = new List<VblkRecord>();
            #region V1 Defintion Lists
            // Per-type lists are filled alongside vblkRecords. The layout step joins components,
            // partitions and both disk forms through them by comparing decoded ids.
            List<Disk1Vblk> disk1Defintions = new List<Disk1Vblk>();
            List<DiskGroup1Vblk> diskGroup1Definitions = new List<DiskGroup1Vblk>();
            List<VolumeVblk> volumeDefinitions = new List<VolumeVblk>();
            List<PartitionVblk> partitionDefintions = new List<PartitionVblk>();
            List<ComponentVblk> componentCefintions = new List<ComponentVblk>();
            #endregion
            #region V2 Defintion Lists
            // The second disk form (type 0x44) and the second disk group form (type 0x45) go here.
            // Partitions are matched against this disk list as well as the first-form one.
            List<Disk2Vblk> disk2Defintions = new List<Disk2Vblk>();
            List<DiskGroup2Vblk> diskGroup2Definitions = new List<DiskGroup2Vblk>();
            #endregion

            #region PrivHead Parsing
            // The header is read as one 512-byte block at a fixed byte offset, independent of the
            // disk's block size. The block size only becomes known once this header is decoded.
            disk.Content.Position = 3072;
            byte[] dat = new byte[512];
            int readCount = disk.Content.Read(dat, 0, dat.Length);
            // The first 8 bytes form the magic and must decode to exactly PRIVHEAD. Any other
            // content skips the whole chain and leaves every field at its default.
            byte[] magicNumberBytes = dat.Take(8).ToArray();
            string magicNumber = Encoding.UTF8.GetString(magicNumberBytes);

            if (magicNumber == "PRIVHEAD")
            {
                // Every field is read big-endian at a fixed offset. The three ids and the group
                // name are fixed-width strings of 64, 64, 64 and 32 bytes. From 271 on, the
                // numbers are packed without padding: 4-byte block size and flags, two 2-byte
                // slice numbers, then 8-byte region starts, sizes and TOC addresses. The last
                // GUID, at 375, ends at byte 390, well inside the buffer.
                PrivHead privh = new PrivHead()
                {
                    MagicNumber = magicNumber,
                    Checksum = EndianUtilities.ToInt32BigEndian(dat, 8),
                    Major = EndianUtilities.ToInt16BigEndian(dat, 12),
                    Minor = EndianUtilities.ToInt16BigEndian(dat, 14),
                    Timestamp = EndianUtilities.ToInt64BigEndian(dat, 16),
                    sequenceNumber = EndianUtilities.ToInt64BigEndian(dat, 24),
                    primaryPrivateHeaderLBA = EndianUtilities.ToInt64BigEndian(dat, 32),
                    secondaryPrivateHeaderLBA = EndianUtilities.ToInt64BigEndian(dat, 40),
                    DiskId = EndianUtilities.BytesToString(dat, 48, 64),
                    HostId = EndianUtilities.BytesToString(dat, 112, 64),
                    DiskGroupId = EndianUtilities.BytesToString(dat, 176, 64),
                    DiskGroupName = EndianUtilities.BytesToString(dat, 240, 32),
                    bytesPerBlock = EndianUtilities.ToInt32BigEndian(dat, 271),
                    privateHeaderFlags = EndianUtilities.ToInt32BigEndian(dat, 275),
                    publicRegionSliceNumber = EndianUtilities.ToInt16BigEndian(dat, 279),
                    privateRegionSliceNumber = EndianUtilities.ToInt16BigEndian(dat, 281),
                    publicRegionStart = EndianUtilities.ToInt64BigEndian(dat, 283),
                    publicRegionSize = EndianUtilities.ToInt64BigEndian(dat, 291),
                    privateRegionStart = EndianUtilities.ToInt64BigEndian(dat, 299),
                    privateRegionSize = EndianUtilities.ToInt64BigEndian(dat, 307),
                    primaryTocLba = EndianUtilities.ToInt64BigEndian(dat, 315),
                    secondaryTocLba = EndianUtilities.ToInt64BigEndian(dat, 323),
                    numberOfConfigs = EndianUtilities.ToInt32BigEndian(dat, 331),
                    numberOfLogs = EndianUtilities.ToInt32BigEndian(dat, 335),
                    configSize = EndianUtilities.ToInt64BigEndian(dat, 339),
                    logSize = EndianUtilities.ToInt64BigEndian(dat, 347),
                    diskSignature = EndianUtilities.ToInt32BigEndian(dat, 355),
                    diskSetGuid = EndianUtilities.ToGuidBigEndian(dat, 359),
                    diskSetGuidDupicate = EndianUtilities.ToGuidBigEndian(dat, 375)
                };
                // Stored before the TOC read, so it stays set even when the TOCBLOCK check below
                // fails.
                privHead = privh;
                #endregion
                #region TOCBLOCK Parsing
                // The private region start and the TOC's block offset within that region are
                // added, then scaled to bytes. For example, a start of 2048, a TOC at 2 and 512
                // bytes per block give (2048 + 2) * 512 = 1,049,600. The operands are long, so the
                // product is computed in 64-bit arithmetic.
                var TOCBlockBaseAddress = (privh.privateRegionStart + privh.primaryTocLba) * privh.bytesPerBlock;
                disk.Content.Position = TOCBlockBaseAddress;
                // The same 512-byte buffer is reused and the header bytes are overwritten, which
                // is harmless because privh already holds every decoded value.
                readCount = disk.Content.Read(dat, 0, dat.Length);
                magicNumberBytes = dat.Take(8).ToArray();
                magicNumber = Encoding.UTF8.GetString(magicNumberBytes);

                // Only the primary table is tried. If its first 8 bytes aren't TOCBLOCK, no table,
                // database header, records or layout lists are set.
                if (magicNumber == "TOCBLOCK")
                {
                    // The table header is magic (8 bytes), checksum (4), update sequence (8) and
                    // 16 bytes kept as Zeros, so region entries begin at byte 36.
                    TocBlock toc = new TocBlock()
                    {
                        MagicNumber = magicNumber,
                        Checksum = EndianUtilities.ToInt32BigEndian(dat, 8),
                        UpdateSequenceNumber = EndianUtilities.ToInt64BigEndian(dat, 12),
                        Zeros = EndianUtilities.ToByteArray(dat, 20, 16),
                        TocRegions = new List<TocRegion>()
                    };
                    int baseOffset = 36;
                    // count is both the number of entries kept so far and the index of the next
                    // 34-byte entry to read.
                    int count = 0;
                    // Reads at most 14 entries, count 0 through 13. Each entry is 34 bytes, so
                    // entry 13 spans bytes 478 to 511 and ends exactly at the end of the buffer.
                    while (count <= 13)
                    {
                        // Each entry is an 8-byte name, 2-byte flags, 8-byte start and 8-byte size
                        // in blocks, two 2-byte fields and 4 trailing bytes. For entry 1, the name
                        // is at 70, the flags at 78, the start at 80 and the size at 88.
                        var nextTocRegion = new TocRegion()
                        {
                            RegionName = EndianUtilities.BytesToString(dat, 36 + (count * 34), 8),
                            RegionFlags = EndianUtilities.ToUInt16BigEndian(dat, 44 + (count * 34)),
                            RegionStartLBA = EndianUtilities.ToUInt64BigEndian(dat, 46 + (count * 34)),
                            RegionSizeLBA = EndianUtilities.ToUInt64BigEndian(dat, 54 + (count * 34)),
                            Unknwon = EndianUtilities.ToUInt16BigEndian(dat, 62 + (count * 34)),
                            CopyNumber = EndianUtilities.ToUInt16BigEndian(dat, 64 + (count * 34)),
                            Zeros = EndianUtilities.ToUInt32BigEndian(dat, 66 + (count * 34))
                        };
                        // The first entry whose name is only NULs or whitespace ends the table.
                        // NULs are turned into spaces first because IsNullOrWhiteSpace doesn't
                        // treat them as whitespace. Entries after a blank one are never read.
                        if (string.IsNullOrWhiteSpace(nextTocRegion.RegionName.Replace('\0', ' ')))
                            break;
                        else
                        {
                            toc.TocRegions.Add(nextTocRegion);
                            count++;
                            baseOffset = 36 + (count * 34);
                        }
                    }
                    tocBlock = toc;
                    #endregion
                    #region VMDB Parsing
                    // When the table has no entries, nothing is read here and the VMDB check below
                    // fails.
                    long VMDBBaseAddress = 0;
                    magicNumber = string.Empty;
                    if (toc.TocRegions.Count > 0)
                    {
                        // The first region is used whatever its name. Its start is relative to the
                        // private region, so the same block-to-byte scaling as the TOC applies.
                        // The cast is needed because RegionStartLBA is unsigned 64-bit and C#
                        // won't add it to a long directly.
                        VMDBBaseAddress = (privh.privateRegionStart + (long)toc.TocRegions[0].RegionStartLBA) * privh.bytesPerBlock;
                        disk.Content.Position = VMDBBaseAddress;
                        readCount = disk.Content.Read(dat, 0, dat.Length);
                        // This magic is 4 bytes, unlike the 8-byte magics above.
                        magicNumberBytes = dat.Take(4).ToArray();
                        magicNumber = Encoding.UTF8.GetString(magicNumberBytes);
                    }

                    // If this test fails, record decoding is skipped, but in this constructor the
                    // layout step below still runs and produces empty lists.
                    if (magicNumber.Contains("VMDB"))
                    {
                        // Every field is big-endian. The committed and pending counts are two
                        // groups of five uint32 values, each group followed by two 4-byte fields
                        // kept as unused. The final timestamp field ends at byte 196.
                        Vmdb vmdbOut = new Vmdb()
                        {
                            MagicNumber = magicNumber,
                            sequenceNumberOfLastVblk = EndianUtilities.ToUInt32BigEndian(dat, 4),
                            sizeOfVblk = EndianUtilities.ToUInt32BigEndian(dat, 8),
                            firstVblkOffset = EndianUtilities.ToUInt32BigEndian(dat, 12),
                            updateStatus = EndianUtilities.ToUInt16BigEndian(dat, 16),
                            major = EndianUtilities.ToUInt16BigEndian(dat, 18),
                            minor = EndianUtilities.ToUInt16BigEndian(dat, 20),
                            diskGroupName = EndianUtilities.BytesToString(dat, 22, 31),
                            diskGroupGuid = EndianUtilities.BytesToString(dat, 53, 64),
                            committedSequence = EndianUtilities.ToUInt64BigEndian(dat, 117),
                            pendingSequence = EndianUtilities.ToUInt64BigEndian(dat, 125),
                            numberofCommittedVolumeBlocks = EndianUtilities.ToUInt32BigEndian(dat, 133),
                            numberOfCommittedComponentBlocks = EndianUtilities.ToUInt32BigEndian(dat, 137),
                            numberOfCommittedPartitionBlocks = EndianUtilities.ToUInt32BigEndian(dat, 141),
                            numberOfCommittedDiskBlocks = EndianUtilities.ToUInt32BigEndian(dat, 145),
                            numberOfCommittedDiskAccessRecords = EndianUtilities.ToUInt32BigEndian(dat, 149),
                            unused1 = EndianUtilities.ToUInt32BigEndian(dat, 153),
                            unused2 = EndianUtilities.ToUInt32BigEndian(dat, 157),
                            numberOfPendingVolumeBlocks = EndianUtilities.ToUInt32BigEndian(dat, 161),
                            numberOfPendingComponentBlocks = EndianUtilities.ToUInt32BigEndian(dat, 165),
                            numberOfPendingPartitionBlocks = EndianUtilities.ToUInt32BigEndian(dat, 169),
                            numberOfPendingDiskBlocks = EndianUtilities.ToUInt32BigEndian(dat, 173),
                            numberOfPendingDiskAccessRecords = EndianUtilities.ToUInt32BigEndian(dat, 177),
                            unused3 = EndianUtilities.ToUInt32BigEndian(dat, 181),
                            unused4 = EndianUtilities.ToUInt32BigEndian(dat, 185),
                            lastAccessTime = EndianUtilities.ToUInt64BigEndian(dat, 189),
                        };
                        vmdb = vmdbOut;
                        #endregion
                        #region VBLK Parsing
                        // Records start at the database header's byte address plus
                        // firstVblkOffset, with a fixed stride of 128 bytes. For example, a header
                        // at 1,049,600 with an offset of 512 puts record 0 at 1,050,112 and record
                        // 3 at 1,050,496.
                        var vblkOffset = VMDBBaseAddress + vmdb.firstVblkOffset;
                        int vblkCount = 0;
                        // The first record is read once here only to test its magic. The loop
                        // reads it again at vblkCount 0.
                        disk.Content.Position = vblkOffset + (vblkCount * 128);
                        byte[] tdat = new byte[128];
                        readCount = disk.Content.Read(tdat, 0, tdat.Length);
                        magicNumberBytes = tdat.Take(4).ToArray();
                        magicNumber = Encoding.UTF8.GetString(magicNumberBytes);

                        // The try surrounds the whole loop, so a decoding exception stops all
                        // further records. Records stored before it are kept, and the layout step
                        // still runs on them.
                        try
                        {
                        // The condition sees the magic of the block decoded in the previous pass.
                        // Each pass reads and decodes the block at the current count, then moves
                        // to the next slot.
                        while (magicNumber == "VBLK")
                        {
                            disk.Content.Position = vblkOffset + (vblkCount * 128);

                            // A fresh zeroed buffer is used for each pass. If the stream returns
                            // fewer than 128 bytes, the rest stays zero instead of holding the
                            // previous record's bytes.
                            tdat = new byte[128];
                            readCount = disk.Content.Read(tdat, 0, tdat.Length);
                            magicNumberBytes = tdat.Take(4).ToArray();
                            magicNumber = Encoding.UTF8.GetString(magicNumberBytes);

                            // Common 16-byte header: magic, then sequence and group numbers (4
                            // bytes each), then fragment number and fragment count (2 bytes each).
                            // Each 128-byte block is decoded on its own.
                            VblkHeader vh = new VblkHeader()
                            {
                                VlbkMagicNumber = magicNumber,
                                SequenceNumber = EndianUtilities.ToUInt32BigEndian(tdat, 4),
                                GroupNumber = EndianUtilities.ToUInt32BigEndian(tdat, 8),
                                FragmentNumber = EndianUtilities.ToUInt16BigEndian(tdat, 12),
                                NumberOfFragments = EndianUtilities.ToUInt16BigEndian(tdat, 14)
                            };
                            // Bytes 16 to 23 hold the update status, one flag byte, one type byte
                            // and a 4-byte length, so every typed body below starts at byte 24.
                            // The flag byte later selects the optional trailing fields of volume
                            // records.
                            ExtendedVblk ev = new ExtendedVblk()
                            {
                                header = vh,
                                updateStatus = EndianUtilities.ToUInt16BigEndian(tdat, 16),
                                flags = EndianUtilities.ToByteArray(tdat, 18, 1),
                                type = EndianUtilities.ToByteArray(tdat, 19, 1),
                                length = EndianUtilities.ToUInt32BigEndian(tdat, 20)
                            };

                            // The type byte selects the decoder. A value not matched below stores
                            // nothing, and the block only advances the count.
                            var type = ev.type[0];

                            if (type == 0x32)
                            {
                                // Every body starts the same way: a length byte at 24 and that
                                // many id bytes from 25, so the next field starts at 25 plus that
                                // length. A 1-byte id puts the name's length byte at 26.
                                ComponentVblk cv = new ComponentVblk();
                                byte[] wip = EndianUtilities.ToByteArray(tdat, 24, 1);
                                byte[] id = EndianUtilities.ToByteArray(tdat, 25, wip[0]);
                                // The whole id is decoded as a variable-width integer, and every
                                // id match in the layout step depends on this.
                                cv.objectId = PropertyReader.ReadVariableProperty(id, wip[0]);
                                // From here index tracks the next unread byte, and every field
                                // below is read at index and then moves it forward.
                                int index = 25 + id.Length;

                                // Strings are length-prefixed: a length byte, then the text. index
                                // moves past the length byte and then by the decoded string's
                                // length. A length of 10 at byte 26 with a ten-character name
                                // moves index from 27 to 37.
                                wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                index += 1;
                                string s = EndianUtilities.BytesToString(tdat, index, wip[0]);
                                cv.name = s;
                                index += s.Length;

                                wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                index += 1;
                                s = EndianUtilities.BytesToString(tdat, index, wip[0]);
                                cv.state = s;
                                index += s.Length;

                                // A single layout byte comes next, followed by 4-byte big-endian
                                // flags.
                                cv.layout = EndianUtilities.ToByteArray(tdat, index, 1);
                                index += 1;

                                cv.flags = EndianUtilities.ToUInt32BigEndian(tdat, index);
                                index += 4;

                                // This is a variable-width number: a length byte, then that many
                                // bytes decoded by ReadVariableProperty. index then skips the
                                // stored length, so a 2-byte count at 45 moves index from 46 to
                                // 48.
                                wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                index += 1;
                                byte[] b = EndianUtilities.ToByteArray(tdat, index, wip[0]);
                                cv.numberOfPartitions = PropertyReader.ReadVariableProperty(b, wip[0]);
                                index += wip[0];

                                // The commit id is 8 bytes. The 8 bytes after it are skipped
                                // unread, which is why index advances by 16.
                                cv.commitTransactionId = EndianUtilities.ToUInt64BigEndian(tdat, index);
                                index += (8 + 8);

                                wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                index += 1;
                                b = EndianUtilities.ToByteArray(tdat, index, wip[0]);
                                // This is the id of the owning volume. The layout step compares it
                                // against a volume's objectId.
                                cv.volumeId = PropertyReader.ReadVariableProperty(b, wip[0]);
                                index += wip[0];

                                // logsd is the last field read, so index isn't advanced
                                // afterwards.
                                wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                index += 1;
                                b = EndianUtilities.ToByteArray(tdat, index, wip[0]);
                                cv.logsd = PropertyReader.ReadVariableProperty(b, wip[0]);

                                // Each record is stored twice: once in the per-type list used for
                                // joins, and once in vblkRecords, which also keeps the header and
                                // extension.
                                componentCefintions.Add(cv);
                                VblkRecord vr = new VblkRecord() { Header = vh, Extension = ev, Record = cv };
                                vblkRecords.Add(vr);
                            }
                            else if (type == 0x34)
                            {
                                // This uses the same id and name prefix as components. The guid
                                // and the last device name that follow are length-prefixed text,
                                // not binary GUIDs.
                                Disk1Vblk dv = new Disk1Vblk();
                                byte[] wip = EndianUtilities.ToByteArray(tdat, 24, 1);
                                byte[] id = EndianUtilities.ToByteArray(tdat, 25, wip[0]);
                                dv.objectId = PropertyReader.ReadVariableProperty(id, wip[0]);
                                int index = 25 + id.Length;

                                wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                index += 1;
                                string s = EndianUtilities.BytesToString(tdat, index, wip[0]);
                                dv.name = s;
                                index += s.Length;

                                wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                index += 1;
                                s = EndianUtilities.BytesToString(tdat, index, wip[0]);
                                dv.guid = s;
                                index += s.Length;

                                wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                index += 1;
                                s = EndianUtilities.BytesToString(tdat, index, wip[0]);
                                dv.lastDeviceName = s;
                                index += s.Length;

                                // After the three strings come 4-byte flags and an 8-byte commit
                                // id, both big-endian. The commit id is the last field, so index
                                // isn't advanced.
                                dv.flags = EndianUtilities.ToUInt32BigEndian(tdat, index);
                                index += 4;

                                dv.commitTransactionId = EndianUtilities.ToUInt64BigEndian(tdat, index);

                                disk1Defintions.Add(dv);
                                VblkRecord vr = new VblkRecord() { Header = vh, Extension = ev, Record = dv };
                                vblkRecords.Add(vr);
                            }
                            else if (type == 0x44) //disk v2 defintion
                            {
                                // Unlike the first disk form, both GUIDs here are 16 raw bytes
                                // read with ToGuidBigEndian, not text. Only the name and the last
                                // device name are length-prefixed.
                                Disk2Vblk dv = new Disk2Vblk();
                                byte[] wip = EndianUtilities.ToByteArray(tdat, 24, 1);
                                byte[] id = EndianUtilities.ToByteArray(tdat, 25, wip[0]);
                                dv.objectId = PropertyReader.ReadVariableProperty(id, wip[0]);
                                int index = 25 + id.Length;

                                wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                index += 1;
                                string s = EndianUtilities.BytesToString(tdat, index, wip[0]);
                                dv.name = s;
                                index += s.Length;

                                dv.guid = EndianUtilities.ToGuidBigEndian(tdat, index);
                                index += 16;

                                dv.diskSetGuid = EndianUtilities.ToGuidBigEndian(tdat, index);
                                index += 16;

                                wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                index += 1;
                                s = EndianUtilities.BytesToString(tdat, index, wip[0]);
                                dv.lastDeviceName = s;
                                // Here index moves by the stored length byte instead of by the
                                // decoded string's length.
                                index += wip[0];

                                dv.flags = EndianUtilities.ToUInt32BigEndian(tdat, index);
                                index += 4;

                                dv.commitTransactionId = EndianUtilities.ToUInt64BigEndian(tdat, index);

                                disk2Defintions.Add(dv);
                                VblkRecord vr = new VblkRecord() { Header = vh, Extension = ev, Record = dv };
                                vblkRecords.Add(vr);
                            }
                            else if (type == 0x35)
                            {
                                // Name and guid are both length-prefixed text, read the same way
                                // as for first-form disks.
                                DiskGroup1Vblk dgv = new DiskGroup1Vblk();
                                byte[] wip = EndianUtilities.ToByteArray(tdat, 24, 1);
                                byte[] id = EndianUtilities.ToByteArray(tdat, 25, wip[0]);
                                dgv.objectId = PropertyReader.ReadVariableProperty(id, wip[0]);
                                int index = 25 + id.Length;

                                wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                index += 1;
                                string s = EndianUtilities.BytesToString(tdat, index, wip[0]);
                                dgv.name = s;
                                index += s.Length;

                                wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                index += 1;
                                s = EndianUtilities.BytesToString(tdat, index, wip[0]);
                                dgv.guid = s;
                                // Four bytes after the guid text are skipped before the 8-byte
                                // commit id is read.
                                index += (s.Length + 4);

                                dgv.commitTransactionId = EndianUtilities.ToUInt64BigEndian(tdat, index);

                                diskGroup1Definitions.Add(dgv);
                                VblkRecord vr = new VblkRecord() { Header = vh, Extension = ev, Record = dgv };
                                vblkRecords.Add(vr);
                            }
                            else if (type == 0x45) //disk group v2 defintion
                            {
                                // The first GUID is 16 raw bytes and sits right after the name,
                                // followed by the second GUID.
                                DiskGroup2Vblk dgv = new DiskGroup2Vblk();
                                byte[] wip = EndianUtilities.ToByteArray(tdat, 24, 1);
                                byte[] id = EndianUtilities.ToByteArray(tdat, 25, wip[0]);
                                dgv.objectId = PropertyReader.ReadVariableProperty(id, wip[0]);
                                int index = 25 + id.Length;

                                wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                index += 1;
                                string s = EndianUtilities.BytesToString(tdat, index, wip[0]);
                                dgv.name = s;
                                index += s.Length;

                                dgv.guid = EndianUtilities.ToGuidBigEndian(tdat, index);
                                index += 16;

                                dgv.lastDiskSetGuid = EndianUtilities.ToGuidBigEndian(tdat, index);
                                index += 4;

                                dgv.commitTransactionId = EndianUtilities.ToUInt64BigEndian(tdat, index);

                                diskGroup2Definitions.Add(dgv);
                                VblkRecord vr = new VblkRecord() { Header = vh, Extension = ev, Record = dgv };
                                vblkRecords.Add(vr);
                            }
                            else if (type == 0x33)
                            {
                                // After the id and name come fixed big-endian fields: flags (4
                                // bytes), commit id (8), offset on disk (8) and offset within the
                                // column (8), both offsets in blocks.
                                PartitionVblk pv = new PartitionVblk();
                                byte[] wip = EndianUtilities.ToByteArray(tdat, 24, 1);
                                byte[] id = EndianUtilities.ToByteArray(tdat, 25, wip[0]);
                                pv.objectId = PropertyReader.ReadVariableProperty(id, wip[0]);
                                int index = 25 + id.Length;

                                wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                index += 1;
                                string s = EndianUtilities.BytesToString(tdat, index, wip[0]);
                                pv.name = s;
                                index += s.Length;

                                pv.flags = EndianUtilities.ToUInt32BigEndian(tdat, index);
                                index += 4;

                                pv.commitTransactionId = EndianUtilities.ToUInt64BigEndian(tdat, index);
                                index += 8;

                                pv.diskOffsetLba = EndianUtilities.ToUInt64BigEndian(tdat, index);
                                index += 8;

                                pv.partitionOffsetInColumnLba = EndianUtilities.ToUInt64BigEndian(tdat, index);
                                index += 8;

                                // Size in blocks is variable-width, like the two ids that follow.
                                // Each id has its own length byte and index skips by that stored
                                // length.
                                wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                index += 1;
                                byte[] b = EndianUtilities.ToByteArray(tdat, index, wip[0]);
                                pv.sizeLba = PropertyReader.ReadVariableProperty(b, wip[0]);
                                index += wip[0];

                                wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                index += 1;
                                b = EndianUtilities.ToByteArray(tdat, index, wip[0]);
                                // The component id and disk id are full variable-width values.
                                // They are matched in the layout step against object ids.
                                pv.componentId = PropertyReader.ReadVariableProperty(b, wip[0]);
                                index += wip[0];

                                wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                index += 1;
                                b = EndianUtilities.ToByteArray(tdat, index, wip[0]);
                                pv.diskId = PropertyReader.ReadVariableProperty(b, wip[0]);
                                // The partition joins a layout only through componentId, and it
                                // contributes disk records only through diskId. Its own objectId
                                // isn't used by the join.
                                partitionDefintions.Add(pv);
                                VblkRecord vr = new VblkRecord() { Header = vh, Extension = ev, Record = pv };
                                vblkRecords.Add(vr);
                            }
                            else if (type == 0x51)
                            {
                                // The volume record has the longest body. Its optional tail is
                                // controlled by the extension's flag byte, so the order of the
                                // reads below must match the order of the fields.
                                VolumeVblk vv = new VolumeVblk();

                                byte[] wip = EndianUtilities.ToByteArray(tdat, 24, 1);
                                byte[] id = EndianUtilities.ToByteArray(tdat, 25, wip[0]);
                                vv.objectId = PropertyReader.ReadVariableProperty(id, wip[0]);
                                int index = 25 + id.Length;

                                wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                index += 1;
                                string s = EndianUtilities.BytesToString(tdat, index, wip[0]);
                                vv.name = s;
                                index += s.Length;

                                // The volume type text and the drive-letter text follow the name,
                                // each length-prefixed.
                                wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                index += 1;
                                s = EndianUtilities.BytesToString(tdat, index, wip[0]);
                                vv.type = s;
                                index += s.Length;

                                wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                index += 1;
                                s = EndianUtilities.BytesToString(tdat, index, wip[0]);
                                vv.disableDriveLetterAssignment = s;
                                index += s.Length;

                                // State is a fixed 14-byte field stored as raw bytes, not
                                // length-prefixed.
                                vv.state = EndianUtilities.ToByteArray(tdat, index, 14);
                                s = EndianUtilities.BytesToString(tdat, index, 14);
                                index += 14;

                                // One read-policy byte comes next, then the volume number as a
                                // variable-width value.
                                vv.readPolicy = EndianUtilities.ToByteArray(tdat, index, 1);
                                index += 1;

                                wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                index += 1;
                                byte[] b = EndianUtilities.ToByteArray(tdat, index, wip[0]);
                                vv.volumeNumber = PropertyReader.ReadVariableProperty(b, wip[0]);
                                index += b.Length;

                                // Flags, the commit id and the second transaction id are read
                                // little-endian, unlike the big-endian fields of every other
                                // record type.
                                vv.flags = EndianUtilities.ToUInt32LittleEndian(tdat, index);
                                index += 4;

                                wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                index += 1;
                                b = EndianUtilities.ToByteArray(tdat, index, wip[0]);
                                vv.numberOfComponents = PropertyReader.ReadVariableProperty(b, wip[0]);
                                index += b.Length;

                                vv.commitTransactionId = EndianUtilities.ToUInt64LittleEndian(tdat, index);
                                index += 8;

                                vv.unknownTransactionId = EndianUtilities.ToUInt64LittleEndian(tdat, index);
                                index += 8;

                                wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                index += 1;
                                b = EndianUtilities.ToByteArray(tdat, index, wip[0]);
                                // Size is variable-width. The 4 bytes after it are skipped unread,
                                // then the partition type byte and a 16-byte GUID follow.
                                vv.size = PropertyReader.ReadVariableProperty(b, wip[0]);
                                index += b.Length;
                                index += 4;

                                vv.partitionType = EndianUtilities.ToByteArray(tdat, index, 1);
                                index += 1;

                                vv.guid = EndianUtilities.ToGuidBigEndian(tdat, index);
                                index += 16;

                                // Optional fields follow in a fixed order, each read only when its
                                // bit in the extension flag byte is set. Bits 0x08 and 0x20 are
                                // exclusive here: with 0x08 set, id2 is skipped even if 0x20 is
                                // set too. Flags 0x88 read id1 then columnSizeLba, and flags 0x22
                                // read id2 then mountHint.
                                if ((ev.flags[0] & 0x08) != 0)
                                {
                                    wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                    index += 1;
                                    b = EndianUtilities.ToByteArray(tdat, index, wip[0]);
                                    vv.id1 = PropertyReader.ReadVariableProperty(b, wip[0]);
                                    index += b.Length;
                                }
                                else if ((ev.flags[0] & 0x20) != 0)
                                {
                                    wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                    index += 1;
                                    b = EndianUtilities.ToByteArray(tdat, index, wip[0]);
                                    vv.id2 = PropertyReader.ReadVariableProperty(b, wip[0]);
                                    index += b.Length;
                                }

                                // Bit 0x80 adds the column size, which is read after whichever id
                                // was read so that index stays in step.
                                if ((ev.flags[0] & 0x80) != 0)
                                {
                                    wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                    index += 1;
                                    b = EndianUtilities.ToByteArray(tdat, index, wip[0]);
                                    vv.columnSizeLba = PropertyReader.ReadVariableProperty(b, wip[0]);
                                    index += b.Length;
                                }

                                // Bit 0x02 adds a length-prefixed mount hint. It is the last
                                // field, so index isn't advanced.
                                if ((ev.flags[0] & 0x02) != 0)
                                {
                                    wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                    index += 1;
                                    s = EndianUtilities.BytesToString(tdat, index, wip[0]);
                                    vv.mountHint = s;
                                }

                                volumeDefinitions.Add(vv);
                                VblkRecord vr = new VblkRecord() { Header = vh, Extension = ev, Record = vv };
                                vblkRecords.Add(vr);
                            }

                            // The count grows for every block decoded, including types with no
                            // decoder, so the next read is always the following 128-byte slot.
                            vblkCount += 1;
                        }
                        }
                        catch (ArgumentException)
                        {
                            // A record whose field lengths run past the end of its block ends the record list.
                        }
                        catch (IndexOutOfRangeException)
                        {
                            // A record whose field lengths run past the end of its block ends the record list.
                        }

                    }

                    #region Layout Parsing
                    // Both lists are created whenever the region table was found, even if the
                    // database header check failed. In that case they stay empty.
                    vblkLayouts = new List<VblkLayout>();
                    dynamicVolumes = new List<DynamicVolume>();

                    // Iterate through volume objects defintions

                    var volumeObjects = vblkRecords.Where(r => r.Record.GetType() == typeof(VolumeVblk));
                    // Volumes are taken from vblkRecords by exact runtime type, so layouts follow
                    // the order in which volume records appear on disk. Components are matched
                    // when their volumeId equals the volume's objectId.
                    foreach (var volumeRecord in volumeObjects)
                    {
                        // Create layout object
                        VblkLayout vblkLayout = new VblkLayout();
                        // Get Volume Vblk object from database
                        VolumeVblk currVolumeVblk = (VolumeVblk)volumeRecord.Record;
                        // Get Component Vblk object from database
                        List<ComponentVblk> currComponentVblks = componentCefintions.Where(comp => comp.volumeId == currVolumeVblk.objectId).ToList();
                        // For each component object, find component and all corresponding partitions
                        foreach (var comp in currComponentVblks)
                        {
                            // A partition belongs to a component when its componentId equals the
                            // component's objectId. A component with no matching partitions
                            // contributes none.
                            var currPartitions = partitionDefintions.Where(part => part.componentId == comp.objectId).ToList();
                            foreach (var part in currPartitions)
                            {
                                // Disk records of both forms are matched by objectId against the
                                // partition's diskId. A disk shared by several partitions of the
                                // volume is added once per partition, so these lists can hold
                                // repeats.
                                var currDisk1Vblks = disk1Defintions.Where(d => d.objectId == part.diskId).ToList();
                                var currDisk2Vblks = disk2Defintions.Where(d => d.objectId == part.diskId).ToList();
                                vblkLayout.DiskV1List.AddRange(currDisk1Vblks);
                                vblkLayout.DiskV2List.AddRange(currDisk2Vblks);
                            }
                            // Partitions are appended component by component, after that
                            // component's disks, so the list keeps the order of the components.
                            vblkLayout.PartitionList.AddRange(currPartitions);
                        }
                        // Components are added after all their partitions and disks. A volume with
                        // no components still gets a layout with empty lists.
                        vblkLayout.ComponentList.AddRange(currComponentVblks);
                        vblkLayout.Volume = currVolumeVblk;
                        vblkLayouts.Add(vblkLayout);
                        // ParseLayout runs right away for each layout. An exception from it isn't
                        // caught and leaves the constructor with the lists partly filled.
                        dynamicVolumes.Add(DynamicVolume.ParseLayout(vblkLayout));
                    }
                    #endregion
                }
            }
            #endregion
        }

        /// <summary>
        /// Opens the disk by index and runs the same parse as the Disk constructor. The using block
        /// disposes the disk even when an exception leaves the constructor. It differs from the
        /// Disk constructor in setting isValid, in building layouts only when valid, and in logging
        /// before each layout is parsed.
        /// </summary>
        public BiosDynamicDisk(UInt32 diskIndex)
        {
            using (Disk disk = new Disk(diskIndex))
            {
                // These lists are local to this call, so nothing decoded here outlives the
                // constructor except through the fields.
                List<VblkRecord> vblkRecords = new List<VblkRecord>();
                #region V1 Defintion Lists
                List<Disk1Vblk> disk1Defintions = new List<Disk1Vblk>();
                List<DiskGroup1Vblk> diskGroup1Definitions = new List<DiskGroup1Vblk>();
                List<VolumeVblk> volumeDefinitions = new List<VolumeVblk>();
                List<PartitionVblk> partitionDefintions = new List<PartitionVblk>();
                List<ComponentVblk> componentCefintions = new List<ComponentVblk>();
                #endregion
                #region V2 Defintion Lists
                List<Disk2Vblk> disk2Defintions = new List<Disk2Vblk>();
                List<DiskGroup2Vblk> diskGroup2Definitions = new List<DiskGroup2Vblk>();
                #endregion

                #region PrivHead Parsing
                // The header is read from the same fixed byte position as in the Disk constructor,
                // before the block size is known.
                disk.Content.Position = 3072;
                byte[] dat = new byte[512];
                int readCount = disk.Content.Read(dat, 0, dat.Length);
                byte[] magicNumberBytes = dat.Take(8).ToArray();
                string magicNumber = Encoding.UTF8.GetString(magicNumberBytes);

                // A different magic sends control to the final else, which marks the disk invalid.
                if (magicNumber == "PRIVHEAD")
                {
                    PrivHead privh = new PrivHead()
                    {
                        MagicNumber = magicNumber,
                        Checksum = EndianUtilities.ToInt32BigEndian(dat, 8),
                        Major = EndianUtilities.ToInt16BigEndian(dat, 12),
                        Minor = EndianUtilities.ToInt16BigEndian(dat, 14),
                        Timestamp = EndianUtilities.ToInt64BigEndian(dat, 16),
                        sequenceNumber = EndianUtilities.ToInt64BigEndian(dat, 24),
                        primaryPrivateHeaderLBA = EndianUtilities.ToInt64BigEndian(dat, 32),
                        secondaryPrivateHeaderLBA = EndianUtilities.ToInt64BigEndian(dat, 40),
                        DiskId = EndianUtilities.BytesToString(dat, 48, 64),
                        HostId = EndianUtilities.BytesToString(dat, 112, 64),
                        DiskGroupId = EndianUtilities.BytesToString(dat, 176, 64),
                        DiskGroupName = EndianUtilities.BytesToString(dat, 240, 32),
                        bytesPerBlock = EndianUtilities.ToInt32BigEndian(dat, 271),
                        privateHeaderFlags = EndianUtilities.ToInt32BigEndian(dat, 275),
                        publicRegionSliceNumber = EndianUtilities.ToInt16BigEndian(dat, 279),
                        privateRegionSliceNumber = EndianUtilities.ToInt16BigEndian(dat, 281),
                        publicRegionStart = EndianUtilities.ToInt64BigEndian(dat, 283),
                        publicRegionSize = EndianUtilities.ToInt64BigEndian(dat, 291),
                        privateRegionStart = EndianUtilities.ToInt64BigEndian(dat, 299),
                        privateRegionSize = EndianUtilities.ToInt64BigEndian(dat, 307),
                        primaryTocLba = EndianUtilities.ToInt64BigEndian(dat, 315),
                        secondaryTocLba = EndianUtilities.ToInt64BigEndian(dat, 323),
                        numberOfConfigs = EndianUtilities.ToInt32BigEndian(dat, 331),
                        numberOfLogs = EndianUtilities.ToInt32BigEndian(dat, 335),
                        configSize = EndianUtilities.ToInt64BigEndian(dat, 339),
                        logSize = EndianUtilities.ToInt64BigEndian(dat, 347),
                        diskSignature = EndianUtilities.ToInt32BigEndian(dat, 355),
                        diskSetGuid = EndianUtilities.ToGuidBigEndian(dat, 359),
                        diskSetGuidDupicate = EndianUtilities.ToGuidBigEndian(dat, 375)
                    };
                    privHead = privh;
                    #endregion
                    #region TOCBLOCK Parsing
                    // TOC address is (private region start + TOC block) * block size, computed in
                    // long. A start of 63, a TOC at 2 and 512 bytes per block give 33,280.
                    var TOCBlockBaseAddress = (privh.privateRegionStart + privh.primaryTocLba) * privh.bytesPerBlock;
                    disk.Content.Position = TOCBlockBaseAddress;
                    readCount = disk.Content.Read(dat, 0, dat.Length);
                    magicNumberBytes = dat.Take(8).ToArray();
                    magicNumber = Encoding.UTF8.GetString(magicNumberBytes);

                    if (magicNumber == "TOCBLOCK")
                    {
                        TocBlock toc = new TocBlock()
                        {
                            MagicNumber = magicNumber,
                            Checksum = EndianUtilities.ToInt32BigEndian(dat, 8),
                            UpdateSequenceNumber = EndianUtilities.ToInt64BigEndian(dat, 12),
                            Zeros = EndianUtilities.ToByteArray(dat, 20, 16),
                            TocRegions = new List<TocRegion>()
                        };
                        int baseOffset = 36;
                        int count = 0;
                        // At most 14 entries of 34 bytes are read, exactly filling the 512-byte
                        // buffer from offset 36.
                        while (count <= 13)
                        {
                            var nextTocRegion = new TocRegion()
                            {
                                RegionName = EndianUtilities.BytesToString(dat, 36 + (count * 34), 8),
                                RegionFlags = EndianUtilities.ToUInt16BigEndian(dat, 44 + (count * 34)),
                                RegionStartLBA = EndianUtilities.ToUInt64BigEndian(dat, 46 + (count * 34)),
                                RegionSizeLBA = EndianUtilities.ToUInt64BigEndian(dat, 54 + (count * 34)),
                                Unknwon = EndianUtilities.ToUInt16BigEndian(dat, 62 + (count * 34)),
                                CopyNumber = EndianUtilities.ToUInt16BigEndian(dat, 64 + (count * 34)),
                                Zeros = EndianUtilities.ToUInt32BigEndian(dat, 66 + (count * 34))
                            };
                            // A blank name (NULs mapped to spaces) ends the table, and no later
                            // entry is examined.
                            if (string.IsNullOrWhiteSpace(nextTocRegion.RegionName.Replace('\0', ' ')))
                                break;
                            else
                            {
                                toc.TocRegions.Add(nextTocRegion);
                                count++;
                                baseOffset = 36 + (count * 34);
                            }
                        }
                        tocBlock = toc;
                        #endregion
                        #region VMDB Parsing
                        long VMDBBaseAddress = 0;
                        magicNumber = string.Empty;
                        if (toc.TocRegions.Count > 0)
                        {
                            // Only the first region's start is used to place the database header.
                            // RegionStartLBA is cast because ulong and long can't be added
                            // directly.
                            VMDBBaseAddress = (privh.privateRegionStart + (long)toc.TocRegions[0].RegionStartLBA) * privh.bytesPerBlock;
                            disk.Content.Position = VMDBBaseAddress;
                            readCount = disk.Content.Read(dat, 0, dat.Length);
                            magicNumberBytes = dat.Take(4).ToArray();
                            magicNumber = Encoding.UTF8.GetString(magicNumberBytes);
                        }

                        if (magicNumber.Contains("VMDB"))
                        {
                            Vmdb vmdbOut = new Vmdb()
                            {
                                MagicNumber = magicNumber,
                                sequenceNumberOfLastVblk = EndianUtilities.ToUInt32BigEndian(dat, 4),
                                sizeOfVblk = EndianUtilities.ToUInt32BigEndian(dat, 8),
                                firstVblkOffset = EndianUtilities.ToUInt32BigEndian(dat, 12),
                                updateStatus = EndianUtilities.ToUInt16BigEndian(dat, 16),
                                major = EndianUtilities.ToUInt16BigEndian(dat, 18),
                                minor = EndianUtilities.ToUInt16BigEndian(dat, 20),
                                diskGroupName = EndianUtilities.BytesToString(dat, 22, 31),
                                diskGroupGuid = EndianUtilities.BytesToString(dat, 53, 64),
                                committedSequence = EndianUtilities.ToUInt64BigEndian(dat, 117),
                                pendingSequence = EndianUtilities.ToUInt64BigEndian(dat, 125),
                                numberofCommittedVolumeBlocks = EndianUtilities.ToUInt32BigEndian(dat, 133),
                                numberOfCommittedComponentBlocks = EndianUtilities.ToUInt32BigEndian(dat, 137),
                                numberOfCommittedPartitionBlocks = EndianUtilities.ToUInt32BigEndian(dat, 141),
                                numberOfCommittedDiskBlocks = EndianUtilities.ToUInt32BigEndian(dat, 145),
                                numberOfCommittedDiskAccessRecords = EndianUtilities.ToUInt32BigEndian(dat, 149),
                                unused1 = EndianUtilities.ToUInt32BigEndian(dat, 153),
                                unused2 = EndianUtilities.ToUInt32BigEndian(dat, 157),
                                numberOfPendingVolumeBlocks = EndianUtilities.ToUInt32BigEndian(dat, 161),
                                numberOfPendingComponentBlocks = EndianUtilities.ToUInt32BigEndian(dat, 165),
                                numberOfPendingPartitionBlocks = EndianUtilities.ToUInt32BigEndian(dat, 169),
                                numberOfPendingDiskBlocks = EndianUtilities.ToUInt32BigEndian(dat, 173),
                                numberOfPendingDiskAccessRecords = EndianUtilities.ToUInt32BigEndian(dat, 177),
                                unused3 = EndianUtilities.ToUInt32BigEndian(dat, 181),
                                unused4 = EndianUtilities.ToUInt32BigEndian(dat, 185),
                                lastAccessTime = EndianUtilities.ToUInt64BigEndian(dat, 189),
                            };
                            vmdb = vmdbOut;
                            #endregion
                            #region VBLK Parsing
                            var vblkOffset = VMDBBaseAddress + vmdb.firstVblkOffset;
                            int vblkCount = 0;
                            disk.Content.Position = vblkOffset + (vblkCount * 128);
                            byte[] tdat = new byte[128];
                            readCount = disk.Content.Read(tdat, 0, tdat.Length);
                            magicNumberBytes = tdat.Take(4).ToArray();
                            magicNumber = Encoding.UTF8.GetString(magicNumberBytes);
                            // isValid is set here, before any record is decoded, and stays true
                            // even if decoding stops at an exception.
                            isValid = true;

                            // Records stored before a decoding exception are kept, and layout
                            // building still runs on them.
                            try
                            {
                            // The loop ends after decoding a block whose magic isn't VBLK, because
                            // the test uses the magic of the last block read.
                            while (magicNumber == "VBLK")
                            {
                                disk.Content.Position = vblkOffset + (vblkCount * 128);

                                tdat = new byte[128];
                                readCount = disk.Content.Read(tdat, 0, tdat.Length);
                                magicNumberBytes = tdat.Take(4).ToArray();
                                magicNumber = Encoding.UTF8.GetString(magicNumberBytes);

                                VblkHeader vh = new VblkHeader()
                                {
                                    VlbkMagicNumber = magicNumber,
                                    SequenceNumber = EndianUtilities.ToUInt32BigEndian(tdat, 4),
                                    GroupNumber = EndianUtilities.ToUInt32BigEndian(tdat, 8),
                                    FragmentNumber = EndianUtilities.ToUInt16BigEndian(tdat, 12),
                                    NumberOfFragments = EndianUtilities.ToUInt16BigEndian(tdat, 14)
                                };
                                ExtendedVblk ev = new ExtendedVblk()
                                {
                                    header = vh,
                                    updateStatus = EndianUtilities.ToUInt16BigEndian(tdat, 16),
                                    flags = EndianUtilities.ToByteArray(tdat, 18, 1),
                                    type = EndianUtilities.ToByteArray(tdat, 19, 1),
                                    length = EndianUtilities.ToUInt32BigEndian(tdat, 20)
                                };

                                // Unknown type bytes fall through every branch and only advance
                                // the count.
                                var type = ev.type[0];

                                if (type == 0x32)
                                {
                                    ComponentVblk cv = new ComponentVblk();
                                    // The id length byte at 24 sets where every later field
                                    // starts. A 2-byte id puts the name's length byte at 27.
                                    byte[] wip = EndianUtilities.ToByteArray(tdat, 24, 1);
                                    byte[] id = EndianUtilities.ToByteArray(tdat, 25, wip[0]);
                                    // The whole id is decoded as a variable-width integer. All id
                                    // matching in the layout step compares against this value.
                                    cv.objectId = PropertyReader.ReadVariableProperty(id, wip[0]);
                                    int index = 25 + id.Length;

                                    wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                    index += 1;
                                    string s = EndianUtilities.BytesToString(tdat, index, wip[0]);
                                    cv.name = s;
                                    index += s.Length;

                                    wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                    index += 1;
                                    s = EndianUtilities.BytesToString(tdat, index, wip[0]);
                                    cv.state = s;
                                    index += s.Length;

                                    cv.layout = EndianUtilities.ToByteArray(tdat, index, 1);
                                    index += 1;

                                    cv.flags = EndianUtilities.ToUInt32BigEndian(tdat, index);
                                    index += 4;

                                    wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                    index += 1;
                                    byte[] b = EndianUtilities.ToByteArray(tdat, index, wip[0]);
                                    cv.numberOfPartitions = PropertyReader.ReadVariableProperty(b, wip[0]);
                                    index += wip[0];

                                    cv.commitTransactionId = EndianUtilities.ToUInt64BigEndian(tdat, index);
                                    // Skips the 8-byte commit id plus 8 unread bytes before the
                                    // volume id.
                                    index += (8 + 8);

                                    wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                    index += 1;
                                    b = EndianUtilities.ToByteArray(tdat, index, wip[0]);
                                    cv.volumeId = PropertyReader.ReadVariableProperty(b, wip[0]);
                                    index += wip[0];

                                    wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                    index += 1;
                                    b = EndianUtilities.ToByteArray(tdat, index, wip[0]);
                                    cv.logsd = PropertyReader.ReadVariableProperty(b, wip[0]);

                                    componentCefintions.Add(cv);
                                    VblkRecord vr = new VblkRecord() { Header = vh, Extension = ev, Record = cv };
                                    vblkRecords.Add(vr);
                                }
                                else if (type == 0x34)
                                {
                                    Disk1Vblk dv = new Disk1Vblk();
                                    byte[] wip = EndianUtilities.ToByteArray(tdat, 24, 1);
                                    byte[] id = EndianUtilities.ToByteArray(tdat, 25, wip[0]);
                                    dv.objectId = PropertyReader.ReadVariableProperty(id, wip[0]);
                                    int index = 25 + id.Length;

                                    wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                    index += 1;
                                    string s = EndianUtilities.BytesToString(tdat, index, wip[0]);
                                    dv.name = s;
                                    index += s.Length;

                                    wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                    index += 1;
                                    s = EndianUtilities.BytesToString(tdat, index, wip[0]);
                                    dv.guid = s;
                                    index += s.Length;

                                    wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                    index += 1;
                                    s = EndianUtilities.BytesToString(tdat, index, wip[0]);
                                    dv.lastDeviceName = s;
                                    index += s.Length;

                                    dv.flags = EndianUtilities.ToUInt32BigEndian(tdat, index);
                                    index += 4;

                                    dv.commitTransactionId = EndianUtilities.ToUInt64BigEndian(tdat, index);

                                    disk1Defintions.Add(dv);
                                    VblkRecord vr = new VblkRecord() { Header = vh, Extension = ev, Record = dv };
                                    vblkRecords.Add(vr);
                                }
                                else if (type == 0x44) //disk v2 defintion
                                {
                                    Disk2Vblk dv = new Disk2Vblk();
                                    byte[] wip = EndianUtilities.ToByteArray(tdat, 24, 1);
                                    byte[] id = EndianUtilities.ToByteArray(tdat, 25, wip[0]);
                                    dv.objectId = PropertyReader.ReadVariableProperty(id, wip[0]);
                                    int index = 25 + id.Length;

                                    wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                    index += 1;
                                    string s = EndianUtilities.BytesToString(tdat, index, wip[0]);
                                    dv.name = s;
                                    index += s.Length;

                                    dv.guid = EndianUtilities.ToGuidBigEndian(tdat, index);
                                    index += 16;

                                    dv.diskSetGuid = EndianUtilities.ToGuidBigEndian(tdat, index);
                                    index += 16;

                                    wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                    index += 1;
                                    s = EndianUtilities.BytesToString(tdat, index, wip[0]);
                                    dv.lastDeviceName = s;
                                    // The stored length byte, not the decoded string's length,
                                    // moves index here.
                                    index += wip[0];

                                    dv.flags = EndianUtilities.ToUInt32BigEndian(tdat, index);
                                    index += 4;

                                    dv.commitTransactionId = EndianUtilities.ToUInt64BigEndian(tdat, index);

                                    disk2Defintions.Add(dv);
                                    VblkRecord vr = new VblkRecord() { Header = vh, Extension = ev, Record = dv };
                                    vblkRecords.Add(vr);
                                }
                                else if (type == 0x35)
                                {
                                    DiskGroup1Vblk dgv = new DiskGroup1Vblk();
                                    byte[] wip = EndianUtilities.ToByteArray(tdat, 24, 1);
                                    byte[] id = EndianUtilities.ToByteArray(tdat, 25, wip[0]);
                                    dgv.objectId = PropertyReader.ReadVariableProperty(id, wip[0]);
                                    int index = 25 + id.Length;

                                    wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                    index += 1;
                                    string s = EndianUtilities.BytesToString(tdat, index, wip[0]);
                                    dgv.name = s;
                                    index += s.Length;

                                    wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                    index += 1;
                                    s = EndianUtilities.BytesToString(tdat, index, wip[0]);
                                    dgv.guid = s;
                                    // The decoded guid length plus 4 skipped bytes places the
                                    // commit id.
                                    index += (s.Length + 4);

                                    dgv.commitTransactionId = EndianUtilities.ToUInt64BigEndian(tdat, index);

                                    diskGroup1Definitions.Add(dgv);
                                    VblkRecord vr = new VblkRecord() { Header = vh, Extension = ev, Record = dgv };
                                    vblkRecords.Add(vr);
                                }
                                else if (type == 0x45) //disk group v2 defintion
                                {
                                    DiskGroup2Vblk dgv = new DiskGroup2Vblk();
                                    byte[] wip = EndianUtilities.ToByteArray(tdat, 24, 1);
                                    byte[] id = EndianUtilities.ToByteArray(tdat, 25, wip[0]);
                                    dgv.objectId = PropertyReader.ReadVariableProperty(id, wip[0]);
                                    int index = 25 + id.Length;

                                    wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                    index += 1;
                                    string s = EndianUtilities.BytesToString(tdat, index, wip[0]);
                                    dgv.name = s;
                                    index += s.Length;

                                    dgv.guid = EndianUtilities.ToGuidBigEndian(tdat, index);
                                    index += 16;

                                    dgv.lastDiskSetGuid = EndianUtilities.ToGuidBigEndian(tdat, index);
                                    index += 4;

                                    dgv.commitTransactionId = EndianUtilities.ToUInt64BigEndian(tdat, index);

                                    diskGroup2Definitions.Add(dgv);
                                    VblkRecord vr = new VblkRecord() { Header = vh, Extension = ev, Record = dgv };
                                    vblkRecords.Add(vr);
                                }
                                else if (type == 0x33)
                                {
                                    PartitionVblk pv = new PartitionVblk();
                                    byte[] wip = EndianUtilities.ToByteArray(tdat, 24, 1);
                                    byte[] id = EndianUtilities.ToByteArray(tdat, 25, wip[0]);
                                    pv.objectId = PropertyReader.ReadVariableProperty(id, wip[0]);
                                    int index = 25 + id.Length;

                                    wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                    index += 1;
                                    string s = EndianUtilities.BytesToString(tdat, index, wip[0]);
                                    pv.name = s;
                                    index += s.Length;

                                    pv.flags = EndianUtilities.ToUInt32BigEndian(tdat, index);
                                    index += 4;

                                    pv.commitTransactionId = EndianUtilities.ToUInt64BigEndian(tdat, index);
                                    index += 8;

                                    pv.diskOffsetLba = EndianUtilities.ToUInt64BigEndian(tdat, index);
                                    index += 8;

                                    pv.partitionOffsetInColumnLba = EndianUtilities.ToUInt64BigEndian(tdat, index);
                                    index += 8;

                                    wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                    index += 1;
                                    byte[] b = EndianUtilities.ToByteArray(tdat, index, wip[0]);
                                    pv.sizeLba = PropertyReader.ReadVariableProperty(b, wip[0]);
                                    index += wip[0];

                                    wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                    index += 1;
                                    b = EndianUtilities.ToByteArray(tdat, index, wip[0]);
                                    pv.componentId = PropertyReader.ReadVariableProperty(b, wip[0]);
                                    index += wip[0];

                                    wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                    index += 1;
                                    b = EndianUtilities.ToByteArray(tdat, index, wip[0]);
                                    pv.diskId = PropertyReader.ReadVariableProperty(b, wip[0]);
                                    partitionDefintions.Add(pv);
                                    VblkRecord vr = new VblkRecord() { Header = vh, Extension = ev, Record = pv };
                                    vblkRecords.Add(vr);
                                }
                                else if (type == 0x51)
                                {
                                    VolumeVblk vv = new VolumeVblk();

                                    byte[] wip = EndianUtilities.ToByteArray(tdat, 24, 1);
                                    byte[] id = EndianUtilities.ToByteArray(tdat, 25, wip[0]);
                                    vv.objectId = PropertyReader.ReadVariableProperty(id, wip[0]);
                                    int index = 25 + id.Length;

                                    wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                    index += 1;
                                    string s = EndianUtilities.BytesToString(tdat, index, wip[0]);
                                    vv.name = s;
                                    index += s.Length;

                                    wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                    index += 1;
                                    s = EndianUtilities.BytesToString(tdat, index, wip[0]);
                                    vv.type = s;
                                    index += s.Length;

                                    wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                    index += 1;
                                    s = EndianUtilities.BytesToString(tdat, index, wip[0]);
                                    vv.disableDriveLetterAssignment = s;
                                    index += s.Length;

                                    vv.state = EndianUtilities.ToByteArray(tdat, index, 14);
                                    s = EndianUtilities.BytesToString(tdat, index, 14);
                                    index += 14;

                                    vv.readPolicy = EndianUtilities.ToByteArray(tdat, index, 1);
                                    index += 1;

                                    wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                    index += 1;
                                    byte[] b = EndianUtilities.ToByteArray(tdat, index, wip[0]);
                                    vv.volumeNumber = PropertyReader.ReadVariableProperty(b, wip[0]);
                                    index += b.Length;

                                    // Little-endian here, as for the volume's commit and second
                                    // transaction ids.
                                    vv.flags = EndianUtilities.ToUInt32LittleEndian(tdat, index);
                                    index += 4;

                                    wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                    index += 1;
                                    b = EndianUtilities.ToByteArray(tdat, index, wip[0]);
                                    vv.numberOfComponents = PropertyReader.ReadVariableProperty(b, wip[0]);
                                    index += b.Length;

                                    vv.commitTransactionId = EndianUtilities.ToUInt64LittleEndian(tdat, index);
                                    index += 8;

                                    vv.unknownTransactionId = EndianUtilities.ToUInt64LittleEndian(tdat, index);
                                    index += 8;

                                    wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                    index += 1;
                                    b = EndianUtilities.ToByteArray(tdat, index, wip[0]);
                                    vv.size = PropertyReader.ReadVariableProperty(b, wip[0]);
                                    index += b.Length;
                                    index += 4;

                                    vv.partitionType = EndianUtilities.ToByteArray(tdat, index, 1);
                                    index += 1;

                                    vv.guid = EndianUtilities.ToGuidBigEndian(tdat, index);
                                    index += 16;

                                    // Optional fields depend on the extension flag byte. 0x08 wins
                                    // over 0x20, 0x80 adds the column size and 0x02 adds the mount
                                    // hint, read in that order.
                                    if ((ev.flags[0] & 0x08) != 0)
                                    {
                                        wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                        index += 1;
                                        b = EndianUtilities.ToByteArray(tdat, index, wip[0]);
                                        vv.id1 = PropertyReader.ReadVariableProperty(b, wip[0]);
                                        index += b.Length;
                                    }
                                    else if ((ev.flags[0] & 0x20) != 0)
                                    {
                                        wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                        index += 1;
                                        b = EndianUtilities.ToByteArray(tdat, index, wip[0]);
                                        vv.id2 = PropertyReader.ReadVariableProperty(b, wip[0]);
                                        index += b.Length;
                                    }

                                    if ((ev.flags[0] & 0x80) != 0)
                                    {
                                        wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                        index += 1;
                                        b = EndianUtilities.ToByteArray(tdat, index, wip[0]);
                                        vv.columnSizeLba = PropertyReader.ReadVariableProperty(b, wip[0]);
                                        index += b.Length;
                                    }

                                    if ((ev.flags[0] & 0x02) != 0)
                                    {
                                        wip = EndianUtilities.ToByteArray(tdat, index, 1);
                                        index += 1;
                                        s = EndianUtilities.BytesToString(tdat, index, wip[0]);
                                        vv.mountHint = s;
                                    }

                                    volumeDefinitions.Add(vv);
                                    VblkRecord vr = new VblkRecord() { Header = vh, Extension = ev, Record = vv };
                                    vblkRecords.Add(vr);
                                }

                                // Moves to the next 128-byte slot whatever type was decoded.
                                vblkCount += 1;
                            }
                            }
                            catch (ArgumentException)
                            {
                                // A record whose field lengths run past the end of its block ends the record list.
                            }
                            catch (IndexOutOfRangeException)
                            {
                                // A record whose field lengths run past the end of its block ends the record list.
                            }

                        }
                        else
                        {
                            // Missing database header marks the disk invalid. The layout lists
                            // then stay null because the block below is skipped.
                            isValid = false;
                        }
                        #region Layout Parsing
                        // Unlike the Disk constructor, layouts are built only when the database
                        // header was found. A disk with no volume records yields two empty lists.
                        if (isValid)
                        {
                            vblkLayouts = new List<VblkLayout>();
                            dynamicVolumes = new List<DynamicVolume>();
                            // Iterate through volume objects defintions

                            var volumeObjects = vblkRecords.Where(r => r.Record.GetType() == typeof(VolumeVblk));
                            foreach (var volumeRecord in volumeObjects)
                            {
                                // Create layout object
                                VblkLayout vblkLayout = new VblkLayout();
                                // Get Volume Vblk object from database
                                VolumeVblk currVolumeVblk = (VolumeVblk)volumeRecord.Record;
                                // Get Component Vblk object from database
                                List<ComponentVblk> currComponentVblks = componentCefintions.Where(comp => comp.volumeId == currVolumeVblk.objectId).ToList();
                                // For each component object, find component and all corresponding partitions
                                foreach (var comp in currComponentVblks)
                                {
                                    var currPartitions = partitionDefintions.Where(part => part.componentId == comp.objectId).ToList();
                                    foreach (var part in currPartitions)
                                    {
                                        var currDisk1Vblks = disk1Defintions.Where(d => d.objectId == part.diskId).ToList();
                                        var currDisk2Vblks = disk2Defintions.Where(d => d.objectId == part.diskId).ToList();
                                        vblkLayout.DiskV1List.AddRange(currDisk1Vblks);
                                        vblkLayout.DiskV2List.AddRange(currDisk2Vblks);
                                    }
                                    vblkLayout.PartitionList.AddRange(currPartitions);
                                }
                                vblkLayout.ComponentList.AddRange(currComponentVblks);
                                vblkLayout.Volume = currVolumeVblk;
                                vblkLayouts.Add(vblkLayout);
                                if(vblkLayout != null)
                                {
                                    // Logs once per volume, just before its layout is parsed.
                                    Utilities.log("Parsing dynamic disk layout...");
                                    dynamicVolumes.Add(DynamicVolume.ParseLayout(vblkLayout));
                                }
                            }
                        }
                        #endregion
                    }
                    else
                    {
                        // Missing TOCBLOCK marks the disk invalid. privHead stays set, while
                        // tocBlock, vmdb and both lists stay at their defaults.
                        isValid = false;
                    }
                    #endregion
                }
                else
                {
                    // Missing PRIVHEAD marks the disk invalid with every other field left at its
                    // default.
                    isValid = false;
                }
            }
        }
        #endregion
    }
}
