using System.Text;

namespace CloudStorage2
{
	/// <summary>Text that is built by appending (older generation's names).</summary>
	internal sealed class TextBuilder
	{
		private readonly StringBuilder text;

		public TextBuilder() { text = new StringBuilder(); }
		public TextBuilder(int capacity) { text = new StringBuilder(capacity); }
		public TextBuilder(string value) { text = new StringBuilder(value ?? ""); }

		public TextBuilder Ux(string value) { text.Append(value); return this; }
		public TextBuilder Ux(char value) { text.Append(value); return this; }
		public TextBuilder Ux(object value) { text.Append(value); return this; }
		public TextBuilder Append(string value) { text.Append(value); return this; }

		public string Q() { return text.ToString(); }
		public string GetText() { return text.ToString(); }
		public override string ToString() { return text.ToString(); }
		public int R() { return text.Length; }
		public int GetLength() { return text.Length; }
		public char a(int index) { return text[index]; }
		public char CharAt(int index) { return text[index]; }
		public void Q(int index, char value) { text[index] = value; }
		public void K(int length) { text.Length = length; }
		public void SetLength(int length) { text.Length = length; }
	}
}
