using System.Collections.Generic;

namespace CloudStorage2
{
	/// <summary>The open elements of an XML writer or reader, innermost last.</summary>
	internal sealed class ElementStack
	{
		private readonly List<QualifiedName> items = new List<QualifiedName>();

		public void Push(QualifiedName name) { items.Add(name); }
		public QualifiedName Peek() { return items.Count == 0 ? null : items[items.Count - 1]; }
		public QualifiedName Pop()
		{
			QualifiedName top = Peek();
			if (items.Count > 0) items.RemoveAt(items.Count - 1);
			return top;
		}
		public QualifiedName Get(int index) { return items[index]; }
		public int Count() { return items.Count; }
		public bool IsEmpty() { return items.Count == 0; }
		public void Clear() { items.Clear(); }
	}
}
