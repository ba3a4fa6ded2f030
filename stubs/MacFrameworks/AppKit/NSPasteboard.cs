// Stand-in for the macOS pasteboard (NSPasteboard, NSPasteboardItem, NSPasteboardItemDataProvider):
// one general pasteboard per process, held in memory. Its change count goes up each time it is
// cleared; an item holds data by type, or a provider that is asked for the data of a type the
// first time it is read.
using System.Collections.Generic;
using System.Linq;
using Foundation;

namespace AppKit
{
	public class NSPasteboardItemDataProvider : NSObject
	{
		public virtual void FinishedWithDataProvider(NSPasteboard pasteboard)
		{
		}

		public virtual void ProvideDataForType(NSPasteboard pasteboard, NSPasteboardItem item, string type)
		{
		}
	}

	public class NSPasteboardItem : NSObject
	{
		internal readonly Dictionary<string, NSData> Data = new Dictionary<string, NSData>();
		internal readonly Dictionary<string, NSPasteboardItemDataProvider> Providers = new Dictionary<string, NSPasteboardItemDataProvider>();

		public string[] Types
		{
			get
			{
				lock (Data)
				{
					return Providers.Keys.Concat(Data.Keys).Distinct().ToArray();
				}
			}
		}

		public bool SetDataProviderForTypes(NSPasteboardItemDataProvider dataProvider, string[] types)
		{
			lock (Data)
			{
				foreach (var type in types)
				{
					Providers[type] = dataProvider;
				}
			}
			return true;
		}

		public bool SetDataForType(NSData data, string type)
		{
			lock (Data)
			{
				Data[type] = data;
			}
			return true;
		}
	}

	public class NSPasteboard : NSObject
	{
		public static readonly NSPasteboard GeneralPasteboard = new NSPasteboard();

		readonly List<NSPasteboardItem> items = new List<NSPasteboardItem>();
		nint changeCount;

		public nint ChangeCount
		{
			get
			{
				lock (items)
				{
					return changeCount;
				}
			}
		}

		public NSPasteboardItem[] PasteboardItems
		{
			get
			{
				lock (items)
				{
					return items.ToArray();
				}
			}
		}

		public nint ClearContents()
		{
			NSPasteboardItemDataProvider[] providers;
			lock (items)
			{
				providers = items.SelectMany(i => i.Providers.Values).Distinct().ToArray();
				items.Clear();
				changeCount++;
			}
			foreach (var provider in providers)
			{
				provider.FinishedWithDataProvider(this);
			}
			return ChangeCount;
		}

		public bool WriteObjects(NSPasteboardItem[] objects)
		{
			lock (items)
			{
				items.AddRange(objects);
			}
			return true;
		}

		/// <summary>
		/// Sets the data of the type on the first item that offers the type, or on a new item.
		/// </summary>
		public bool SetDataForType(NSData data, string dataType)
		{
			NSPasteboardItem item;
			lock (items)
			{
				item = items.FirstOrDefault(i => i.Types.Contains(dataType));
				if (item == null)
				{
					item = new NSPasteboardItem();
					items.Add(item);
				}
			}
			return item.SetDataForType(data, dataType);
		}

		/// <summary>
		/// The data of the type from the first item that offers it; a provided type asks its
		/// provider first. Null when no item offers the type.
		/// </summary>
		public NSData GetDataForType(string dataType)
		{
			var item = PasteboardItems.FirstOrDefault(i => i.Types.Contains(dataType));
			if (item == null)
			{
				return null;
			}
			NSData data;
			NSPasteboardItemDataProvider provider;
			lock (item.Data)
			{
				if (item.Data.TryGetValue(dataType, out data))
				{
					return data;
				}
				item.Providers.TryGetValue(dataType, out provider);
			}
			provider?.ProvideDataForType(this, item, dataType);
			lock (item.Data)
			{
				item.Data.TryGetValue(dataType, out data);
			}
			return data;
		}
	}
}
