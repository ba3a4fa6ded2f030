using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.Utils;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// Entries kept as one XML file (a local file; the cloud and file-server kinds keep their
    /// local copy the same way). With a master key the file is encrypted.
    /// </summary>
    [Serializable]
    public abstract class BaseXmlConnectionDataSource : BaseConnectionDataSource
    {
        public string FileName { get; set; }

        [DefaultValue(false)]
        public bool PromptForMasterKeyPassword { get; set; }

        [XmlIgnore]
        public SecureString MasterKey { get; set; }

        [XmlIgnore]
        public string MasterKeyPassword { get; set; }

        public override bool SupportMasterKey => true;

        public override bool PingOnline()
        {
            return File.Exists(FileName);
        }

        public override Connection[] GetConnections()
        {
            if (string.IsNullOrEmpty(FileName) || !File.Exists(FileName))
            {
                return new Connection[0];
            }

            var text = File.ReadAllText(FileName);
            if (!string.IsNullOrEmpty(MasterKeyPassword))
            {
                text = EncryptionManager.DecryptBasic(text, MasterKeyPassword);
            }

            var connections = SerializationUtils.LoadObjectFromString<Connection[]>(text, true) ?? new Connection[0];
            foreach (var connection in connections)
            {
                connection.Initialize();
                connection.DataSourceID = ID;
            }

            return connections;
        }

        public override bool? SaveConnection(Connection connection)
        {
            var connections = GetConnections().Where(c => c.ID != connection.ID).Concat(new[] { connection }).ToArray();
            Write(connections);
            return true;
        }

        public override bool DeleteConnection(Connection connection)
        {
            var connections = GetConnections();
            var remaining = connections.Where(c => c.ID != connection.ID).ToArray();
            Write(remaining);
            return remaining.Length != connections.Length;
        }

        private void Write(Connection[] connections)
        {
            var text = SerializationUtils.SaveObjectToString(connections);
            if (!string.IsNullOrEmpty(MasterKeyPassword))
            {
                text = EncryptionManager.EncryptBasic(text, MasterKeyPassword);
            }

            File.WriteAllText(FileName, text);
        }

        public override void Assign(BaseConnectionDataSource dataSource)
        {
            base.Assign(dataSource);
            if (dataSource is BaseXmlConnectionDataSource xml)
            {
                xml.FileName = FileName;
                xml.PromptForMasterKeyPassword = PromptForMasterKeyPassword;
            }
        }
    }

    [Serializable]
    public class XmlConnectionDataSource : BaseXmlConnectionDataSource
    {
        public override DataSourceType DataSourceType => DataSourceType.XML;
    }

    [Serializable]
    public class WebConnectionDataSource : BaseXmlConnectionDataSource
    {
        public override DataSourceType DataSourceType => DataSourceType.Web;
    }

    [Serializable]
    public class WebDavConnectionDataSource : BaseXmlConnectionDataSource
    {
        public override DataSourceType DataSourceType => DataSourceType.WebDav;
    }

    [Serializable]
    public class FtpConnectionDataSource : BaseXmlConnectionDataSource
    {
        public override DataSourceType DataSourceType => DataSourceType.Ftp;
    }

    [Serializable]
    public class SFTPConnectionDataSource : BaseXmlConnectionDataSource
    {
        public override DataSourceType DataSourceType => DataSourceType.SFTP;
    }

    [Serializable]
    public class S3ConnectionDataSource : BaseXmlConnectionDataSource
    {
        public override DataSourceType DataSourceType => DataSourceType.S3;
    }

    [Serializable]
    public class GoogleDriveConnectionDataSource : BaseXmlConnectionDataSource
    {
        public override DataSourceType DataSourceType => DataSourceType.GoogleDrive;
    }

    [Serializable]
    public class DropBoxConnectionDataSource : BaseXmlConnectionDataSource
    {
        public override DataSourceType DataSourceType => DataSourceType.DropBox;
    }

    [Serializable]
    public class DaldevelOnlineDriveConnectionDataSource : BaseXmlConnectionDataSource
    {
        public override DataSourceType DataSourceType => DataSourceType.DaldevelOnlineDrive;
    }
}
