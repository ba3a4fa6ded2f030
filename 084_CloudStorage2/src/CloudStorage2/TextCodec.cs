/*
 * Converts printable ASCII text to and from a packed bitstream using a fixed table of
 * variable-length bit codes. Initialize fills two parallel lists so that codes[i] is the bit
 * pattern for chars[i], and it runs once through the static field initializer of init. Encode
 * looks up each character's index, writes that code's bits high bit first into bytes and pads the
 * last byte with ones. Decode splits bytes back into bits and feeds a growing bit sequence to a
 * CodeDecoder, which appends recognised characters to the output.
 */
using System;
using System.Collections;
using CloudStorage2;

namespace CloudStorage2
{
	/// <summary>
	/// Text codec using variable-length bit codes
	/// </summary>
	internal sealed class TextCodec
	{
		/// <summary>
		/// Bit patterns stored as byte arrays of 0 and 1 values, one array per symbol and
		/// index-aligned with chars; their lengths run from 5 to 19 bits.
		/// </summary>
		private static ArrayList codes = new ArrayList();
		/// <summary>
		/// The 95 printable ASCII characters from space to tilde, in code-point order and boxed as
		/// char objects; position i matches codes[i].
		/// </summary>
		private static ArrayList chars = new ArrayList();
		/// <summary>
		/// Created at the end of Initialize, so it stays null until both tables have been filled.
		/// </summary>
		private static CodeDecoder decoder;
	
