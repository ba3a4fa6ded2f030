/*
 * Holds storage metadata records as mutable objects. Each text field lives in a private
 * TextBuilder3 and is read and written through a get/set pair. ObjectHeaders keeps a meta and an
 * extra header, StorageObject describes one stored object, BlockEntry describes one block by
 * index, size, path, hash and location, and StringPair2 holds two strings with an ordering over
 * them. Every class implements ICloneable, but ObjectHeaders, BlockEntry and StringPair2 clone
 * with MemberwiseClone, while StorageObject builds its copy field by field. Every constructor
 * creates its builders before any setter touches them.
 */
using System;
namespace CloudStorage2
{
    internal sealed class ObjectHeaders : ICloneable
    {
        private TextBuilder3 metaHeader;
        private TextBuilder3 extraHeader;
        public ObjectHeaders()
        {
            metaHeader = new TextBuilder3();
            extraHeader = new TextBuilder3();
        }
        /// <summary>
        /// The meta value goes through SetMetaHeader rather than straight to the builder, so text
        /// given to this constructor loses its "x-amz-meta-" or "x-goog-meta-" prefix just as a
        /// later set would.
        /// </summary>
        public ObjectHeaders(string meta, string extra)
        {
            metaHeader = new TextBuilder3();
            extraHeader = new TextBuilder3();
            SetMetaHeader(meta);
            SetExtraHeader(extra);
        }
        public string GetMetaHeader()
        {
            return metaHeader.AsString();
        }
        public void SetMetaHeader(string value)
        {
            metaHeader.SetTo(value);
            // The prefix lengths match the counts passed to DropStart: "x-amz-meta-" has 11 characters and
            // "x-goog-meta-" has 12. Values with neither prefix are stored as given.
            if(metaHeader.StartsWithIgnoreCase("x-amz-meta-"))
            {
                metaHeader.DropStart(11);
            }
            else
            {
                if(metaHeader.StartsWithIgnoreCase("x-goog-meta-"))
                {
                    metaHeader.DropStart(12);
                }
            }
        }
        public string GetExtraHeader()
        {
            return extraHeader.AsString();
        }
        public void SetExtraHeader(string value)
        {
            extraHeader.SetTo(value);
        }
        /// <summary>
        /// MemberwiseClone copies the two field references, so the clone and the original share the
        /// same TextBuilder3 instances; a SetMetaHeader or SetExtraHeader on either one is seen
        /// through both.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
    /// <summary>
    /// Describes one stored object with folder and public flags, a long size and eight text fields,
    /// each behind its own TextBuilder3.
    /// </summary>
    internal sealed class StorageObject : ICloneable
    {
        private bool isFolder;
        private bool isPublic;
        private long size;
        private TextBuilder3 contentType;
        private TextBuilder3 owner;
        private TextBuilder3 key;
        private TextBuilder3 storageClass;
        private TextBuilder3 lastModified;
        private TextBuilder3 cacheControl;
        private TextBuilder3 contentEncoding;
        private TextBuilder3 versionId;
        public StorageObject()
        {
            contentType = new TextBuilder3();
            owner = new TextBuilder3();
            key = new TextBuilder3();
            storageClass = new TextBuilder3();
            lastModified = new TextBuilder3();
            cacheControl = new TextBuilder3();
            contentEncoding = new TextBuilder3();
            versionId = new TextBuilder3();
            // Reset runs after every builder is created because it calls Reset on each one. Calling it
            // earlier would dereference null fields.
            Reset();
        }
        public StorageObject(string objectKey, string objectOwner, long objectSize, string objectCacheControl, string objectContentType, string objectLastModified, string objectStorageClass, string objectContentEncoding)
        {
            contentType = new TextBuilder3();
            owner = new TextBuilder3();
            key = new TextBuilder3();
            storageClass = new TextBuilder3();
            lastModified = new TextBuilder3();
            cacheControl = new TextBuilder3();
            contentEncoding = new TextBuilder3();
            versionId = new TextBuilder3();
            // Reset runs before the setters, so isFolder ends up false and isPublic true.
            // versionId has no parameter here and stays as Reset leaves it; the setters below then
            // fill the seven given strings and the size.
            Reset();
            SetKey(objectKey);
            SetOwner(objectOwner);
            SetSize(objectSize);
            SetCacheControl(objectCacheControl);
            SetContentType(objectContentType);
            SetLastModified(objectLastModified);
            SetStorageClass(objectStorageClass);
            SetContentEncoding(objectContentEncoding);
        }
        /// <summary>
        /// Restores the defaults: folder false, public true, size zero, and Reset called on each of
        /// the eight builders. A new object therefore counts as public until SetPublic(false) is
        /// called.
        /// </summary>
        public void Reset()
        {
            isFolder = false;
            isPublic = true;
            size = 0L;
            contentType.Reset();
            owner.Reset();
            key.Reset();
            storageClass.Reset();
            lastModified.Reset();
            cacheControl.Reset();
            contentEncoding.Reset();
            versionId.Reset();
        }
        public bool IsFolder()
        {
            return isFolder;
        }
        public void SetFolder(bool value)
        {
            isFolder = value;
        }
        public string GetContentType()
        {
            return contentType.AsString();
        }
        public void SetContentType(string value)
        {
            contentType.SetTo(value);
        }
        public string GetOwner()
        {
            return owner.AsString();
        }
        public void SetOwner(string value)
        {
            owner.SetTo(value);
        }
        public bool IsPublic()
        {
            return isPublic;
        }
        public void SetPublic(bool value)
        {
            isPublic = value;
        }
        public string GetKey()
        {
            return key.AsString();
        }
        public void SetKey(string value)
        {
            key.SetTo(value);
        }
        public string GetStorageClass()
        {
            return storageClass.AsString();
        }
        public void SetStorageClass(string value)
        {
            storageClass.SetTo(value);
        }
        public string GetLastModified()
        {
            return lastModified.AsString();
        }
        public void SetLastModified(string value)
        {
            lastModified.SetTo(value);
        }
        public long GetSize()
        {
            return size;
        }
        public void SetSize(long value)
        {
            size = value;
        }
        public string GetCacheControl()
        {
            return cacheControl.AsString();
        }
        public void SetCacheControl(string value)
        {
            cacheControl.SetTo(value);
        }
        public string GetContentEncoding()
        {
            return contentEncoding.AsString();
        }
        public void SetContentEncoding(string value)
        {
            contentEncoding.SetTo(value);
        }
        public string GetVersionId()
        {
            return versionId.AsString();
        }
        public void SetVersionId(string value)
        {
            versionId.SetTo(value);
        }
        /// <summary>
        /// The clone gets its own TextBuilder3 instances holding the same text, while the bool and
        /// long fields are copied by value.
        /// </summary>
        public object Clone()
        {
            // The eight-argument constructor carries over the key, owner, size and five other
            // strings, but it also runs Reset. Without the next three lines the copy would always
            // report isFolder false, isPublic true and whatever versionId Reset leaves.
            StorageObject copy = new StorageObject(GetKey(), GetOwner(), size, GetCacheControl(), GetContentType(), GetLastModified(), GetStorageClass(), GetContentEncoding());
            copy.isFolder = isFolder;
            copy.isPublic = isPublic;
            copy.versionId.SetTo(versionId.AsString());
            return copy;
        }
    }
    internal sealed class BlockEntry : ICloneable
    {
        private int blockIndex;
        private long blockSize;
        private TextBuilder3 name;
        private TextBuilder3 path;
        private TextBuilder3 hash;
        private TextBuilder3 contentMd5;
        private TextBuilder3 location;
        /// <summary>
        /// blockIndex and blockSize are not assigned here, so they keep the zero default that C#
        /// gives int and long fields.
        /// </summary>
        public BlockEntry()
        {
            name = new TextBuilder3();
            path = new TextBuilder3();
            hash = new TextBuilder3();
            contentMd5 = new TextBuilder3();
            location = new TextBuilder3();
        }
        /// <summary>
        /// The parameter order differs from the field order: index, path, hash, size, name,
        /// location, then contentMd5. The string parameters share a type, so a caller that swaps
        /// two of them still compiles but stores each value in the wrong field.
        /// </summary>
        public BlockEntry(int index, string blockPath, string blockHash, long size, string blockName, string blockLocation, string blockContentMd5)
        {
            name = new TextBuilder3();
            path = new TextBuilder3();
            hash = new TextBuilder3();
            contentMd5 = new TextBuilder3();
            location = new TextBuilder3();
            blockIndex = index;
            path.SetTo(blockPath);
            hash.SetTo(blockHash);
            blockSize = size;
            name.SetTo(blockName);
            location.SetTo(blockLocation);
            contentMd5.SetTo(blockContentMd5);
        }
        public string GetName()
        {
            return name.AsString();
        }
        public string GetPath()
        {
            return path.AsString();
        }
        public string GetHash()
        {
            return hash.AsString();
        }
        public string GetContentMd5()
        {
            return contentMd5.AsString();
        }
        public string GetLocation()
        {
            return location.AsString();
        }
        public int GetBlockIndex()
        {
            return blockIndex;
        }
        public long GetBlockSize()
        {
            return blockSize;
        }
        public void SetName(string value)
        {
            name.SetTo(value);
        }
        public void SetPath(string value)
        {
            path.SetTo(value);
        }
        public void SetHash(string value)
        {
            hash.SetTo(value);
        }
        public void SetContentMd5(string value)
        {
            contentMd5.SetTo(value);
        }
        public void SetLocation(string value)
        {
            location.SetTo(value);
        }
        public void SetBlockIndex(int value)
        {
            blockIndex = value;
        }
        public void SetBlockSize(long value)
        {
            blockSize = value;
        }
        /// <summary>
        /// This is the same shallow copy as in ObjectHeaders. Index and size are copied by value,
        /// but the five builders are shared, so a later SetName, SetPath or similar call on the
        /// clone also changes the original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
    /// <summary>
    /// Unlike the other three classes this one is not sealed, and its Clone is virtual, so a
    /// subclass can override the copy.
    /// </summary>
    internal class StringPair2 : ICloneable
    {
        private TextBuilder3 first;
        private TextBuilder3 second;
        public StringPair2()
        {
            first = new TextBuilder3();
            second = new TextBuilder3();
        }
        public StringPair2(string firstValue, string secondValue)
        {
            first = new TextBuilder3();
            second = new TextBuilder3();
            first.SetTo(firstValue);
            second.SetTo(secondValue);
        }
        public string GetFirst()
        {
            return first.AsString();
        }
        public void SetFirst(string value)
        {
            first.SetTo(value);
        }
        /// <summary>
        /// Passes the value and the index to SetToStart on the first builder; the second builder is
        /// not touched.
        /// </summary>
        public void SetFirstAt(string value, int index)
        {
            first.SetToStart(value, index);
        }
        /// <summary>
        /// Despite the two arguments, only first changes: both are handed to ReplaceAll on the
        /// first builder, and second keeps its text.
        /// </summary>
        public void SetFirstAndSecond(string value, string other)
        {
            first.ReplaceAll(value, other);
        }
        public string GetSecond()
        {
            return second.AsString();
        }
        public void SetSecond(string value)
        {
            second.SetTo(value);
        }
        /// <summary>
        /// The field is cleared with Reset and then given the value with AppendInteger.
        /// </summary>
        public void ResetSecond(int value)
        {
            second.Reset();
            second.AppendInteger(value);
        }
        /// <summary>
        /// Sets second through SetToNumber with a long. ResetSecond, by contrast, takes an int and
        /// goes through Reset and AppendInteger.
        /// </summary>
        public void SetSecondOffset(long value)
        {
            second.SetToNumber(value);
        }
        public virtual object Clone()
        {
            return MemberwiseClone();
        }
        /// <summary>
        /// Calls Add on the second builder, whereas SetSecond calls SetTo.
        /// </summary>
        internal void AppendSecond(string value)
        {
            second.Add(value);
        }
        /// <summary>
        /// Reads the other pair's private builders directly, which C# allows within the same class.
        /// A null other throws NullReferenceException before any comparison is made.
        /// </summary>
        internal int CompareWith(StringPair2 other, bool ignoreCase)
        {
            return CompareParts(first.AsString(), second.AsString(), other.first.AsString(), other.second.AsString(), ignoreCase);
        }
        /// <summary>
        /// Orders pairs by their first strings and looks at the second strings only on a tie, using
        /// the same case mode for both. For example, ("a", "2") against ("a", "1") ties on "a", so
        /// the result comes from comparing "2" with "1". ("a", "2") against ("b", "1") returns the
        /// first comparison and never reads the seconds.
        /// </summary>
        internal static int CompareParts(string firstA, string secondA, string firstB, string secondB, bool ignoreCase)
        {
            int ret;
            ret = ignoreCase ? TextBuilder3.CompareIgnoreCase(firstA, firstB) : TextBuilder3.CompareExact(firstA, firstB);
            // A nonzero first result is returned unchanged, so the seconds decide only when the
            // firsts compare equal.
            return ret != 0 ? ret : ignoreCase ? TextBuilder3.CompareIgnoreCase(secondA, secondB) : TextBuilder3.CompareExact(secondA, secondB);
        }
    }
}
