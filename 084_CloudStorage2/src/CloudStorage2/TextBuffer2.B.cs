namespace CloudStorage2
{
	internal sealed partial class TextBuffer2
	{
		public int P() { return Reset(); }
	}
}