		/// <summary>
		/// Fills both tables once and returns true; any later call returns at once because init is
		/// already set.
		/// </summary>
		internal static bool Initialize()
		{
			// Setting the flag before filling means a repeat call cannot append a second copy of
			// every entry.
			if (init) return init; else init = true;
			// Entry order matters here: the n-th code added belongs to the n-th character added
			// below, so inserting or removing one line shifts every later mapping.
			codes.Add(new byte[]  {0,1,0,1,0,0});
			codes.Add(new byte[]  {1,1,1,1,1,1,1,0,0,0});
			codes.Add(new byte[]  {1,1,1,1,1,1,1,0,0,1});
			codes.Add(new byte[]  {1,1,1,1,1,1,1,1,1,0,1,0});
			codes.Add(new byte[]  {1,1,1,1,1,1,1,1,1,1,0,0,1});
			codes.Add(new byte[]  {0,1,0,1,0,1});
			codes.Add(new byte[]  {1,1,1,1,1,0,0,0});
			codes.Add(new byte[]  {1,1,1,1,1,1,1,1,0,1,0});
			codes.Add(new byte[]  {1,1,1,1,1,1,1,0,1,0});
			codes.Add(new byte[]  {1,1,1,1,1,1,1,0,1,1});
			codes.Add(new byte[]  {1,1,1,1,1,0,0,1});
			codes.Add(new byte[]  {1,1,1,1,1,1,1,1,0,1,1});
			codes.Add(new byte[]  {1,1,1,1,1,0,1,0});
			codes.Add(new byte[]  {0,1,0,1,1,0});
			codes.Add(new byte[]  {0,1,0,1,1,1});
			codes.Add(new byte[]  {0,1,1,0,0,0});
			codes.Add(new byte[]  {0,0,0,0,0});//16
			codes.Add(new byte[]  {0,0,0,0,1});
			codes.Add(new byte[]  {0,0,0,1,0}); 
			codes.Add(new byte[]  {0,1,1,0,0,1});
			codes.Add(new byte[]  {0,1,1,0,1,0});
			codes.Add(new byte[]  {0,1,1,0,1,1});
			codes.Add(new byte[]  {0,1,1,1,0,0});
			codes.Add(new byte[]  {0,1,1,1,0,1});
			codes.Add(new byte[]  {0,1,1,1,1,0});
			codes.Add(new byte[]  {0,1,1,1,1,1});
			codes.Add(new byte[]  {1,0,1,1,1,0,0});
			codes.Add(new byte[]  {1,1,1,1,1,0,1,1});
			codes.Add(new byte[]  {1,1,1,1,1,1,1,1,1,1,1,1,1,0,0});
			codes.Add(new byte[]  {1,0,0,0,0,0});
			codes.Add(new byte[]  {1,1,1,1,1,1,1,1,1,0,1,1});
			codes.Add(new byte[]  {1,1,1,1,1,1,1,1,0,0});
			codes.Add(new byte[]  {1,1,1,1,1,1,1,1,1,1,0,1,0});
			codes.Add(new byte[]  {1,0,0,0,0,1});
			codes.Add(new byte[]  {1,0,1,1,1,0,1});
			codes.Add(new byte[]  {1,0,1,1,1,1,0});
			codes.Add(new byte[]  {1,0,1,1,1,1,1});
			codes.Add(new byte[]  {1,1,0,0,0,0,0});
			codes.Add(new byte[]  {1,1,0,0,0,0,1});
			codes.Add(new byte[]  {1,1,0,0,0,1,0});
			codes.Add(new byte[]  {1,1,0,0,0,1,1});
			codes.Add(new byte[]  {1,1,0,0,1,0,0});
			codes.Add(new byte[]  {1,1,0,0,1,0,1});
			codes.Add(new byte[]  {1,1,0,0,1,1,0});
			codes.Add(new byte[]  {1,1,0,0,1,1,1});
			codes.Add(new byte[]  {1,1,0,1,0,0,0});
			codes.Add(new byte[]  {1,1,0,1,0,0,1});
			codes.Add(new byte[]  {1,1,0,1,0,1,0});
			codes.Add(new byte[]  {1,1,0,1,0,1,1});
			codes.Add(new byte[]  {1,1,0,1,1,0,0});
			codes.Add(new byte[]  {1,1,0,1,1,0,1});
			codes.Add(new byte[]  {1,1,0,1,1,1,0});
			codes.Add(new byte[]  {1,1,0,1,1,1,1});
			codes.Add(new byte[]  {1,1,1,0,0,0,0});
			codes.Add(new byte[]  {1,1,1,0,0,0,1});
			codes.Add(new byte[]  {1,1,1,0,0,1,0});
			codes.Add(new byte[]  {1,1,1,1,1,1,0,0});
			codes.Add(new byte[]  {1,1,1,0,0,1,1});
			codes.Add(new byte[]  {1,1,1,1,1,1,0,1});
			codes.Add(new byte[]  {1,1,1,1,1,1,1,1,1,1,0,1,1});
			codes.Add(new byte[]  {1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,0,0,0,0});
			codes.Add(new byte[]  {1,1,1,1,1,1,1,1,1,1,1,0,0});
			codes.Add(new byte[]  {1,1,1,1,1,1,1,1,1,1,1,1,0,0});
			codes.Add(new byte[]  {1,0,0,0,1,0});
			codes.Add(new byte[]  {1,1,1,1,1,1,1,1,1,1,1,1,1,0,1});
			codes.Add(new byte[]  {0,0,0,1,1});
			codes.Add(new byte[]  {1,0,0,0,1,1});
			codes.Add(new byte[]  {0,0,1,0,0});
			codes.Add(new byte[]  {1,0,0,1,0,0});
			codes.Add(new byte[]  {0,0,1,0,1});
			codes.Add(new byte[]  {1,0,0,1,0,1});
			codes.Add(new byte[]  {1,0,0,1,1,0});
			codes.Add(new byte[]  {1,0,0,1,1,1});
			codes.Add(new byte[]  {0,0,1,1,0});
			codes.Add(new byte[]  {1,1,1,0,1,0,0});
			codes.Add(new byte[]  {1,1,1,0,1,0,1});
			codes.Add(new byte[]  {1,0,1,0,0,0});
			codes.Add(new byte[]  {1,0,1,0,0,1});
			codes.Add(new byte[]  {1,0,1,0,1,0});
			codes.Add(new byte[]  {0,0,1,1,1});
			codes.Add(new byte[]  {1,0,1,0,1,1});
			codes.Add(new byte[]  {1,1,1,0,1,1,0});
			codes.Add(new byte[]  {1,0,1,1,0,0});
			codes.Add(new byte[]  {0,1,0,0,0});
			codes.Add(new byte[]  {0,1,0,0,1});
			codes.Add(new byte[]  {1,0,1,1,0,1});
			codes.Add(new byte[]  {1,1,1,0,1,1,1});
			codes.Add(new byte[]  {1,1,1,1,0,0,0});
			codes.Add(new byte[]  {1,1,1,1,0,0,1});
			codes.Add(new byte[]  {1,1,1,1,0,1,0});
			codes.Add(new byte[]  {1,1,1,1,0,1,1});
			codes.Add(new byte[]  {1,1,1,1,1,1,1,1,1,1,1,1,1,1,0});
			codes.Add(new byte[]  {1,1,1,1,1,1,1,1,1,0,0});
			codes.Add(new byte[]  {1,1,1,1,1,1,1,1,1,1,1,1,0,1});
			codes.Add(new byte[]  {1,1,1,1,1,1,1,1,1,1,1,0,1});
			//-----------------------------------------------------
			chars.Add(' ');
			chars.Add('!');
			chars.Add('"');
			chars.Add('#');
			chars.Add('$');
			chars.Add('%');
			chars.Add('&');
			chars.Add('\'');
			chars.Add('(');
			chars.Add(')');
			chars.Add('*');
			chars.Add('+');
			chars.Add(',');
			chars.Add('-');
			chars.Add('.');
			chars.Add('/');
			chars.Add('0');
			chars.Add('1');
			chars.Add('2');
			chars.Add('3');
			chars.Add('4');
			chars.Add('5');
			chars.Add('6');
			chars.Add('7');
			chars.Add('8');
			chars.Add('9');
			chars.Add(':');
			chars.Add(';');
			chars.Add('<');
			chars.Add('=');
			chars.Add('>');
			chars.Add('?');
			chars.Add('@');
			chars.Add('A');
			chars.Add('B');
			chars.Add('C');
			chars.Add('D');
			chars.Add('E');
			chars.Add('F');
			chars.Add('G');
			chars.Add('H');
			chars.Add('I');
			chars.Add('J');
			chars.Add('K');
			chars.Add('L');
			chars.Add('M');
			chars.Add('N');
			chars.Add('O');
			chars.Add('P');
			chars.Add('Q');
			chars.Add('R');
			chars.Add('S');
			chars.Add('T');
			chars.Add('U');
			chars.Add('V');
			chars.Add('W');
			chars.Add('X');
			chars.Add('Y');
			chars.Add('Z');
			chars.Add('[');
			chars.Add('\\');
			chars.Add(']');
			chars.Add('^');
			chars.Add('_');
			chars.Add('`');
			chars.Add('a');
			chars.Add('b');
			chars.Add('c');
			chars.Add('d');
			chars.Add('e');
			chars.Add('f');
			chars.Add('g');
			chars.Add('h');
			chars.Add('i');
			chars.Add('j');
			chars.Add('k');
			chars.Add('l');
			chars.Add('m');
			chars.Add('n');
			chars.Add('o');
			chars.Add('p');
			chars.Add('q');
			chars.Add('r');
			chars.Add('s');
			chars.Add('t');
			chars.Add('u');
			chars.Add('v');
			chars.Add('w');
			chars.Add('x');
			chars.Add('y');					
			chars.Add('z');
			chars.Add('{');
			chars.Add('|');
			chars.Add('}');
			chars.Add('~');
			// The decoder is built only after both tables are complete.
			decoder = new CodeDecoder();
			return init;
		}
		/// <summary>
		/// Static field initializers run in text order, so codes and chars already exist when this
		/// calls Initialize; while it runs, init still holds false and the body executes.
		/// </summary>
		private static bool init = Initialize();

