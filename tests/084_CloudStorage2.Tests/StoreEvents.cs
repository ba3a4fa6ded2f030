using System.Collections.Generic;

namespace CloudStorage2.Tests
{
    /// <summary>
    /// The events a component hands on from its engine, kept as the component's handlers would see them.
    /// </summary>
    internal sealed class StoreEvents : QuietEvents, IFragmentEvents, IFragmentListEvents
    {
        public readonly List<string> Buckets = new List<string>();
        public readonly List<string> Objects = new List<string>();
        public readonly List<string> Prefixes = new List<string>();
        public readonly List<string> Parts = new List<string>();
        public readonly Dictionary<string, string> Metadata = new Dictionary<string, string>();

        public void FireBucketList(string bucketName, string creationDate, string ownerId, string ownerName) { Buckets.Add(bucketName); }
        public void FireMetadataList(string name, string value) { Metadata[name] = value; }
        public void FireObjectList(string bucketName, string objectName, string lastModified, long size, string eTag, string ownerId, string ownerName, string uploadId, string versionId, bool latestVersion, bool deleted) { Objects.Add(objectName + ":" + size); }
        public void FirePrefixList(string bucketName, string prefix) { Prefixes.Add(prefix); }
        public void FirePartList(int partNumber, string objectName, string lastModified, long size, string eTag, string ownerId, string ownerName) { Parts.Add(partNumber + ":" + size); }
        public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) { }
    }

    /// <summary>
    /// The transfer, log and TLS events that every engine hands on and the tests do not look at.
    /// </summary>
    internal abstract class QuietEvents
    {
        public void FireEndTransfer(int direction) { }
        public void FireError(int errorCode, string description) { }
        public void FireHeader(string field, string value) { }
        public void FireLog(int logLevel, string message, string logType) { }
        public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) { }
        public void FireStartTransfer(int direction) { }
        public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) { }
        public void FireSSLStatus(string message) { }
        public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) { }
    }
}
