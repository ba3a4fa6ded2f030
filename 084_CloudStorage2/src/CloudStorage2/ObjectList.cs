using System.Collections;

namespace CloudStorage2
{
	/// <summary>
	/// Untyped list of the engine's older generation: items are read back by index and cast.
	/// </summary>
	internal class ObjectList : ArrayList
	{
		public ObjectList()
		{
		}

		public ObjectList(int capacity) : base(capacity)
		{
		}

		public object ItemAt(int index) { return this[index]; }
		public object W(int index) { return this[index]; }
		public int GetCount() { return Count; }
		public bool IsEmpty() { return Count == 0; }
		/// <summary>Puts the item in at the index, moving the later items on.</summary>
		public void InsertAt(object item, int index) { Insert(index, item); }
		/// <summary>Replaces the item at the index.</summary>
		public void SetAt(object item, int index) { this[index] = item; }
		public void n(int index) { RemoveAt(index); }
		public void o(object item) { Remove(item); }
		public void K(ObjectList items) { AddRange(items); }
		/// <summary>Cuts the list to the count, or fills it up with nulls.</summary>
		public void Resize(int count)
		{
			if (count < Count) RemoveRange(count, Count - count);
			while (Count < count) Add(null);
		}
	}
}
