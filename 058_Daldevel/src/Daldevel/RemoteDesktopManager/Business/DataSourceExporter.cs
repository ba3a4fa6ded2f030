/*
 * Holds a list of data sources in a form that XmlSerializer can write and read. The binding list
 * used by code is excluded from serialization. The DataSources array property is the serialized
 * view, with one XmlArrayItem per concrete data source type, so each derived type gets its own
 * element and can be read back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Daldevel.RemoteDesktopManager.Business.DataSources;

namespace Daldevel.RemoteDesktopManager.Business
{
	[Serializable]
	public class DataSourceExporter
    {
		private readonly SortableBindingList<BaseConnectionDataSource> dataSourceList = new SortableBindingList<BaseConnectionDataSource>();

		[XmlIgnore]
		public SortableBindingList<BaseConnectionDataSource> DataSourceList
		{
			get { return this.dataSourceList; }
		}

		/// <summary>
		/// A data source whose type is not listed here cannot be serialized through this property.
		/// </summary>
		[XmlArrayItem(typeof (RDMSConnectionDataSource))]
		[XmlArrayItem(typeof (FtpConnectionDataSource))]
		[XmlArrayItem(typeof (S3ConnectionDataSource))]
		[XmlArrayItem(typeof (SFTPConnectionDataSource))]
		[XmlArrayItem(typeof (WebConnectionDataSource))]
		[XmlArrayItem(typeof (SQLServerConnectionDataSource))]
		[XmlArrayItem(typeof (MariaDBConnectionDataSource))]
		[XmlArrayItem(typeof (MySQLConnectionDataSource))]
		[XmlArrayItem(typeof (RDMOConnectionDataSource))]
		[XmlArrayItem(typeof (XmlConnectionDataSource))]
		[XmlArrayItem(typeof(SQLiteConnectionDataSource))]
		[XmlArrayItem(typeof(WebDavConnectionDataSource))]
		[XmlArrayItem(typeof(GoogleDriveConnectionDataSource))]
		[XmlArrayItem(typeof(DropBoxConnectionDataSource))]
		[XmlArrayItem(typeof(DaldevelOnlineDriveConnectionDataSource))]
        public BaseConnectionDataSource[] DataSources
		{
			// The getter returns a fresh array, so replacing entries in that array does not change
			// the list.
			get { return new List<BaseConnectionDataSource>(this.DataSourceList).ToArray() ; }
			set
			{
				// Assignment replaces the whole list; the value must not be null, because the
				// foreach enumerates it.
				this.dataSourceList.Clear();
				foreach (var dataSource in value)
				{ this.dataSourceList.Add(dataSource); }
			}
		}
    }
}
