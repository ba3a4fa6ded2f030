using System;
namespace CloudStorage2
{
    /// <summary>
    /// Holds one object's custom metadata header alongside an extra header. SetMetaHeader stores
    /// the value with either provider prefix handled as described there.
    /// </summary>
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
        /// The builders must exist before the setters run, because the setters call into them.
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
            return metaHeader.t();
        }
        public void SetMetaHeader(string value)
        {
            metaHeader.y(value);
            // The prefix lengths match the counts passed to G: "x-amz-meta-" has 11 characters and
            // "x-goog-meta-" has 12. Values with neither prefix are stored as given.
            if(metaHeader.b("x-amz-meta-"))
            {
                // 11 is the length of "x-amz-meta-". If the prefix changes, this count must change
                // with it.
                metaHeader.G(11);
            }
            else
            {
                // This is checked only when the first prefix is absent, so at most one prefix is
                // handled per value.
                if(metaHeader.b("x-goog-meta-"))
                {
                    // 12 is the length of "x-goog-meta-".
                    metaHeader.G(12);
                }
            }
        }
        public string GetExtraHeader()
        {
            return extraHeader.t();
        }
        public void SetExtraHeader(string value)
        {
            extraHeader.y(value);
        }
        /// <summary>
        /// MemberwiseClone is shallow, so the clone and the original share the same two
        /// TextBuilder3 instances.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
    /// <summary>
    /// Holds the metadata of one stored object. Text fields live in TextBuilder3 instances, while
    /// the flags and size are plain values.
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
            // Reset runs after every builder is created because it calls K on each one. Calling it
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
            // Reset runs before the setters so that isFolder and isPublic get their defaults. The
            // setters then overwrite the text fields and the size.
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
        /// After Reset, isPublic is true rather than false, size is 0 and isFolder is false.
        /// versionId is also cleared here, even though no constructor argument sets it.
        /// </summary>
        public void Reset()
        {
            isFolder = false;
            isPublic = true;
            size = 0L;
            contentType.K();
            owner.K();
            key.K();
            storageClass.K();
            lastModified.K();
            cacheControl.K();
            contentEncoding.K();
            versionId.K();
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
            return contentType.t();
        }
        public void SetContentType(string value)
        {
            contentType.y(value);
        }
        public string GetOwner()
        {
            return owner.t();
        }
        public void SetOwner(string value)
        {
            owner.y(value);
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
            return key.t();
        }
        public void SetKey(string value)
        {
            key.y(value);
        }
        public string GetStorageClass()
        {
            return storageClass.t();
        }
        public void SetStorageClass(string value)
        {
            storageClass.y(value);
        }
        public string GetLastModified()
        {
            return lastModified.t();
        }
        public void SetLastModified(string value)
        {
            lastModified.y(value);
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
            return cacheControl.t();
        }
        public void SetCacheControl(string value)
        {
            cacheControl.y(value);
        }
        public string GetContentEncoding()
        {
            return contentEncoding.t();
        }
        public void SetContentEncoding(string value)
        {
            contentEncoding.y(value);
        }
        public string GetVersionId()
        {
            return versionId.t();
        }
        public void SetVersionId(string value)
        {
            versionId.y(value);
        }
        /// <summary>
        /// The clone gets its own TextBuilder3 instances holding the same text, while the bool and
        /// long fields are copied by value.
        /// </summary>
        public object Clone()
        {
            StorageObject copy = new StorageObject(GetKey(), GetOwner(), size, GetCacheControl(), GetContentType(), GetLastModified(), GetStorageClass(), GetContentEncoding());
            copy.isFolder = isFolder;
            copy.isPublic = isPublic;
            copy.versionId.y(versionId.t());
            return copy;
        }
    }
    /// <summary>
    /// Describes one upload block: its index, size, name, path, hash, content MD5 and location. The
    /// parameterless constructor leaves the index and size at 0.
    /// </summary>
    internal sealed class BlockEntry : ICloneable
    {
        private int blockIndex;
        private long blockSize;
        private TextBuilder3 name;
        private TextBuilder3 path;
        private TextBuilder3 hash;
        private TextBuilder3 contentMd5;
        private TextBuilder3 location;
        public BlockEntry()
        {
            name = new TextBuilder3();
            path = new TextBuilder3();
            hash = new TextBuilder3();
            contentMd5 = new TextBuilder3();
            location = new TextBuilder3();
        }
        public BlockEntry(int index, string blockPath, string blockHash, long size, string blockName, string blockLocation, string blockContentMd5)
        {
            name = new TextBuilder3();
            path = new TextBuilder3();
            hash = new TextBuilder3();
            contentMd5 = new TextBuilder3();
            location = new TextBuilder3();
            blockIndex = index;
            path.y(blockPath);
            hash.y(blockHash);
            blockSize = size;
            name.y(blockName);
            location.y(blockLocation);
            contentMd5.y(blockContentMd5);
        }
        public string GetName()
        {
            return name.t();
        }
        public string GetPath()
        {
            return path.t();
        }
        public string GetHash()
        {
            return hash.t();
        }
        public string GetContentMd5()
        {
            return contentMd5.t();
        }
        public string GetLocation()
        {
            return location.t();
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
            name.y(value);
        }
        public void SetPath(string value)
        {
            path.y(value);
        }
        public void SetHash(string value)
        {
            hash.y(value);
        }
        public void SetContentMd5(string value)
        {
            contentMd5.y(value);
        }
        public void SetLocation(string value)
        {
            location.y(value);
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
        /// This is a shallow copy, so the TextBuilder3 fields are shared between the clone and the
        /// original.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }
    }
    /// <summary>
    /// Holds a name/value pair that can be ordered against other pairs. Clone is virtual so that
    /// derived pairs can extend it.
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
            first.y(firstValue);
            second.y(secondValue);
        }
        public string GetFirst()
        {
            return first.t();
        }
        public void SetFirst(string value)
        {
            first.y(value);
        }
        public void SetFirstAt(string value, int index)
        {
            first.E(value, index);
        }
        public void SetFirstAndSecond(string value, string other)
        {
            first.n(value, other);
        }
        public string GetSecond()
        {
            return second.t();
        }
        public void SetSecond(string value)
        {
            second.y(value);
        }
        /// <summary>
        /// K runs twice here, first with no argument and then with the given value.
        /// </summary>
        public void ResetSecond(int value)
        {
            second.K();
            second.K(value);
        }
        public void SetSecondOffset(long value)
        {
            second.f(value);
        }
        /// <summary>
        /// This is a shallow copy, so both builders are shared with the original.
        /// </summary>
        public virtual object Clone()
        {
            return MemberwiseClone();
        }
        internal void AppendSecond(string value)
        {
            second.W(value);
        }
        /// <summary>
        /// Compares by first part, then by second part, with the same case mode for both.
        /// </summary>
        internal int CompareWith(StringPair2 other, bool ignoreCase)
        {
            return CompareParts(first.t(), second.t(), other.first.t(), other.second.t(), ignoreCase);
        }
        internal static int CompareParts(string firstA, string secondA, string firstB, string secondB, bool ignoreCase)
        {
            int ret;
            ret = ignoreCase ? TextBuilder3.dd(firstA, firstB) : TextBuilder3.@do(firstA, firstB);
            return ret != 0 ? ret : ignoreCase ? TextBuilder3.dd(secondA, secondB) : TextBuilder3.@do(secondA, secondB);
        }
    }
}
