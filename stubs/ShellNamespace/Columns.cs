// Stand-in for the shell's column handlers (SHCOLUMNID, IShellFolder2 details): the columns of a
// file-system folder are Name, Size, Type and Date modified, read from this machine's files.
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace Cysaren.Shell
{
    public struct SHCOLUMNID : IEquatable<SHCOLUMNID>
    {
        private const int CustomBase = 0x10000;
        private readonly int index;

        private SHCOLUMNID(int pIndex) { index = pIndex; }

        public int Index { get { return index; } }

        public static readonly SHCOLUMNID ShellColumnInvalid = new SHCOLUMNID(-1);
        public static readonly SHCOLUMNID ShellColumnName = new SHCOLUMNID(0);
        public static readonly SHCOLUMNID ShellColumnSize = new SHCOLUMNID(1);
        public static readonly SHCOLUMNID ShellColumnType = new SHCOLUMNID(2);
        public static readonly SHCOLUMNID ShellColumnDateModified = new SHCOLUMNID(3);
        public static readonly SHCOLUMNID ShellColumnVolumeFreeSize = new SHCOLUMNID(4);

        public static SHCOLUMNID FromInt(int pIndex) { return new SHCOLUMNID(CustomBase + pIndex); }

        public static SHCOLUMNID FromShellIndex(int pIndex) { return new SHCOLUMNID(pIndex); }

        public bool IsInvalid() { return index < 0; }

        public bool IsCustomId() { return index >= CustomBase; }

        public bool Equals(SHCOLUMNID other) { return index == other.index; }

        public override bool Equals(object obj) { return obj is SHCOLUMNID && Equals((SHCOLUMNID)obj); }

        public override int GetHashCode() { return index; }

        public static bool operator ==(SHCOLUMNID a, SHCOLUMNID b) { return a.index == b.index; }

        public static bool operator !=(SHCOLUMNID a, SHCOLUMNID b) { return a.index != b.index; }
    }

    public static class FileSystemColumns
    {
        public static readonly string[] Names = { "Name", "Size", "Type", "Date modified" };
        public static readonly int[] Widths = { 200, 80, 120, 140 };

        public static int Count { get { return Names.Length; } }

        public static HorizontalAlignment Alignment(int pIndex) { return pIndex == 1 ? HorizontalAlignment.Right : HorizontalAlignment.Left; }

        public static object GetValue(string pPath, int pIndex)
        {
            bool isFolder = Directory.Exists(pPath);
            switch (pIndex)
            {
                case 0:
                    return Path.GetFileName(pPath.TrimEnd('/')) is string n && n.Length > 0 ? n : pPath;
                case 1:
                    return isFolder || !File.Exists(pPath) ? (object)null : new FileInfo(pPath).Length;
                case 2:
                    return TypeName(pPath, isFolder);
                case 3:
                    return isFolder ? Directory.GetLastWriteTime(pPath) : File.GetLastWriteTime(pPath);
            }
            return null;
        }

        public static string TypeName(string pPath, bool pIsFolder)
        {
            if (pIsFolder)
                return "File folder";
            string ext = Path.GetExtension(pPath);
            return string.IsNullOrEmpty(ext) ? "File" : ext.TrimStart('.').ToUpperInvariant() + " File";
        }

        public static string GetText(string pPath, int pIndex)
        {
            object value = GetValue(pPath, pIndex);
            if (value == null)
                return string.Empty;
            if (value is long)
            {
                long kb = ((long)value + 1023) / 1024;
                return kb.ToString("N0", CultureInfo.CurrentCulture) + " KB";
            }
            if (value is DateTime)
                return ((DateTime)value).ToString("g", CultureInfo.CurrentCulture);
            return value.ToString();
        }

        /// <summary>
        /// Compares two entries of one folder by a column; folders come before files.
        /// </summary>
        public static int Compare(string pFirst, string pSecond, int pIndex)
        {
            bool d1 = Directory.Exists(pFirst), d2 = Directory.Exists(pSecond);
            if (d1 != d2)
                return d1 ? -1 : 1;
            object v1 = GetValue(pFirst, pIndex), v2 = GetValue(pSecond, pIndex);
            int result;
            if (v1 is IComparable && v2 != null && v1.GetType() == v2.GetType() && !(v1 is string))
                result = ((IComparable)v1).CompareTo(v2);
            else
                result = string.Compare(Convert.ToString(v1, CultureInfo.CurrentCulture), Convert.ToString(v2, CultureInfo.CurrentCulture), StringComparison.CurrentCultureIgnoreCase);
            if (result == 0 && pIndex != 0)
                result = Compare(pFirst, pSecond, 0);
            return result;
        }
    }
}