		/// <summary>
		/// Gets the code count
		/// </summary>
		/// <returns></returns>
		public static int GetCodeCount() { return codes.Count; }

		/// <summary>
		/// Gets the code
		/// </summary>
		/// <param name="pos"></param>
		/// <returns></returns>
		public static byte[] GetCode(int pos) { return (byte[])codes[pos]; }

		/// <summary>
		/// Gets the char at Pos
		/// </summary>
		/// <param name="pos"></param>
		/// <returns></returns>
		public static char GetSymbol(int pos) { return (char)chars[pos]; }

		/// <summary>
		/// Encodes text as packed bit codes
		/// </summary>
		/// <param name="message"></param>
		/// <returns></returns>
		public static byte[] Encode(string message)
		{
			// Collects each byte as soon as all eight of its bits are set.
			ByteBuffer3 bt = new ByteBuffer3();
			// b counts the bits already placed in data (0 to 7), and data is the byte being
			// filled.
			int b = 0; byte data = 0;
			for(int i=0;i < message.Length;i++)
			{
				// IndexOf compares the boxed chars by value and gives the shared table index;
				// characters outside the table, such as newlines or non-ASCII letters, return -1
				// and are dropped without error.
				int pos = chars.IndexOf(message[i]);
				if (pos >= 0)
				{
					byte[] code = (byte[])codes[pos];
					for(int k=0;k < code.Length;k++)
					{
						if (code[k] == 1) 
						{
							// Bit k goes to position 7-b, so the first bit of a code lands in the
							// high bit of the byte.
							data |= (byte)((byte)1 << (7-b));
						}
						b++;
						// Codes cross byte boundaries freely; a full byte is flushed and filling
						// restarts at the high bit.
						if (b == 8) 
						{
							bt.Append(data);
							data = 0;
							b = 0;
						}
					}
				}
			}
			// Example: "A" has the 6-bit code 100001, which leaves b at 6; the two unused low bits
			// are set to 1, giving 10000111 (0x87). An empty message, or one whose characters are
			// all skipped, returns an empty array.
			if (b != 0)
			{
				for(int s=b;s<8;s++) 
					data |= (byte)((byte)1 << (7-s));
				bt.Append(data);
			}
			return bt.ToArray();
		}

		/// <summary>
		/// Decodes packed bit codes as text
		/// </summary>
		/// <param name="data"></param>
		/// <returns></returns>
		public static string Decode(byte[] data)
		{
			TextBuilder2 str = new TextBuilder2();
			// Holds the bits of the current code that has not yet been matched.
			ByteBuffer3 ba = new ByteBuffer3();
			for(int i=0;i < data.Length;i++)
			{
				for (int b=0;b < 8;b++)
				{
					// Reads bits in the same high-to-low order that Encode wrote them.
					if ((data[i] & ((byte)1 << (7-b))) > 0) 
						ba.Append(1);
					else
						ba.Append(0);
					// The whole pending bit sequence is passed after every new bit; when the
					// decoder returns true, the pending bits are discarded so the next code starts
					// fresh.
					bool match = decoder.Decode(ba.ToArray(),str);
					if (match) ba = new ByteBuffer3();
				}
			}
			// Bits still pending after the last byte are not added to the output by this method.
			return str.ToString();
		}
	}
}
