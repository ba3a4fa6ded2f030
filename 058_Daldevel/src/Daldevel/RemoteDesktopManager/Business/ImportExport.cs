using System;
using System.Collections.Generic;

namespace Daldevel.RemoteDesktopManager.Business
{
    public enum ImportMode { Import, Paste }

    public enum LogConnectionExportedFormat { Csv, Html, Xml, Rdm }

    /// <summary>
    /// What an import does with an entry whose ID is already in the data source; Ask asks each time.
    /// </summary>
    public enum DuplicateAction { Ask, Ignore, Overwrite, Duplicate, Skip, Replace, Rename, Cancel }

    public enum MissingRightsAction { Ask, All }

    public class ImportParameter
    {
        public DuplicateAction DuplicationAction { get; set; } = DuplicateAction.Ask;

        public MissingRightsAction MissingRightsAction { get; set; } = MissingRightsAction.Ask;

        public bool AutomaticallySaveToDataSource { get; set; } = true;
    }

    /// <summary>
    /// The entries an import keeps, and the counts of those it skipped, ignored or overwrote.
    /// </summary>
    public class ImportResult
    {
        private readonly List<Connection> added = new List<Connection>();

        public ImportResult(Connection[] connections)
        {
            Connections = connections ?? new Connection[0];
        }

        public Connection[] Connections { get; }

        public Connection[] Added => added.ToArray();

        public int AddCount => added.Count;

        public int SkipCount { get; private set; }

        public int IgnoreCount { get; private set; }

        public int OverwriteCount { get; private set; }

        public int NotificationCount => AddCount + SkipCount + IgnoreCount + OverwriteCount;

        public void Add(Connection connection)
        {
            added.Add(connection);
        }

        public void Skip()
        {
            SkipCount++;
        }

        public void Ignore()
        {
            IgnoreCount++;
        }

        public void Overwrite()
        {
            OverwriteCount++;
        }
    }
}

namespace Daldevel.RemoteDesktopManager.Business.Importers
{
    /// <summary>
    /// An add-on that reads entries from another program's files.
    /// </summary>
    public interface ISessionImportAddOn
    {
        Guid AddOnID { get; }
    }
}

namespace Daldevel.RemoteDesktopManager.Business
{
    /// <summary>
    /// A country of the picklists: its two-letter code and its display name.
    /// </summary>
    public class CountryInfo
    {
        public CountryInfo(string countryCode, string countryName)
        {
            CountryCode = countryCode;
            CountryName = countryName;
        }

        public string CountryCode { get; }

        public string CountryName { get; }
    }
}
