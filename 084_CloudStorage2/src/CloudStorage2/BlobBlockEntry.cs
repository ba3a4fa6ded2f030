namespace CloudStorage2
{
	/// <summary>One block of a block blob: its id (label), list type (weight: 0 committed, 1 uncommitted, 2 latest) and size (state).</summary>
	internal sealed class BlobBlockEntry
	{
		private string label = "";
		private int weight;
		private int state;

		public string GetLabel() { return label; }
		public void SetLabel(string value) { label = value ?? ""; }
		public int GetWeight() { return weight; }
		public void SetWeight(int value) { weight = value; }
		public int GetState() { return state; }
		public void SetState(int value) { state = value; }
		/// <summary>Puts the block id into the builder.</summary>
		public void CopyTo(TextBuilder3 target) { target.SetTo(label); }
	}
}
