/*
 * XML-serializable record of versions with their dates. The Items array is the serialized face of
 * ItemList, and each item keeps its date as a nullable DateTime shown to the serializer as a
 * formatted string.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Daldevel.RemoteDesktopManager.Managers
{
	[Serializable]
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
	public class UpdateHistory
	{
		[XmlArrayItem(typeof(UpdateHistoryItem))]
		public UpdateHistoryItem[] Items
		{
			// The getter returns a fresh array, so edits to that array never reach ItemList. The
			// setter clears first, so a null value leaves the list empty before AddRange throws.
			get { return ItemList.ToArray(); }
			set
			{
				ItemList.Clear();
				ItemList.AddRange(value);
			}
		}

		[XmlIgnore]
		public List<UpdateHistoryItem> ItemList = new List<UpdateHistoryItem>();
	}

	[Serializable]
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
	public class UpdateHistoryItem
	{
		/// <summary>
		/// Writes the local offset as zzz, for example +02:00, so the string carries its zone.
		/// </summary>
		private const string DATE_FORMAT = "yyyy-MM-ddTHH:mm:sszzz";

		public UpdateHistoryItem()
		{
		}

		public UpdateHistoryItem(string version, DateTime date)
		{
			Version = version;
			ManagedDate = date;
		}

		[XmlIgnore]
		public DateTime? ManagedDate { get; set; }

		public string Date
		{
			// A null ManagedDate serializes as an empty string.
			get { return ManagedDate?.ToString(DATE_FORMAT) ?? string.Empty; }
			set
			{
				// An empty or unparseable string sets ManagedDate to null, so an empty string
				// written by the getter reads back as null. A string with an offset is converted
				// to local time by DateTime.TryParse.
				if (!DateTime.TryParse(value, out var managedDateTry))
				{
                    ManagedDate = null;
					return;
                }

				ManagedDate = managedDateTry;
			}
		}

		public string Version { get; set; }
	}
}
