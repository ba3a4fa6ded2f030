namespace CloudStorage2
{
	// NOTE:
	// Element information is stored in a stack.

	internal sealed class AsnElement
	{
		public int Tag; // type of element
		/// <summary>
		/// The builder writes 0x00, 0x00 only when Length is set to -1; the default 0 means the
		/// length is computed from Consumed.
		/// </summary>
		public long Length; // -1 for indeterminate size
		public long Consumed; // number of bytes read or written inside the element so far

		/// <summary>
		/// Used only by the builder, as the position in the buffer where the length is inserted.
		/// </summary>
		public int ContentStart; // start position


		public bool IsIndefinite()
		{
			return this.Length == -1;
		}

		// Pointer to the parent element
		public AsnElement Parent = null;

		// Pointer to the child element in the stack (the one pushed after this element)
		public AsnElement Child = null;
	}

}
