using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Security.Cryptography;
using System.Text;

namespace NUSClientPublic
{
    /// <summary>
    /// Complete is 0; the other values name where Download stopped: the destination checks, a
    /// remote exception type, a general failure or the checksum.
    /// </summary>
    public enum DownloadStatus
    {
        Complete = 0,
        DestinationNotAvailable,
        CannotDeleteExistingFile,
        CachingRelocationInProgress,
        NeededFileIsUpdating,
        InvalidCacheLocation,
        ProbeCacheLocationNotPresent,
        Failed,
        FailedCheckSum
    }

    public interface IUpdateService

    {
        void Hello();
        void Submit(string uuid, string url, string filename, string name, string sizeNeededInBytes, string kbs, string version, string architecture, string language, bool recache);
        List<string> ListAllUpdates();
        Dictionary<string, string> DownloadInfo(string uuid);
        DownloadStatus Download(string uuid, string location, string filename, long fileSize, string checksum, ref string destination);
    }


    public class UpdateService : IUpdateService
    {
        private const string UPDATE_SERVICE_CHANNEL = "UpdateService";
        /// <summary>
        /// Proxy set once in the constructor; every remote call, including each download block,
        /// goes through it.
        /// </summary>
        private readonly NUSPublic.UpdateService _o;

        /// <summary>
        /// The key goes into the custom client sink chained into the provider, but that provider
        /// only applies when this constructor creates the channel; an existing channel named
        /// UpdateService is reused as it is.
        /// </summary>
        public UpdateService(IPAddress ip, int port, string authenticationKey = "")
        {
            var branovikSink = new NUSPublic.BranovikClientSink();
            branovikSink.AuthenticationKey = authenticationKey;
            var clientSinkProvider = NUSPublic.SinkHelper.SetupClientSink(branovikSink);
            IChannel chanel = ChannelServices.GetChannel(UPDATE_SERVICE_CHANNEL);
            if (chanel == null)
            {
                var prop = new Dictionary<string, object>();
                prop.Add("port", "1500");
                prop.Add("name", UPDATE_SERVICE_CHANNEL);
                // 30000 ms is the timeout for the whole channel; the constructor raises it further
                // below for this proxy only.
                prop.Add("timeout", 30000);
                chanel = new TcpClientChannel(prop, clientSinkProvider);
                ChannelServices.RegisterChannel(chanel, false);
            }

            // GetObject builds a proxy without contacting the server, so a bad address or port
            // shows up on the first remote call, not here.
            _o = (NUSPublic.UpdateService)Activator.GetObject(typeof(NUSPublic.UpdateService),
                   GetConnectionString(ip, port));
            if (_o == null)
                throw new ArgumentNullException("Could not get object of type " +
                                                    typeof(NUSPublic.UpdateService));
            // Set timeout
            try
            {
                // Raises the timeout from the channel's 30000 ms to 300000 ms (5 minutes) for
                // calls through this proxy's sink chain; if this fails, it is only logged and the
                // channel value stays.
                var toProp = ChannelServices.GetChannelSinkProperties(_o);
                Logger.Instance.Log("Current Timeout:" + toProp["timeout"]);
                toProp["timeout"] = 300000;
                Logger.Instance.Log("Set Timeout:" + toProp["timeout"]);
            }
            catch (Exception ex)
            {
                Logger.Instance.Log("Set Timeout failed:" + ex.StackTrace);
            }
        }

        #region IUpdate members

        /// <summary>
        /// If the remote call fails, the named channel is unregistered so the next UpdateService
        /// built registers a new one with its own sink and key, and the exception is then rethrown
        /// to the caller.
        /// </summary>
        public void Hello()
        {
            if (_o == null)
                throw new ArgumentNullException("Could not get object of type " +
                                                    typeof(NUSPublic.UpdateService));
            try
            {
                _o.Hello();
            }
            catch (Exception exception)
            {
                IChannel chanel = ChannelServices.GetChannel(UPDATE_SERVICE_CHANNEL);

                if (chanel != null)
                {
                    ChannelServices.UnregisterChannel(chanel);
                }
                throw exception;
            }
        }
        
