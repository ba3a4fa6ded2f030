using System;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.IO;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Business.DataSources
{
    /// <summary>
    /// Entries in a SQLite file. Its statements are those of the SQL server dialect (bracketed
    /// names), which SQLite reads as well.
    /// </summary>
    [Serializable]
    public class SQLiteConnectionDataSource : DatabaseConnectionDataSource
    {
        public string FileName { get; set; }

        [DefaultValue(false)]
        public bool ReadOnly { get; set; }

        public override DataSourceType DataSourceType => DataSourceType.SQLite;

        public override ServerType ServerType => ServerType.SQLite;

        public override string TypeName => BusinessResources.DataSourceType_SQLite;

        public override string SvgName => SvgNames.SQLite;

        public override string Description => string.Format("{0} ({1})", Name, FileName);

        public override bool SupportOfflineMode => true;

        public override string ConnectionString
        {
            get
            {
                var builder = new SQLiteConnectionStringBuilder { DataSource = FileName, ReadOnly = ReadOnly, FailIfMissing = false };
                return InjectAdvancedSettings(builder.ConnectionString);
            }
        }

        internal override string SQLGetUtcDate => "datetime('now')";

        internal override string SQLIsNullSyntax => "IFNULL";

        public override IDbConnection CreateDbConnection(string connectionString)
        {
            return new SQLiteConnection(connectionString);
        }

        protected override IDbDataAdapter CreateDbDataAdapter(IDbCommand dbCommand)
        {
            return new SQLiteDataAdapter((SQLiteCommand)dbCommand);
        }

        protected override IDbDataParameter CreateParameter()
        {
            return new SQLiteParameter();
        }

        protected override LogSubDataSource CreateLogSubDataSource()
        {
            return new SQLiteLogSubDataSource();
        }

        protected override StateSubDataSource CreateStateSubDataSource()
        {
            return new DatabaseStateSubDataSource();
        }

        /// <summary>
        /// The file is there (a new one is created by the first connection).
        /// </summary>
        public override bool PingOnline()
        {
            return !string.IsNullOrEmpty(FileName) && (File.Exists(FileName) || Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(FileName))));
        }

        public override void Assign(BaseConnectionDataSource dataSource)
        {
            base.Assign(dataSource);
            if (dataSource is SQLiteConnectionDataSource sqlite)
            {
                sqlite.FileName = FileName;
                sqlite.ReadOnly = ReadOnly;
            }
        }

        public override string SQLGetDateAdd(string datepart, int number, string dateString)
        {
            return string.Format("datetime({0}, '{1} minutes')", dateString, number);
        }
    }
}
