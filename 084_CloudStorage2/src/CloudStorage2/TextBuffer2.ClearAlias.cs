namespace CloudStorage2
{
	internal sealed partial class TextBuffer2
	{
		public int Clear() { return Reset(); }
	}
}
