using System.Collections.Generic;
using System.IO;
using DiscUtils;
using DiscUtils.Partitions;
using DiscUtils.Streams;

namespace IxlebexVDL.Partitions
{
    /// <summary>
    /// Builds the image of a GPT disk: the partition table areas of the source disk (protective
    /// MBR, primary header and entries before the first usable sector, the backup entries and
    /// header after the last one) with the content set for each partition at its place. A
    /// partition whose content is not set reads as absent.
    /// </summary>
    public class GuidPartitionedDiskBuilder
    {
        private readonly long capacity;
        private readonly int sectorSize;
        private readonly byte[] head;
        private readonly byte[] tail;
        private readonly long tailStart;
        private readonly Dictionary<int, SparseStream> contents = new Dictionary<int, SparseStream>();

        public GuidPartitionedDiskBuilder(VirtualDisk sourceDisk)
        {
            capacity = sourceDisk.Capacity;
            sectorSize = sourceDisk.SectorSize;
            PartitionTable = new GuidPartitionTable(sourceDisk);
            head = Read(sourceDisk.Content, 0, PartitionTable.FirstUsableSector * sectorSize);
            tailStart = (PartitionTable.LastUsableSector + 1) * sectorSize;
            tail = Read(sourceDisk.Content, tailStart, capacity - tailStart);
        }

        public GuidPartitionTable PartitionTable { get; }

        private static byte[] Read(Stream content, long start, long length)
        {
            var buffer = new byte[length];
            content.Position = start;
            int done = 0;
            while (done < length)
            {
                int n = content.Read(buffer, done, (int)length - done);
                if (n <= 0)
                    break;
                done += n;
            }
            return buffer;
        }

        public void SetPartitionContent(int index, PartitionInfo partition, SparseStream stream)
        {
            contents[index] = stream;
        }

        public SparseStream Build()
        {
            var extents = new List<BuilderExtent>
            {
                new BuilderBufferExtent(0, head),
                new BuilderBufferExtent(tailStart, tail),
            };
            foreach (var content in contents)
            {
                extents.Add(new BuilderSparseStreamExtent(PartitionTable.Partitions[content.Key].FirstSector * sectorSize, content.Value));
            }
            extents.Sort((a, b) => a.Start.CompareTo(b.Start));
            return new BuiltStream(capacity, extents);
        }
    }
}
