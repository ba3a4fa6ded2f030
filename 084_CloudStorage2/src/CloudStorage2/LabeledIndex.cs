using System;

namespace CloudStorage2
{
	/// <summary>A label with an index.</summary>
	internal sealed class LabeledIndex
	{
		private int index = 0;
		private string label = "";

		public int GetIndex() { return index; }
		public void SetIndex(int value) { index = value; }
		public string GetLabel() { return label; }
		public void SetLabel(string value) { label = value; }

		public void Reset()
		{
			index = 0;
			label = "";
		}
	}
}
