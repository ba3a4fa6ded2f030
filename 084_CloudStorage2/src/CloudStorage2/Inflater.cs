using System;
using System.Collections.Generic;

namespace CloudStorage2
{
	/// <summary>
	/// Raw deflate decoder (RFC 1951) that is fed input in pieces and can stop anywhere when input
	/// runs out, to go on when more is given. It never reads past the end of the deflate data: what
	/// follows (a GZIP or ZLIB trailer) is left in Remaining.
	/// </summary>
	internal class Inflater
	{
		private static readonly int[] LengthBase = { 3, 4, 5, 6, 7, 8, 9, 10, 11, 13, 15, 17, 19, 23, 27, 31, 35, 43, 51, 59, 67, 83, 99, 115, 131, 163, 195, 227, 258 };
		private static readonly int[] LengthExtra = { 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 4, 4, 4, 4, 5, 5, 5, 5, 0 };
		private static readonly int[] DistanceBase = { 1, 2, 3, 4, 5, 7, 9, 13, 17, 25, 33, 49, 65, 97, 129, 193, 257, 385, 513, 769, 1025, 1537, 2049, 3073, 4097, 6145, 8193, 12289, 16385, 24577 };
		private static readonly int[] DistanceExtra = { 0, 0, 0, 0, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7, 8, 8, 9, 9, 10, 10, 11, 11, 12, 12, 13, 13 };
		private static readonly int[] CodeLengthOrder = { 16, 17, 18, 0, 8, 7, 9, 6, 10, 5, 11, 4, 12, 3, 13, 2, 14, 1, 15 };

		private byte[] input = new byte[0];
		private int inputPosition;
		private int inputEnd;
		private int bitBuffer;
		private int bitCount;
		private readonly byte[] window = new byte[32768];
		private int windowPosition;
		private readonly Queue<byte> output = new Queue<byte>();
		private IEnumerator<bool> decoder;
		private bool finished;

		public Inflater()
		{
			decoder = Decode().GetEnumerator();
		}

		/// <summary>Gives the next piece of compressed input.</summary>
		public void SetInput(byte[] buffer, int offset, int count)
		{
			byte[] rest = new byte[inputEnd - inputPosition + count];
			Buffer.BlockCopy(input, inputPosition, rest, 0, inputEnd - inputPosition);
			Buffer.BlockCopy(buffer, offset, rest, inputEnd - inputPosition, count);
			input = rest;
			inputPosition = 0;
			inputEnd = rest.Length;
		}

		/// <summary>True when the decoder has used all input and wants more.</summary>
		public bool NeedsInput { get { return !finished && inputPosition == inputEnd && output.Count == 0; } }
		/// <summary>True once the last block is decoded.</summary>
		public bool Finished { get { return finished && output.Count == 0; } }
		/// <summary>Input bytes given but not used (after the end of the deflate data).</summary>
		public int Remaining { get { return inputEnd - inputPosition; } }

		/// <summary>The unused input bytes.</summary>
		public byte[] TakeRemaining()
		{
			byte[] rest = new byte[inputEnd - inputPosition];
			Buffer.BlockCopy(input, inputPosition, rest, 0, rest.Length);
			inputPosition = inputEnd;
			return rest;
		}

		/// <summary>Decodes up to count bytes; 0 when input is needed or the data is finished.</summary>
		public int Inflate(byte[] buffer, int offset, int count)
		{
			while (output.Count < count && !finished)
			{
				if (!decoder.MoveNext()) { finished = true; break; }
				if (decoder.Current) break;
			}
			int n = Math.Min(count, output.Count);
			for (int i = 0; i < n; i++) buffer[offset + i] = output.Dequeue();
			return n;
		}

		private void Emit(byte value)
		{
			output.Enqueue(value);
			window[windowPosition] = value;
			windowPosition = (windowPosition + 1) & 32767;
		}

		/// <summary>Takes one bit from the input; false when there is none.</summary>
		private bool TryBit(out int bit)
		{
			if (bitCount == 0)
			{
				if (inputPosition == inputEnd) { bit = 0; return false; }
				bitBuffer = input[inputPosition++];
				bitCount = 8;
			}
			bit = bitBuffer & 1;
			bitBuffer >>= 1;
			bitCount--;
			return true;
		}

		private sealed class Huffman
		{
			public readonly short[] Count = new short[16];
			public readonly short[] Symbol;

			public Huffman(int[] lengths, int offset, int n)
			{
				Symbol = new short[n];
				for (int i = 0; i < n; i++) Count[lengths[offset + i]]++;
				short[] offs = new short[16];
				for (int len = 1; len < 15; len++) offs[len + 1] = (short)(offs[len] + Count[len]);
				for (int i = 0; i < n; i++) if (lengths[offset + i] != 0) Symbol[offs[lengths[offset + i]]++] = (short)i;
			}
		}

