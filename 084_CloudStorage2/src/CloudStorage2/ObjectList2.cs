using System.Collections;

namespace CloudStorage2
{
	/// <summary>
	/// Untyped list of the engine's newer generation: items are read back by index and cast.
	/// </summary>
	internal class ObjectList2 : ArrayList
	{
		public ObjectList2()
		{
		}

		public ObjectList2(int capacity) : base(capacity)
		{
		}

		public object J(int index) { return this[index]; }
		public object Get(int index) { return this[index]; }
		public object GetItem(int index) { return this[index]; }
		public int GetCount() { return Count; }
		public int GetSize() { return Count; }
		public bool IsEmpty() { return Count == 0; }
		/// <summary>Puts the item in at the index, moving the later items on.</summary>
		public void S(object item, int index) { Insert(index, item); }
		public void InsertItem(object item, int index) { Insert(index, item); }
		/// <summary>Replaces the item at the index.</summary>
		public void SetAt(object item, int index) { this[index] = item; }
		public void RemoveItem(int index) { RemoveAt(index); }
		/// <summary>Cuts the list to the count, or fills it up with nulls.</summary>
		public void Resize(int count)
		{
			if (count < Count) RemoveRange(count, Count - count);
			while (Count < count) Add(null);
		}
	}
}
