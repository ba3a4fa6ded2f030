using System.Collections;

namespace CloudStorage2
{
	/// <summary>
	/// Looks up a run of bits (one byte per bit, 0 or 1) among TextCodec's codes and appends the
	/// symbol of the code it matches.
	/// </summary>
	internal sealed class CodeDecoder
	{
		private Hashtable symbols = new Hashtable();

		public CodeDecoder()
		{
			for (int i = 0; i < TextCodec.GetCodeCount(); i++)
			{
				symbols[Key(TextCodec.GetCode(i))] = TextCodec.GetSymbol(i);
			}
		}

		private static string Key(byte[] bits)
		{
			char[] key = new char[bits.Length];
			for (int i = 0; i < bits.Length; i++) key[i] = bits[i] == 1 ? '1' : '0';
			return new string(key);
		}

		/// <summary>True, with the symbol appended to output, when the bits are a whole code.</summary>
		public bool Decode(byte[] bits, TextBuilder2 output)
		{
			object symbol = symbols[Key(bits)];
			if (symbol == null) return false;
			output.Append((char)symbol);
			return true;
		}
	}
}