        public void Submit(string uuid, string url, string filename, string name, string sizeNeededInBytes, string kbs, string version, string architecture, string language, bool recache)
        {
            if (_o == null)
                throw new ArgumentNullException("Could not get object of type " +
                                                    typeof(NUSPublic.UpdateService));
            _o.Submit(uuid, url, filename, name, sizeNeededInBytes, kbs, version, architecture, language, recache);
        }

        public List<string> ListAllUpdates()
        {
            if (_o == null)
                throw new ArgumentNullException("Could not get object of type " +
                                                    typeof(NUSPublic.UpdateService));
            return _o.ListAllUpdates();
        }

        public Dictionary<string, string> DownloadInfo(string uuid)
        {
            if (_o == null)
                throw new ArgumentNullException("Could not get object of type " +
                                                    typeof(NUSPublic.UpdateService));
            return _o.DownloadInfo(uuid);
        }

        /// <summary>
        /// destination goes in as a directory and, once that directory is found, comes back as the
        /// full file path, even when the status is a failure; if the directory is missing it is
        /// left unchanged.
        /// </summary>
        public DownloadStatus Download(string uuid, string location, string filename, long fileSize, string checksum, ref string destination)
        {
            if (!Directory.Exists(destination))
            {
                Logger.Instance.Log("DownloadFileInBlocks destination doesn't exist:" + destination);
                return DownloadStatus.DestinationNotAvailable;
            }

            // For example, destination C:\Updates and filename a.msu give C:\Updates\a.msu.
            destination = destination + "\\" + filename;            
            // 262144 = 256 * 1024 bytes per remote call; a 600000-byte file takes three calls of
            // 262144, 262144 and 75712 bytes.
            DownloadStatus status = DownloadFileInBlocks(uuid, location, destination, 262144, fileSize);

            Logger.Instance.Log("DownloadFileInBlocks Status:" + status + " File location [" + location + "] destination [" + destination + "]");

            if (status != DownloadStatus.Complete)
            {
                return status;
            }


            // On Complete the block loop created and kept the file, so a missing file here means
            // it was removed after writing.
            if(!File.Exists(destination))
            {
                Logger.Instance.Log("File download failed. Cannot do checksum. File location:[" + location + "] destination [" + destination + "]");
                return DownloadStatus.Failed;
            }

            string downloadedFileChecksum = GetSHA1HashFromFile(destination);

            // The comparison is ordinal and case-sensitive, so the expected checksum must be 40
            // lowercase hex digits to match the hash built below.
            if(string.CompareOrdinal(checksum, downloadedFileChecksum) != 0)
            {
                Logger.Instance.Log("DownloadFileInBlocks SHA1 Checksum does not match:(downloadedFileChecksum,checksum)" + downloadedFileChecksum + "," + checksum);
                return DownloadStatus.FailedCheckSum;
            }
            
            Logger.Instance.Log("Download completed successfully. ");
            return DownloadStatus.Complete;
        }

        #endregion


        #region private methods

        private string GetConnectionString(IPAddress ip, int port)
        {
            return "tcp://" + ip + ":" + port.ToString(CultureInfo.InvariantCulture) +
                   "/UpdateService";
        }