		// The decoder runs as an iterator: it yields true when it needs more input, and resumes
		// where it stopped once input is given.
		private IEnumerable<bool> Decode()
		{
			int bit;
			bool last;
			do
			{
				int header = 0;
				for (int i = 0; i < 3; i++)
				{
					while (!TryBit(out bit)) yield return true;
					header |= bit << i;
				}
				last = (header & 1) != 0;
				int type = header >> 1;
				if (type == 0)
				{
					bitCount = 0;
					int[] lengthBytes = new int[4];
					for (int i = 0; i < 4; i++)
					{
						while (inputPosition == inputEnd) yield return true;
						lengthBytes[i] = input[inputPosition++];
					}
					int length = lengthBytes[0] | (lengthBytes[1] << 8);
					int check = lengthBytes[2] | (lengthBytes[3] << 8);
					if (length != (~check & 0xFFFF)) throw new CodecException(102, "Invalid stored block length.");
					for (int i = 0; i < length; i++)
					{
						while (inputPosition == inputEnd) yield return true;
						Emit(input[inputPosition++]);
					}
					continue;
				}
				Huffman lengthCode, distanceCode;
				if (type == 1)
				{
					int[] l = new int[320];
					for (int i = 0; i < 144; i++) l[i] = 8;
					for (int i = 144; i < 256; i++) l[i] = 9;
					for (int i = 256; i < 280; i++) l[i] = 7;
					for (int i = 280; i < 288; i++) l[i] = 8;
					for (int i = 288; i < 320; i++) l[i] = 5;
					lengthCode = new Huffman(l, 0, 288);
					distanceCode = new Huffman(l, 288, 30);
				}
				else if (type == 2)
				{
					int[] counts = new int[3];
					int[] sizes = { 5, 5, 4 };
					for (int c = 0; c < 3; c++)
					{
						for (int i = 0; i < sizes[c]; i++)
						{
							while (!TryBit(out bit)) yield return true;
							counts[c] |= bit << i;
						}
					}
					int nlen = counts[0] + 257, ndist = counts[1] + 1, ncode = counts[2] + 4;
					int[] lengths = new int[320];
					for (int i = 0; i < ncode; i++)
					{
						int v = 0;
						for (int k = 0; k < 3; k++)
						{
							while (!TryBit(out bit)) yield return true;
							v |= bit << k;
						}
						lengths[CodeLengthOrder[i]] = v;
					}
					Huffman codeLengthCode = new Huffman(lengths, 0, 19);
					int[] all = new int[320];
					int index = 0;
					while (index < nlen + ndist)
					{
						int symbol = -1;
						{
							int code = 0, first = 0, start = 0;
							for (int len = 1; len < 16; len++)
							{
								while (!TryBit(out bit)) yield return true;
								code |= bit;
								int count = codeLengthCode.Count[len];
								if (code - count < first) { symbol = codeLengthCode.Symbol[start + (code - first)]; break; }
								start += count;
								first += count;
								first <<= 1;
								code <<= 1;
							}
							if (symbol < 0) throw new CodecException(102, "Invalid code.");
						}
						if (symbol < 16) { all[index++] = symbol; continue; }
						int repeat, value = 0, extra, add;
						if (symbol == 16)
						{
							if (index == 0) throw new CodecException(102, "Invalid code lengths.");
							value = all[index - 1]; extra = 2; add = 3;
						}
						else if (symbol == 17) { extra = 3; add = 3; }
						else { extra = 7; add = 11; }
						repeat = 0;
						for (int k = 0; k < extra; k++)
						{
							while (!TryBit(out bit)) yield return true;
							repeat |= bit << k;
						}
						repeat += add;
						if (index + repeat > nlen + ndist) throw new CodecException(102, "Too many code lengths.");
						while (repeat-- > 0) all[index++] = value;
					}
					lengthCode = new Huffman(all, 0, nlen);
					distanceCode = new Huffman(all, nlen, ndist);
				}
				else
				{
					throw new CodecException(102, "Invalid block type.");
				}
				while (true)
				{
					int symbol = -1;
					{
						int code = 0, first = 0, start = 0;
						for (int len = 1; len < 16; len++)
						{
							while (!TryBit(out bit)) yield return true;
							code |= bit;
							int count = lengthCode.Count[len];
							if (code - count < first) { symbol = lengthCode.Symbol[start + (code - first)]; break; }
							start += count;
							first += count;
							first <<= 1;
							code <<= 1;
						}
						if (symbol < 0) throw new CodecException(102, "Invalid code.");
					}
					if (symbol < 256) { Emit((byte)symbol); continue; }
					if (symbol == 256) break;
					symbol -= 257;
					if (symbol >= 29) throw new CodecException(102, "Invalid length code.");
					int length = LengthBase[symbol], e = 0;
					for (int k = 0; k < LengthExtra[symbol]; k++)
					{
						while (!TryBit(out bit)) yield return true;
						e |= bit << k;
					}
					length += e;
					int dsym = -1;
					{
						int code = 0, first = 0, start = 0;
						for (int len = 1; len < 16; len++)
						{
							while (!TryBit(out bit)) yield return true;
							code |= bit;
							int count = distanceCode.Count[len];
							if (code - count < first) { dsym = distanceCode.Symbol[start + (code - first)]; break; }
							start += count;
							first += count;
							first <<= 1;
							code <<= 1;
						}
						if (dsym < 0 || dsym >= 30) throw new CodecException(102, "Invalid distance code.");
					}
					int distance = DistanceBase[dsym];
					e = 0;
					for (int k = 0; k < DistanceExtra[dsym]; k++)
					{
						while (!TryBit(out bit)) yield return true;
						e |= bit << k;
					}
					distance += e;
					for (int k = 0; k < length; k++) Emit(window[(windowPosition - distance) & 32767]);
				}
			}
			while (!last);
			bitCount = 0;
		}
	}

	/// <summary>The raw deflate decoder under the name the GZIP reader uses.</summary>
	internal sealed class yay : Inflater
	{
	}
}
