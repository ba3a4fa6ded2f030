using System;
using CloudStorage2;

namespace nsoftware.@async.CloudStorage {
  partial class IBMStorage {
    // The same operations as the guarded versions the public methods now run (IBMStorage.AsyncMethodsCToE.cs,
    // IBMStorage.AsyncMethodsGToR.cs, or the methods of IBMStorage.MethodsAToIAndPropertiesOToV.cs themselves); this generation reads the
    // engine's LastError after each call.
        public async System.Threading.Tasks.Task AbortMultipartUpload(string objectName, string uploadId, System.Threading.CancellationToken cancellationToken)
        {
            try {
                // Completion alone does not mean success. LastError must be inspected after the
                // await, because a failed request can still finish without throwing.
                await obj.AbortMultipartUpload(objectName, uploadId, cancellationToken);
                if (obj != null && obj.LastError != null) {
                    // Raised before the throw so that handlers attached to the exception event are
                    // notified even if the caller swallows the exception.
                    ReportEventError(obj.LastError);
                    throw new CloudStorageException(obj.LastError, "IBMStorage");
                }
            } catch (CodecException ex) {
                throw new CloudStorageException(ex, "IBMStorage");
            }
        }

        public async System.Threading.Tasks.Task AddMetadata(string name, string value, System.Threading.CancellationToken cancellationToken)
        {
            try {
                await obj.AddMetadata(name, value, cancellationToken);
                if (obj != null && obj.LastError != null) {
                    ReportEventError(obj.LastError);
                    throw new CloudStorageException(obj.LastError, "IBMStorage");
                }
            } catch (CodecException ex) {
                throw new CloudStorageException(ex, "IBMStorage");
            }
        }

        public async System.Threading.Tasks.Task AddQueryParam(string name, string value, System.Threading.CancellationToken cancellationToken)
        {
            try {
                await obj.AddQueryParam(name, value, cancellationToken);
                if (obj != null && obj.LastError != null) {
                    ReportEventError(obj.LastError);
                    throw new CloudStorageException(obj.LastError, "IBMStorage");
                }
            } catch (CodecException ex) {
                throw new CloudStorageException(ex, "IBMStorage");
            }
        }

        public async System.Threading.Tasks.Task<bool> BucketExists(System.Threading.CancellationToken cancellationToken)
        {
            try {
                // The result is held in a local until LastError has been checked, so a failed call
                // never returns a value.
                bool _retval = await obj.BucketExists(cancellationToken);
                if (obj.LastError != null) {
                    ReportEventError(obj.LastError);
                    throw new CloudStorageException(obj.LastError, "IBMStorage");
                }
                return _retval;
            } catch (CodecException ex) {
                throw new CloudStorageException(ex, "IBMStorage");
            }
        }

        public async System.Threading.Tasks.Task<bool> CheckVersioningEnabled(System.Threading.CancellationToken cancellationToken)
        {
            try {
                bool _retval = await obj.CheckVersioningEnabled(cancellationToken);
                if (obj.LastError != null) {
                    ReportEventError(obj.LastError);
                    throw new CloudStorageException(obj.LastError, "IBMStorage");
                }
                return _retval;
            } catch (CodecException ex) {
                throw new CloudStorageException(ex, "IBMStorage");
            }
        }

        public async System.Threading.Tasks.Task CompleteMultipartUpload(string objectName, string uploadId, System.Threading.CancellationToken cancellationToken)
        {
            try {
                await obj.CompleteMultipartUpload(objectName, uploadId, cancellationToken);
                if (obj != null && obj.LastError != null) {
                    ReportEventError(obj.LastError);
                    throw new CloudStorageException(obj.LastError, "IBMStorage");
                }
            } catch (CodecException ex) {
                throw new CloudStorageException(ex, "IBMStorage");
            }
        }

        public async System.Threading.Tasks.Task<string> Config(string configurationString, System.Threading.CancellationToken cancellationToken)
        {
            try {
                string _retval = await obj.Config(configurationString, cancellationToken);
                if (obj.LastError != null) {
                    ReportEventError(obj.LastError);
                    throw new CloudStorageException(obj.LastError, "IBMStorage");
                }
                return _retval;
            } catch (CodecException ex) {
                throw new CloudStorageException(ex, "IBMStorage");
            }
        }

        public async System.Threading.Tasks.Task CopyObject(string srcObjectName, string destBucket, string destObjectName, System.Threading.CancellationToken cancellationToken)
        {
            try {
                await obj.CopyObject(srcObjectName, destBucket, destObjectName, cancellationToken);
                if (obj != null && obj.LastError != null) {
                    ReportEventError(obj.LastError);
                    throw new CloudStorageException(obj.LastError, "IBMStorage");
                }
            } catch (CodecException ex) {
                throw new CloudStorageException(ex, "IBMStorage");
            }
        }

        public async System.Threading.Tasks.Task CopyPart(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId, System.Threading.CancellationToken cancellationToken)
        {
            try {
                await obj.CopyPart(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId, cancellationToken);
                if (obj != null && obj.LastError != null) {
                    ReportEventError(obj.LastError);
                    throw new CloudStorageException(obj.LastError, "IBMStorage");
                }
            } catch (CodecException ex) {
                throw new CloudStorageException(ex, "IBMStorage");
            }
        }