        /// <summary>
        /// Replaces any existing file at destination, then asks for consecutive blocks from offset
        /// 0 and writes each one until fileSize bytes have been requested. The first exception ends
        /// the loop with a status, and the partial file is then removed.
        /// </summary>
        private DownloadStatus DownloadFileInBlocks(string uuid, string location, string destination, int blockSize, long fileSize)
        {
            if (File.Exists(destination))
            {
                try
                {
                    File.Delete(destination);                    
                }
                catch (Exception ) //UnauthorizedAccessException & IO exceptions
                {                    
                    // Returns before any stream is opened, so a locked or read-only existing file
                    // leaves nothing changed.
                    return DownloadStatus.CannotDeleteExistingFile;
                }
            }

            FileInfo destFileInfo;
            try
            {
                destFileInfo = new FileInfo(destination);
            }
            catch (Exception e)
            {
                Logger.Instance.Log(string.Format("Could not initialize 'FileInfo' for file '{0}'. {1}",
                    destination, e.ToString()));
                return DownloadStatus.Failed;
            }

            DownloadStatus status = DownloadStatus.Complete;
            using (FileStream writer = new FileStream(destFileInfo.FullName, FileMode.Create))
            {                
                // Despite its name, this counts bytes already requested and is the offset of the
                // next block.
                long remaining =  0;
                while(remaining < fileSize)
                {
                    // Only the last pass gets fewer than blockSize bytes, and the result is never
                    // above blockSize, so the cast to int cannot overflow; a fileSize of 0 skips
                    // the loop and leaves an empty file with Complete.
                    int amountToRead = (int)Math.Min(blockSize, fileSize - remaining);
                    byte[] buffer;
                    try
                    {
                        buffer = DownloadInternal(uuid, location, remaining, amountToRead);
                    }
                    catch (NUSPublic.CachingRelocationException )
                    {
                        status = DownloadStatus.CachingRelocationInProgress;
                        break;
                    }
                    catch (NUSPublic.NeededFileIsUpdatingException )
                    {                        
                        status = DownloadStatus.NeededFileIsUpdating;
                        break;
                    }
                    catch (NUSPublic.InvalidLocationException )
                    {                        
                        status = DownloadStatus.InvalidCacheLocation;
                        break;
                    }
                    catch (NUSPublic.CachingLocationNotPresentException )
                    {
                        status = DownloadStatus.ProbeCacheLocationNotPresent;
                        break;
                    }
                    catch (Exception ex)
                    {
                        status = DownloadStatus.Failed;
                        Logger.Instance.Log(string.Format("NUSClientPublic:UpdateService.DownloadFileInBlocks ({0}/{1}/{2}): {3}", fileSize, remaining, amountToRead, ex.ToString()));
                        break;
                    }

                    writer.Write(buffer, 0, buffer.Length);
                    remaining += amountToRead;
                }
                // Only a full run keeps the file; any break sends it to the delete branch, and a
                // failed delete is only logged.
                if (status == DownloadStatus.Complete)
                {
                    writer.Flush();
                }
                else
                {
                    try
                    {
                        File.Delete(destination);
                    }
                    catch (Exception e)
                    {
                        Logger.Instance.Log(string.Format("Could not delete downloaded temp file '{0}'. {1}",
                            destination, e.ToString()));
                    }
                }
            }
            return status;
        }

        /// <summary>
        /// Offset is a long, so files above 2 GB can be addressed, while a single block stays
        /// within int.
        /// </summary>
        private byte[] DownloadInternal(string uuid, string location, long offset, int size)
        {
            if (_o == null)
                throw new ArgumentNullException("Could not get object of type " +
                                                    typeof(NUSPublic.UpdateService));

            return _o.Download(uuid, location, offset, size);
        }

        /// <summary>
        /// Runs the whole file through SHA-1 and writes each of its 20 bytes as two lowercase hex
        /// digits, giving 40 characters; for example, byte 0x0A becomes 0a. On any error it logs
        /// the message and returns an empty string.
        /// </summary>
        private string GetSHA1HashFromFile(string filename)
        {
            try
            {
                FileStream file = new FileStream(filename, FileMode.Open);
                SHA1 sha1 = new SHA1CryptoServiceProvider();
                byte[] retVal = sha1.ComputeHash(file);
                file.Close();

                StringBuilder sc = new StringBuilder();
                for (int i = 0; i < retVal.Length; i++)
                {
                    sc.Append(retVal[i].ToString("x2"));
                }
                return sc.ToString();
            }
            catch (Exception ex)
            {
                Logger.Instance.Log("GetSHA1HashFromFile => Error: " + ex.Message);
            }
            return "";
        }
        #endregion
    }
}
