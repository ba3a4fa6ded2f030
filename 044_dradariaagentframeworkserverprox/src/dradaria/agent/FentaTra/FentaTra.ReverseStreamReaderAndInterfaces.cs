/*
 * Reads a stream backwards, from its last byte to its first, so ReadLine hands back lines in
 * reverse order. It also declares interfaces for logging, update files, image maps, probe
 * endpoints, services, remoting, registry versions and signature checks; they are only signatures
 * here. ReverseStreamReader keeps its own byte index in _position next to the base stream's
 * position, and both Read and ReadLine depend on DecrementPosition keeping the two in step.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.ServiceProcess;
using System.Text;
using System.Xml.Serialization;
using Microsoft.Win32;
using aMmsUpgradeLib;
using dradaria.agent.cfg;
using dradaria.agent.framework.serverproxy;

namespace dradaria.agent.FentaTra
{
    public class ReverseStreamReader : StreamReader
    {
        /// <summary>
        /// Index of the next byte Read will return. -1 means the start of the stream has been
        /// passed and reading is over.
        /// </summary>
        protected long _position;

        /// <summary>
        /// Starts at the last byte, so a 5-byte stream begins at index 4. The overrides below read
        /// BaseStream directly and bypass the StreamReader buffer.
        /// </summary>
        public ReverseStreamReader(Stream stream)
            : base(stream)
        {
            BaseStream.Seek(-1, SeekOrigin.End);
            _position = BaseStream.Position;
        }

        /// <summary>
        /// Reading the byte at index p leaves the stream at p+1, so seeking back 2 lands on p-1.
        /// For p = 0 it seeks back only 1, to index 0, and _position drops to -1, which ends the
        /// reading.
        /// </summary>
        private void DecrementPosition()
        {
            if (_position > -1)
            {
                _position--;
                if (BaseStream.Position > 1)
                {
                    BaseStream.Seek(-2, SeekOrigin.Current);
                }
                else if (BaseStream.Position == 1)
                {
                    BaseStream.Seek(-1, SeekOrigin.Current);
                }
            }
        }

        /// <summary>
        /// Returns raw bytes rather than decoded characters, so ReadLine turns each byte into one
        /// char.
        /// </summary>
        public override int Read()
        {
            int ch;
            if (_position == -1)
            {
                ch = -1;
            }
            else
            {
                ch = base.BaseStream.ReadByte();
                DecrementPosition();
            }
            return ch;
        }

        /// <summary>
        /// Collects bytes back to the previous line feed and reverses them. For "ab\ncd" the first
        /// call returns "cd" and the second returns "ab". A trailing line feed makes the first call
        /// return an empty string. Once the start has been passed, the method returns null.
        /// </summary>
        public override string ReadLine()
        {
            if (_position > -1)
            {
                var builder = new StringBuilder();
                int ch;

                while ((ch = Read()) != -1)
                {
                    if (ch == '\n')
                    { // Found previous line feed, it means we've reached the previous line
                        ch = Read();
                        if (ch == '\r' || ch == -1)
                        { // Found Carriage Return + Line feed, or the start of the stream, return string right away
                            break;
                        }
                        // The byte just read after the line feed belongs to the next line up. The
                        // index is moved back onto that byte and the stream is reseeked there. For
                        // "ab\ncd" this puts both back at index 1, on 'b'. A '\r' is instead
                        // dropped along with its '\n'.
                        _position++;  // We just consume a char out of the stream
                        BaseStream.Seek(_position, SeekOrigin.Begin);
                        break;
                    }
                    builder.Append((char)ch);
                } // while
                char[] charArray = builder.ToString().ToCharArray();

                Array.Reverse(charArray);

                return new string(charArray);
            }
            return null;
        }
    }

	public interface ILogger
	{
		void Log(string format, params object[] args);
	}
	
	public interface IUpdateFilesHandler
	{
		/// <summary>
		/// Handles downloading files from update URI to download_{versionDateAsTimeStamp}
		/// </summary>
		/// <param name="filesToUpdate">dictionary that contains the files to retrieve</param>
		/// <param name="assetImageLabel">Asset image label</param>
		/// <returns>true if all were OK, false failures occurred</returns>
		bool DownloadUpdateFiles(Dictionary<string, AssetLine> filesToUpdate, string assetImageLabel);
		bool GetAssetImageFile(string assetImageMapFileName, string localFilePath, string assetImageLabel);
		bool DownloadFile(string url, string localFileName);
		bool VerifyOneUpdateFileChecksum(string fileName, string checksum);
		bool CopyUpdateFiles(Dictionary<string, AssetLine> filesToUpdate);
		bool BackupFiles(string backupPath, Dictionary<string, AssetLine> filesToUpdate);
		void RollbackFiles(Dictionary<string, AssetLine> filesToUpdate);
		bool DeleteFolderAndFiles(string path);
		bool UpdateHistoryFile(string imageMap);
		void CopyUpdatedImageMapFile(string newImageMap, string localImageMap, bool overwrite);
		string GetParent(string path);
	}
    
    public interface IAssetImageMapProcessor {
        Dictionary<string, AssetLine> GetUpdateFilesData(string updateFilesPath, string localFilestPath, bool _repair);
    }
    
    public interface IProbeEndpointReader {
        ProbeEndpoints ProcessApplianceConfig(string applianceConfigPath);
    }
	
	public interface IProcessController {
		bool StartService(string servicename);
		void StopServices(bool isProbe);
	}

    public interface IRemotingClient {
        bool FindActiveProbe();
        bool DownloadFileUsingRemoting(string fileName, string localFilePath);
    }

    public interface IRegistryInstallerEntries {
        bool UpdateVersionAndDate(string registryPath, string newVersion);
        string FindVersionAndDateInConrolPanel();
        string FindVersionAndDateIn_WMI_Win32_Product();
    }

	public interface ITamperProof {
        bool VerifyImageMapFile(string assetImageMapFileName, string catalogFile);
		bool VerifySignature(string fileName);
		bool VerifyThumbprint(ThumbprintData thumbprintData, string fileName);
		Dictionary<string, ThumbprintData> GetThumbrints(string catalogFile);
	}

	public interface IRemotingDownload {
		bool Download(Object probe, Type t, Assembly clazz, DownloadParameters downloadParameters, string method);
	}
}