        public async System.Threading.Tasks.Task CreateBucket(System.Threading.CancellationToken cancellationToken)
        {
            try {
                await obj.CreateBucket(cancellationToken);
                if (obj != null && obj.LastError != null) {
                    ReportEventError(obj.LastError);
                    throw new CloudStorageException(obj.LastError, "IBMStorage");
                }
            } catch (CodecException ex) {
                throw new CloudStorageException(ex, "IBMStorage");
            }
        }

        public async System.Threading.Tasks.Task CreateObject(string objectName, System.Threading.CancellationToken cancellationToken)
        {
            try {
                await obj.CreateObject(objectName, cancellationToken);
                if (obj != null && obj.LastError != null) {
                    ReportEventError(obj.LastError);
                    throw new CloudStorageException(obj.LastError, "IBMStorage");
                }
            } catch (CodecException ex) {
                throw new CloudStorageException(ex, "IBMStorage");
            }
        }

        public async System.Threading.Tasks.Task DeleteBucket(System.Threading.CancellationToken cancellationToken)
        {
            try {
                await obj.DeleteBucket(cancellationToken);
                if (obj != null && obj.LastError != null) {
                    ReportEventError(obj.LastError);
                    throw new CloudStorageException(obj.LastError, "IBMStorage");
                }
            } catch (CodecException ex) {
                throw new CloudStorageException(ex, "IBMStorage");
            }
        }

        public async System.Threading.Tasks.Task DeleteObject(string objectName, System.Threading.CancellationToken cancellationToken)
        {
            try {
                await obj.DeleteObject(objectName, cancellationToken);
                if (obj != null && obj.LastError != null) {
                    ReportEventError(obj.LastError);
                    throw new CloudStorageException(obj.LastError, "IBMStorage");
                }
            } catch (CodecException ex) {
                throw new CloudStorageException(ex, "IBMStorage");
            }
        }

        public async System.Threading.Tasks.Task DisableVersioning(System.Threading.CancellationToken cancellationToken)
        {
            try {
                await obj.DisableVersioning(cancellationToken);
                if (obj != null && obj.LastError != null) {
                    ReportEventError(obj.LastError);
                    throw new CloudStorageException(obj.LastError, "IBMStorage");
                }
            } catch (CodecException ex) {
                throw new CloudStorageException(ex, "IBMStorage");
            }
        }

        public async System.Threading.Tasks.Task DoEvents(System.Threading.CancellationToken cancellationToken)
        {
            try {
                await obj.DoEvents(cancellationToken);
                if (obj != null && obj.LastError != null) {
                    ReportEventError(obj.LastError);
                    throw new CloudStorageException(obj.LastError, "IBMStorage");
                }
            } catch (CodecException ex) {
                throw new CloudStorageException(ex, "IBMStorage");
            }
        }

        public async System.Threading.Tasks.Task EnableVersioning(System.Threading.CancellationToken cancellationToken)
        {
            try {
                await obj.EnableVersioning(cancellationToken);
                if (obj != null && obj.LastError != null) {
                    ReportEventError(obj.LastError);
                    throw new CloudStorageException(obj.LastError, "IBMStorage");
                }
            } catch (CodecException ex) {
                throw new CloudStorageException(ex, "IBMStorage");
            }
        }

        public async System.Threading.Tasks.Task<string> GetBucketLocation(System.Threading.CancellationToken cancellationToken)
        {
            try {
                string _retval = await obj.GetBucketLocation(cancellationToken);
                if (obj.LastError != null) {
                    ReportEventError(obj.LastError);
                    throw new CloudStorageException(obj.LastError, "IBMStorage");
                }
                return _retval;
            } catch (CodecException ex) {
                throw new CloudStorageException(ex, "IBMStorage");
            }
        }

        public async System.Threading.Tasks.Task<string> GetLink(string objectName, int expires, System.Threading.CancellationToken cancellationToken)
        {
            try {
                string _retval = await obj.GetLink(objectName, expires, cancellationToken);
                if (obj.LastError != null) {
                    ReportEventError(obj.LastError);
                    throw new CloudStorageException(obj.LastError, "IBMStorage");
                }
                return _retval;
            } catch (CodecException ex) {
                throw new CloudStorageException(ex, "IBMStorage");
            }
        }

        public async System.Threading.Tasks.Task GetObject(string objectName, System.Threading.CancellationToken cancellationToken)
        {
            try {
                await obj.GetObject(objectName, cancellationToken);
                if (obj != null && obj.LastError != null) {
                    ReportEventError(obj.LastError);
                    throw new CloudStorageException(obj.LastError, "IBMStorage");
                }
            } catch (CodecException ex) {
                throw new CloudStorageException(ex, "IBMStorage");
            }
        }

        public async System.Threading.Tasks.Task GetObjectInfo(string objectName, System.Threading.CancellationToken cancellationToken)
        {
            try {
                await obj.GetObjectInfo(objectName, cancellationToken);
                if (obj != null && obj.LastError != null) {
                    ReportEventError(obj.LastError);
                    throw new CloudStorageException(obj.LastError, "IBMStorage");
                }
            } catch (CodecException ex) {
                throw new CloudStorageException(ex, "IBMStorage");
            }
        }

        public async System.Threading.Tasks.Task Interrupt(System.Threading.CancellationToken cancellationToken)
        {
            try {
                await obj.Interrupt(cancellationToken);
                if (obj != null && obj.LastError != null) {
                    ReportEventError(obj.LastError);
                    throw new CloudStorageException(obj.LastError, "IBMStorage");
                }
            } catch (CodecException ex) {
                throw new CloudStorageException(ex, "IBMStorage");
            }
        }

  }
}
