namespace CloudStorage2
{
	internal sealed partial class ItemRecord
	{
		public int GetSequence() { return sequence; }
		public string GetTheme() { return theme; }
	}
}
