using System.Collections.Generic;
using System.Globalization;

namespace CloudStorage2
{
	/// <summary>List of strings of the engine, read and changed by index.</summary>
	internal sealed class StringList
	{
		private readonly List<string> items = new List<string>();

		public void Add(string value) { items.Add(value); }
		public void Append(string value) { items.Add(value); }
		/// <summary>Adds the first length chars of the value.</summary>
		public void AddStart(string value, int length) { items.Add(value == null ? null : value.Substring(0, System.Math.Min(length, value.Length))); }

		public int Size() { return items.Count; }
		public int Count() { return items.Count; }
		public int GetCount() { return items.Count; }
		public string ItemAt(int index) { return items[index]; }
		public string Get(int index) { return items[index]; }
		public string GetItem(int index) { return items[index]; }
		/// <summary>The length of the item at the index.</summary>
		public int LengthAt(int index) { return items[index] == null ? 0 : items[index].Length; }
		/// <summary>The item at the index as a number, 0 when it is none.</summary>
		public int NumberAt(int index) { int v; return int.TryParse(items[index], NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0; }
		public int IndexOf(string value) { return items.IndexOf(value); }

		public void Set(int index, string value) { items[index] = value; }
		public void SetItem(int index, string value) { items[index] = value; }
		public void RemoveAt(int index) { items.RemoveAt(index); }
		public void Delete(int index) { items.RemoveAt(index); }
		public void Reset() { items.Clear(); }
		public void Clear() { items.Clear(); }

		/// <summary>Cuts the list to the count, or fills it up with empty strings.</summary>
		public void SetCount(int count)
		{
			if (count < items.Count) items.RemoveRange(count, items.Count - count);
			while (items.Count < count) items.Add("");
		}
	}
}
