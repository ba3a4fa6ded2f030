using System;
using System.Reflection;
using DiscUtils.Partitions;

namespace IxlebexVDL.Partitions
{
    /// <summary>
    /// The library's creation of a GPT partition that keeps a given unique partition GUID (used
    /// when a disk is cloned with its partition ids).
    /// </summary>
    public static class GuidPartitionTableExtensions
    {
        public static int Create(this GuidPartitionTable table, long startSector, long endSector, Guid type, long attributes, string name, Guid identity)
        {
            int index = table.Create(startSector, endSector, type, attributes, name);
            byte[] created = table.Partitions[index].ToGuidPartitionInfo().Identity.ToByteArray();
            var entries = (byte[])typeof(GuidPartitionTable).GetField("_entryBuffer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(table);
            for (int offset = 0; offset + 128 <= entries.Length; offset += 128)
            {
                bool same = true;
                for (int i = 0; i < 16 && same; i++)
                    same = entries[offset + 16 + i] == created[i];
                if (same)
                {
                    identity.ToByteArray().CopyTo(entries, offset + 16);
                    typeof(GuidPartitionTable).GetMethod("Write", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(table, null);
                    break;
                }
            }
            return index;
        }

        private static GuidPartitionInfo ToGuidPartitionInfo(this PartitionInfo info)
        {
            return (GuidPartitionInfo)info;
        }
    }
}
