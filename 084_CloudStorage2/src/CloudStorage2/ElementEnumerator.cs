namespace CloudStorage2
{
	/// <summary>A sequence read one element at a time (the string tokenizers).</summary>
	internal abstract class ElementEnumerator
	{
		public abstract bool HasMoreElements();
		public abstract object NextElement();
	}
}
