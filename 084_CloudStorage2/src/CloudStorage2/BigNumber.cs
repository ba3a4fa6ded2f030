/*
 * Fixed-capacity signed big integers, stored as arrays of 32-bit words with the least significant
 * word first and a separate sign flag, plus the arithmetic needed for modular exponentiation. Each
 * constructor allocates a MaxWords-word buffer, and every operation is a static method that writes
 * into a result object the caller supplies, so callers allocate scratch numbers up front and reuse
 * them. Add and Subtract choose a magnitude helper from the operands' signs, Remainder does
 * bitwise long division, and ExtendedGcd is a binary extended Euclidean algorithm. ModularInverse
 * combines these: Remainder and Multiply convert the base, ExtendedGcd gives the word factor, and
 * MontgomeryMultiply runs the square-and-multiply loop. Size violations throw
 * CryptographicException.
 */
using System;
using System.Security.Cryptography;

namespace CloudStorage2
{
    internal sealed class BigNumber
    {
        /// <summary>
        /// Words[0] is the least significant word. Only the first Length entries hold the value,
        /// and entries above may keep stale data, which is why shifts zero the spill word they read
        /// before using it.
        /// </summary>
        public uint[] Words;
        /// <summary>
        /// Number of words in use. Most methods expect it normalized, with no zero top word except
        /// a zero value of Length 1; IsGreater decides by length first, so unnormalized inputs
        /// would be compared by their padding.
        /// </summary>
        public int Length;
        /// <summary>
        /// Acts as the sign: true for zero or positive, false for negative. Add and Subtract send
        /// mixed signs to the opposite magnitude operation, and Multiply sets it true when both
        /// signs agree.
        /// </summary>
        public bool Montgomery;

        /// <summary>
        /// Starts at the value one with a non-negative sign; ExtendedGcd relies on this for the
        /// starting value of its first coefficient.
        /// </summary>
        public BigNumber()
            : this(1u)
        {
        }

        public BigNumber(uint value)
        {
            Words = new uint[(int)MaxWords];
            Words[0] = value;
            Length = 1;
            Montgomery = true;
        }

        /// <summary>
        /// Fills the low wordCount words from a random generator, four bytes per word decoded by
        /// StringUtil.ReadInt32, marks the number non-negative and zeroes every word above by
        /// copying from Zero. wordCount must be below MaxWords. Length is set to wordCount even
        /// when the top word comes out zero, so the result is not normalized in that case.
        /// </summary>
        public static void Randomize(BigNumber number, int wordCount)
        {
            if (!(wordCount < MaxWords))
                throw new CryptographicException("Number too large");
            RandomNumberGenerator generator = CryptoHelpers.CreateRandomGenerator();
            byte[] buffer = new byte[4];
            for (int index = 0; index < wordCount; index++)
            {
                CryptoHelpers.FillRandom(generator, buffer);
                number.Words[index] = (uint)StringUtil.ReadInt32(buffer);
            }
            number.Length = wordCount;
            number.Montgomery = true;
            Array.Copy(Zero.Words, 0, number.Words, number.Length, (int)MaxWords - number.Length);
        }

        /// <summary>
        /// Reads the whole array as a big-endian unsigned value.
        /// </summary>
        public static void FromBytes(byte[] data, BigNumber result)
        {
            FromBytesRange(data, 0, data.Length, result);
        }

        /// <summary>
        /// Decodes count bytes starting at offset as a big-endian magnitude. Whole four-byte groups
        /// are taken from the end of the range toward the start, filling Words[0] upward, and the
        /// count % 4 leading bytes form the top word. Example: bytes 01 02 03 04 05 give Words[0] =
        /// 0x02030405, Words[1] = 0x01, Length 2. The sign flag is not touched.
        /// </summary>
        public static void FromBytesRange(byte[] data, int offset, int count, BigNumber result)
        {
            if (count >> 2 > MaxWords)
                throw new CryptographicException("Number too large");
            result.Length = count >> 2;
            int remaining = count;
            int index;
            for (index = 0; index < result.Length; index++)
            {
                result.Words[index] = ((data[offset + remaining - 4] & 255u) << 24) | ((data[offset + remaining - 3] & 255u) << 16) | ((data[offset + remaining - 2] & 255u) << 8) | (data[offset + remaining - 1] & 255u);
                remaining -= 4;
            }
            // For the leftover leading bytes, the last one lands in bits 0-7 and each earlier byte
            // goes 8 bits higher, as index steps by 8.
            if (remaining > 0)
            {
                result.Length++;
                result.Words[result.Length - 1] = 0u;
                for (index = 0; remaining > 0; index += 8)
                {
                    result.Words[result.Length - 1] |= (result.Words[result.Length - 1] | ((data[offset + remaining - 1] & 255u) << index));
                    remaining--;
                }
            }
            // Drops zero top words, such as those produced by leading zero bytes, but keeps at
            // least one word.
            while (result.Words[result.Length - 1] == 0 && result.Length > 1)
            {
                result.Length--;
            }
        }

        /// <summary>
        /// bitIndex is one-based: bit 1 is the lowest bit of Words[0] and bit 33 the lowest bit of
        /// Words[1]. Remainder and ModularInverse pair this with BitLength, which returns the
        /// one-based index of the highest set bit.
        /// </summary>
        public static int GetBit(BigNumber number, int bitIndex)
        {
            return (int)((number.Words[bitIndex - 1 >> 5] >> ((bitIndex - 1) & 31)) & 1u);
        }

        /// <summary>
        /// Unlike GetBit, bitIndex is zero-based. The word must lie inside the buffer, and if it is
        /// at or above Length, Length grows to include it even when the bit is being cleared.
        /// </summary>
        public static void SetBit(BigNumber number, int bitIndex, bool value)
        {
            if (number.Length > MaxWords || !(bitIndex >> 5 < MaxWords))
                throw new CryptographicException("Number too large");
            if (value)
                number.Words[bitIndex >> 5] = number.Words[bitIndex >> 5] | (1u << (bitIndex & 31));
            else
                number.Words[bitIndex >> 5] = number.Words[bitIndex >> 5] & ~(1u << (bitIndex & 31));
            if (!(bitIndex >> 5 < number.Length))
                number.Length = (bitIndex >> 5) + 1;
        }

        /// <summary>
        /// Adds the shared One in place. Add's sign rules apply, so a negative number moves toward
        /// zero.
        /// </summary>
        public static void Increment(BigNumber number)
        {
            Add(number, One, number);
        }

        /// <summary>
        /// Shifts the magnitude left one bit in place. Words[Length] is cleared first so it can
        /// catch the bit shifted out of the top word, and Length grows only if that bit was set;
        /// Length must therefore be below MaxWords.
        /// </summary>
        public static void ShiftLeftOne(BigNumber number)
        {
            if (!(number.Length < MaxWords))
                throw new CryptographicException("Number too large");
            number.Words[number.Length] = 0u;
            for (int index = number.Length; index >= 1; index--)
            {
                number.Words[index] = (number.Words[index] << 1) | (number.Words[index - 1] >> 31);
            }
            number.Words[0] <<= 1;
            if (number.Words[number.Length] != 0)
            {
                number.Length++;
            }
        }

        /// <summary>
        /// Shifts left in place by bits &gt;&gt; 5 whole words plus bits &amp; 31 bits within
        /// words. Example: bits = 40 moves each word up one slot and shifts it left 8 bits, and the
        /// top 8 bits of the old top word spill into Words[Length + 1].
        /// </summary>
        public static void ShiftLeft(BigNumber number, int bits)
        {
            if (bits == 0)
                return;
            int wordShift = bits >> 5;
            int bitShift = bits & 31;
            if (!(number.Length + wordShift < MaxWords))
                throw new CryptographicException("Number too large");
            int index;
            // This case is separate because C# masks uint shift counts to five bits, so >> (32 -
            // 0) would return the word unchanged instead of zero.
            if (bitShift == 0)
            {
                // Copies from the top down so no source word is overwritten before it is read,
                // then zero-fills the vacated low words.
                for (index = number.Length - 1; index >= 0; index--)
                {
                    number.Words[index + wordShift] = number.Words[index];
                }
                for (index = wordShift - 1; index >= 0; index--)
                {
                    number.Words[index] = 0u;
                }
                number.Length += wordShift;
                return;
            }
            // Bits leaving the old top word go into the new top slot first. The loop then joins
            // each word with the high bits of the word below it, again top down, so the in-place
            // writes never overwrite unread words.
            number.Words[number.Length + wordShift] = number.Words[number.Length - 1] >> 32 - bitShift;
            for (index = number.Length - 1; index >= 1; index--)
            {
                number.Words[index + wordShift] = (number.Words[index] << bitShift) | (number.Words[index - 1] >> 32 - bitShift);
            }
            number.Words[wordShift] = number.Words[0] << bitShift;
            for (index = wordShift - 1; index >= 0; index--)
            {
                number.Words[index] = 0u;
            }
            // Length counts the spill word only when something actually spilled into it.
            if (number.Words[number.Length + wordShift] != 0)
            {
                number.Length = number.Length + wordShift + 1;
            }
            else
            {
                number.Length += wordShift;
            }
        }

        /// <summary>
        /// Writes number shifted left by shift bits into result and leaves number unchanged. It
        /// works on a copy, taking the lowest bit and placing it at position + shift, then calling
        /// ShiftRightOne, so the loop runs once per significant bit. The needed words of result are
        /// zeroed first, and Normalize trims the spare top word if it stays empty.
        /// </summary>
        public static void ExpandBits(BigNumber number, int shift, BigNumber result)
        {
            int wordShift = shift >> 5;
            int bitShift = shift % 32;
            if (wordShift + number.Length + 1 > MaxWords)
                throw new CryptographicException("Number too large");
            BigNumber copy = new BigNumber();
            CopyFrom(ref copy, number);
            uint position = 0u;
            while (position < (long)wordShift + number.Length + 1)
            {
                result.Words[(int)position] = 0u;
                position += 1;
            }
            position = 0u;
            while (!IsZero(copy))
            {
                int bit = (int)copy.Words[0] & 1;
                // wordIndex is kept one above the target word and decremented at the write. When
                // bitIndex reaches 32 the bit moves into the next word. Example: shift 4 and
                // position 30 give bitIndex 34, so the bit lands at bit 2 of word 1.
                uint wordIndex = (uint)((position >> 5) + wordShift + 1);
                int bitIndex = (int)(position % 32u) + bitShift;
                if (bitIndex >= 32)
                {
                    bitIndex -= 32;
                    wordIndex += 1u;
                }
                result.Words[(int)wordIndex - 1] |= (uint)(bit << bitIndex);
                ShiftRightOne(copy);
                position += 1;
            }
            result.Length = number.Length + wordShift + 1;
            Normalize(result);
        }

        /// <summary>
        /// Shifts the magnitude right one bit in place. Words[Length] is cleared so the top word
        /// takes in a zero, and Length drops when the top word empties, which keeps the value
        /// normalized. For a negative value this halves the magnitude, which is how ExtendedGcd
        /// uses it.
        /// </summary>
        public static void ShiftRightOne(BigNumber number)
        {
            if (number.Length > MaxWords)
                throw new CryptographicException("Number too large");
            number.Words[number.Length] = 0u;
            for (int index = 0; index < number.Length; index++)
            {
                number.Words[index] = (number.Words[index] >> 1) | (number.Words[index + 1] << 31);
            }
            if (number.Words[number.Length - 1] == 0 && number.Length > 1)
            {
                number.Length--;
            }
        }

        /// <summary>
        /// Shifts right in place. A shift that covers all used words gives zero with Length 1.
        /// Whole-word moves run bottom up because each destination lies below its source.
        /// </summary>
        public static void ShiftRight(BigNumber number, int bits)
        {
            if (bits == 0)
                return;
            if (number.Length > MaxWords)
                throw new CryptographicException("Number too large");
            int wordShift = bits >> 5;
            int bitShift = bits & 31;
            if (wordShift >= number.Length)
            {
                number.Length = 1;
                number.Words[0] = 0u;
                return;
            }
            // Kept apart because C# masks the shift count, so << (32 - 0) would not give zero.
            if (bitShift == 0)
            {
                int index;
                for (index = 0; index < number.Length - wordShift; index++)
                {
                    number.Words[index] = number.Words[index + wordShift];
                }
                number.Length -= wordShift;
                return;
            }
            int position;
            // Each result word takes the low bits of the source word above, shifted up, and the
            // high part of its own source, shifted down. The top source word is shifted alone; if
            // it becomes zero, Length loses one more word. Example: Length 2 and bits 36 leave
            // Words[0] = Words[1] >> 4 and Length 1.
            for (position = 0; position < number.Length - wordShift - 1; position++)
            {
                number.Words[position] = (number.Words[position + wordShift + 1] << 32 - bitShift) | (number.Words[position + wordShift] >> bitShift);
            }
            number.Words[number.Length - wordShift - 1] = number.Words[number.Length - 1] >> bitShift;
            if (number.Words[number.Length - wordShift - 1] == 0 && number.Length - wordShift > 1)
                number.Length -= wordShift + 1;
            else
                number.Length -= wordShift;
        }

        /// <summary>
        /// Adds an unsigned word to the magnitude of number into result and leaves result's sign
        /// flag as it was. If the low word cannot overflow, the other words are copied. Otherwise
        /// the carry turns consecutive all-ones words into zero and then either increments the next
        /// word or becomes a new top word of 1. Example: {0xFFFFFFFF, 0xFFFFFFFF} plus 1 gives {0,
        /// 0, 1} with Length 3.
        /// </summary>
        public static void AddWord(BigNumber number, uint value, BigNumber result)
        {
            if (number.Length > MaxWords)
                throw new CryptographicException("Number too large");
            result.Length = number.Length;
            if (number.Length == 0)
                return;
            // The comparison is done in ulong so the test itself cannot overflow.
            if ((ulong)number.Words[0] <= uint.MaxValue - (ulong)value)
            {
                result.Words[0] = number.Words[0] + value;
                for (int index = 1; index < number.Length; index++)
                {
                    result.Words[index] = number.Words[index];
                }
                return;
            }
            result.Words[0] = number.Words[0] + value;
            int position = 1;
            while (position < number.Length && number.Words[position] == uint.MaxValue)
            {
                result.Words[position] = 0u;
                position++;
            }
            if (position < number.Length)
            {
                result.Words[position] = number.Words[position] + 1u;
                position++;
                for (; position < number.Length; position++)
                {
                    result.Words[position] = number.Words[position];
                }
                return;
            }
            if (!(result.Length < MaxWords))
                throw new CryptographicException("Number too large");
            result.Words[position] = 1u;
            result.Length++;
        }

        /// <summary>
        /// Signed addition into result. Mixed signs become a subtraction: the negative operand is
        /// flagged positive for the call, so left + right computes left - |right|. Its flag is
        /// restored afterwards unless it is also the result, whose flag Subtract has just set.
        /// </summary>
        public static void Add(BigNumber left, BigNumber right, BigNumber result)
        {
            if (left.Length > MaxWords || right.Length > MaxWords)
                throw new CryptographicException("Number too large");
            if (left.Montgomery && !right.Montgomery)
            {
                right.Montgomery = true;
                Subtract(left, right, result);
                if (right != result)
                {
                    right.Montgomery = false;
                }
                return;
            }
            if (!left.Montgomery && right.Montgomery)
            {
                left.Montgomery = true;
                Subtract(right, left, result);
                if (left != result)
                {
                    left.Montgomery = false;
                }
                return;
            }
            // With equal signs the magnitudes are added. The operand with more words is passed
            // first so AddMagnitudes can walk the shorter one and then carry through the rest.
            BigNumber target = result;
            if (left.Length < right.Length)
            {
                AddMagnitudes(right, left, target);
                return;
            }
            AddMagnitudes(left, right, target);
        }

        /// <summary>
        /// Adds word by word using a 64-bit accumulator whose upper half holds the carry. larger is
        /// chosen by Length, not value, and must have at least as many words as smaller. After the
        /// shared words, a carry increments the following words until one does not wrap to zero,
        /// and a final carry appends a word of 1. The result is negative only when both inputs are
        /// negative.
        /// </summary>
        private static void AddMagnitudes(BigNumber larger, BigNumber smaller, BigNumber result)
        {
            result.Montgomery = true;
            uint[] largerWords = larger.Words;
            uint[] smallerWords = smaller.Words;
            uint[] resultWords = result.Words;
            int largerLength = larger.Length;
            int smallerLength = smaller.Length;
            int index = 0;
            long sum = 0L;
            while (index < smallerLength)
            {
                sum = (largerWords[index] & 4294967295L) + (smallerWords[index] & 4294967295L) + (sum >> 32);
                resultWords[index] = (uint)sum;
                index++;
            }
            bool carry = sum >> 32 != 0L;
            while (index < largerLength && carry)
            {
                carry = ((resultWords[index] = largerWords[index] + 1u) == 0u);
                index++;
            }
            while (index < largerLength)
            {
                resultWords[index] = largerWords[index];
                index++;
            }
            if (carry)
            {
                result.Words[largerLength] = 1u;
                result.Length = largerLength + 1;
            }
            else
            {
                result.Length = largerLength;
            }
            if (!larger.Montgomery && !smaller.Montgomery)
            {
                result.Montgomery = false;
            }
        }

        /// <summary>
        /// Signed subtraction into result, reduced to magnitude work. Negative minus positive is
        /// the sum of the magnitudes marked negative, positive minus negative is that sum marked
        /// positive, and negative minus negative is |right| - |left|. Operand flags are changed
        /// only for the inner call and restored afterwards.
        /// </summary>
        public static void Subtract(BigNumber left, BigNumber right, BigNumber result)
        {
            if (!left.Montgomery && right.Montgomery)
            {
                left.Montgomery = true;
                Add(left, right, result);
                left.Montgomery = false;
                result.Montgomery = false;
                return;
            }
            if (left.Montgomery && !right.Montgomery)
            {
                right.Montgomery = true;
                Add(left, right, result);
                right.Montgomery = false;
                result.Montgomery = true;
                return;
            }
            if (!left.Montgomery && !right.Montgomery)
            {
                left.Montgomery = true;
                right.Montgomery = true;
                Subtract(right, left, result);
                if (right != result)
                {
                    right.Montgomery = false;
                }
                if (left != result)
                {
                    left.Montgomery = false;
                }
                return;
            }
            // Both operands are non-negative here. The smaller magnitude is subtracted from the
            // larger, and the result is marked negative when right was larger. Example: 3 - 5
            // computes 5 - 3 = 2 and flags it negative.
            if (!IsGreater(right, left))
            {
                SubtractMagnitudes(left, right, result);
            }
            else
            {
                SubtractMagnitudes(right, left, result);
                result.Montgomery = false;
            }
            if (!left.Montgomery && !right.Montgomery)
                result.Montgomery = !result.Montgomery;
        }

        /// <summary>
        /// Requires larger &gt;= smaller in magnitude, and equal operands give zero through
        /// SetToOne. The borrow rides in the signed 64-bit difference: when a step goes negative,
        /// difference &gt;&gt; 32 is -1 and is added into the next step. The borrow then decrements
        /// following words until one does not wrap to all ones, and trailing zero words are
        /// trimmed.
        /// </summary>
        private static void SubtractMagnitudes(BigNumber larger, BigNumber smaller, BigNumber result)
        {
            if (IsEqual(larger, smaller))
            {
                SetToOne(result);
                return;
            }
            int largerLength = larger.Length;
            int smallerLength = smaller.Length;
            uint[] resultWords = result.Words;
            uint[] largerWords = larger.Words;
            uint[] smallerWords = smaller.Words;
            long difference = 0L;
            int index = 0;
            while (index < smallerLength)
            {
                difference = (largerWords[index] & 4294967295L) - (smallerWords[index] & 4294967295L) + (difference >> 32);
                resultWords[index] = (uint)difference;
                index++;
            }
            bool borrow = difference >> 32 != 0L;
            while (index < largerLength && borrow)
            {
                borrow = ((resultWords[index] = largerWords[index] - 1u) == uint.MaxValue);
                index++;
            }
            while (index < largerLength)
            {
                resultWords[index] = largerWords[index];
                index++;
            }
            result.Length = largerLength;
            while (result.Words[result.Length - 1] == 0 && result.Length > 1)
            {
                result.Length--;
            }
            result.Montgomery = true;
        }

        /// <summary>
        /// Schoolbook product of the magnitudes into result, positive when the input signs agree,
        /// and zero when either side is zero. The first row stores right times the low word of
        /// left. Each later row adds right times the next word of left into the result words
        /// starting at that word's index. The masks keep the low and high halves correct even when
        /// the signed 64-bit sum wraps. result must be a different object from left and right,
        /// because its words are written while the inputs are still being read.
        /// </summary>
        public static void Multiply(BigNumber left, BigNumber right, ref BigNumber result)
        {
            if (left.Length > MaxWords || right.Length > MaxWords)
                throw new CryptographicException("Number too large");
            if (IsZero(left) || IsZero(right))
            {
                SetToOne(result);
                return;
            }
            long carry = 0L;
            long product;
            int leftLength = left.Length;
            int rightLength = right.Length;
            uint[] leftWords = left.Words;
            uint[] rightWords = right.Words;
            uint[] resultWords = result.Words;
            int rightIndex = 0;
            int resultIndex = 0;
            while (rightIndex < rightLength)
            {
                product = (rightWords[rightIndex] & 4294967295L) * (leftWords[0] & 4294967295L) + carry;
                resultWords[resultIndex++] = (uint)product;
                carry = (product >> 32) & 4294967295L;
                rightIndex++;
            }
            resultWords[resultIndex++] = (uint)carry;
            for (int leftIndex = 1; leftIndex < leftLength; leftIndex++)
            {
                carry = 0L;
                resultIndex = leftIndex;
                rightIndex = 0;
                while (rightIndex < rightLength)
                {
                    product = (rightWords[rightIndex] & 4294967295L) * (leftWords[leftIndex] & 4294967295L) + (resultWords[resultIndex] & 4294967295L) + carry;
                    resultWords[resultIndex++] = (uint)product;
                    carry = (product >> 32) & 4294967295L;
                    rightIndex++;
                }
                resultWords[rightLength + leftIndex] = (uint)carry;
            }
            result.Length = leftLength + rightLength;
            result.Montgomery = (left.Montgomery == right.Montgomery);
            Normalize(result);
        }

        /// <summary>
        /// Moves Length down past zero top words until the top word is non-zero or only one word is
        /// left.
        /// </summary>
        public static void Normalize(BigNumber number)
        {
            if (number.Length > MaxWords)
                throw new CryptographicException("Number too large");
            int index;
            for (index = number.Length - 1; index > 0 && number.Words[index] == 0u; index--)
            {
            }
            number.Length = index + 1;
        }

        /// <summary>
        /// Exchanges the objects held in two single-slot arrays. ExtendedGcd and ModularInverse
        /// keep their working numbers in such slots so a newly computed temp can take a variable's
        /// place without copying MaxWords words.
        /// </summary>
        public static void SwapElements(BigNumber[] first, BigNumber[] second)
        {
            BigNumber held = first[0];
            first[0] = second[0];
            second[0] = held;
        }

        /// <summary>
        /// Tests the magnitude only, so a zero flagged negative still counts as zero. A Length
        /// below 1 also counts as zero, and zero words in an unnormalized number are scanned.
        /// </summary>
        public static bool IsZero(BigNumber number)
        {
            if (number.Length < 1 || (number.Length == 1 && number.Words[0] == 0u))
                return true;
            for (int index = 0; index < number.Length; index++)
            {
                if (number.Words[index] != 0u)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Zero-based bit test, unlike GetBit. Negative indexes read as false.
        /// </summary>
        public static bool TestBit(BigNumber number, int bitIndex)
        {
            return bitIndex >= 0 && (number.Words[bitIndex >> 5] & (1u << (bitIndex & 31))) != 0u;
        }

        /// <summary>
        /// Compares magnitudes and ignores sign. Different lengths decide at once, so both inputs
        /// need to be normalized; with equal lengths it scans down from the top word to the first
        /// difference.
        /// </summary>
        public static bool IsGreater(BigNumber left, BigNumber right)
        {
            int leftLength = left.Length;
            int rightLength = right.Length;
            if (leftLength == rightLength)
            {
                int index = leftLength - 1;
                while (index > 0 && left.Words[index] == right.Words[index])
                {
                    index--;
                }
                return left.Words[index] > right.Words[index];
            }
            return leftLength > rightLength;
        }

        /// <summary>
        /// Requires equal lengths, equal words and equal signs, except that two zeros match
        /// whatever their flags, so positive and negative zero compare equal.
        /// </summary>
        public static bool IsEqual(BigNumber left, BigNumber right)
        {
            if (left.Length != right.Length)
            {
                return false;
            }
            if (left.Montgomery != right.Montgomery && (!IsZero(left) || !IsZero(right)))
            {
                return false;
            }
            for (int index = 0; index < left.Length; index++)
            {
                if (left.Words[index] != right.Words[index])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Looks only at the lowest bit, so the answer holds for the magnitude whatever the sign.
        /// </summary>
        public static bool IsEven(BigNumber number)
        {
            if ((number.Words[0] & 1u) == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Copies every word from the shared Zero and sets Length to 1, so the number becomes zero;
        /// the sign flag is left as it was. Remainder, Multiply and SubtractMagnitudes use it to
        /// produce zero.
        /// </summary>
        public static void SetToOne(BigNumber number)
        {
            Array.Copy(Zero.Words, 0, number.Words, 0, (int)MaxWords);
            number.Length = 1;
        }

        /// <summary>
        /// Copies the whole buffer, not just the used words, along with Length and the sign, so the
        /// target ends up with the same padding as the source. The target object is changed in
        /// place.
        /// </summary>
        public static void CopyFrom(ref BigNumber target, BigNumber source)
        {
            Array.Copy(source.Words, 0, target.Words, 0, (int)MaxWords);
            target.Length = source.Length;
            target.Montgomery = source.Montgomery;
        }

        /// <summary>
        /// Returns the number of significant bits, which is also the one-based index of the highest
        /// set bit as GetBit counts it. Example: Length 2 with Words[1] = 5 gives 32 + 3 = 35; a
        /// single zero word gives 0.
        /// </summary>
        public static int BitLength(BigNumber number)
        {
            int index = number.Length - 1;
            while (index > 1 && number.Words[index] == 0u)
            {
                index--;
            }
            uint topWord = number.Words[index];
            index <<= 5;
            while (topWord != 0u)
            {
                topWord >>= 1;
                index++;
            }
            return index;
        }

        /// <summary>
        /// Computes dividend mod divisor by binary long division on magnitudes. Starting from zero,
        /// each step shifts result left, brings in the next dividend bit from the top, and
        /// subtracts divisor once result reaches it. Example: 13 mod 5 goes through 1, 3, 6 - 5 =
        /// 1, then 3. result must be distinct from dividend and divisor because it is cleared
        /// before they are read.
        /// </summary>
        public static void Remainder(BigNumber dividend, BigNumber divisor, ref BigNumber result)
        {
            if (dividend.Length > MaxWords || divisor.Length > MaxWords || divisor.Length > MaxWords)
                throw new CryptographicException("Number too large");
            if (IsZero(divisor))
                throw new CryptographicException("Division by zero");
            BigNumber difference = new BigNumber();
            SetToOne(result);
            int bitCount = BitLength(dividend);
            for (int bit = bitCount; bit >= 1; bit--)
            {
                ShiftLeftOne(result);
                result.Words[0] = result.Words[0] | (uint)GetBit(dividend, bit);
                if (IsGreater(result, divisor))
                {
                    Subtract(result, divisor, difference);
                    CopyFrom(ref result, difference);
                }
                else if (IsEqual(result, divisor))
                {
                    SetToOne(result);
                }
            }
        }

        /// <summary>
        /// Computes baseValue raised to exponent modulo an odd modulus with Montgomery
        /// multiplication and stores it in result; an even modulus returns at once and leaves
        /// result untouched. With R = 2^(32 * wordCount), where wordCount is the modulus length,
        /// the base is put into the form baseValue * R mod modulus, the exponent is processed by
        /// square-and-multiply, and a last multiplication by one converts back. Words of baseValue
        /// from its Length up to wordCount are zeroed in the caller's object.
        /// </summary>
        public static void ModularInverse(BigNumber baseValue, BigNumber exponent, BigNumber modulus, ref BigNumber result)
        {
            if (baseValue.Length > MaxWords || exponent.Length > MaxWords || modulus.Length > MaxWords)
                throw new CryptographicException("Number too large");
            if (IsZero(modulus))
                throw new CryptographicException("Division by zero");
            if (IsEven(modulus))
                return;
            BigNumber[] accumulator = new BigNumber[1];
            BigNumber[] scratch = new BigNumber[1];
            BigNumber radix = new BigNumber();
            accumulator[0] = new BigNumber();
            scratch[0] = new BigNumber();
            BigNumber converted = new BigNumber();
            // Here radix is 2^32, with Words {0, 1}. For an odd low modulus word, ExtendedGcd with
            // 2^32 gives a coefficient c such that c * modulus.Words[0] is 1 modulo 2^32. factor
            // is its negation modulo 2^32, the per-word constant MontgomeryMultiply uses to clear
            // the low word.
            radix.Length = 2;
            radix.Words[0] = 0u;
            radix.Words[1] = 1u;
            accumulator[0].Words[0] = modulus.Words[0];
            ExtendedGcd(accumulator[0], radix, ref converted, ref scratch[0]);
            uint factor = uint.MaxValue - scratch[0].Words[0] + 1u;
            int index;
            int wordCount = modulus.Length;
            // radix becomes R: a single 1 above wordCount zero words. R mod modulus, and then base
            // * (R mod modulus) mod modulus, give the converted base. It is padded with zero words
            // to exactly wordCount words because MontgomeryMultiply reads fixed-width operands.
            radix.Length = wordCount + 1;
            radix.Words[radix.Length - 1] = 1u;
            for (index = 0; index < wordCount; index++)
            {
                radix.Words[index] = 0u;
            }
            for (index = baseValue.Length; index < wordCount; index++)
            {
                baseValue.Words[index] = 0u;
            }
            Remainder(radix, modulus, ref accumulator[0]);
            Multiply(accumulator[0], baseValue, ref scratch[0]);
            Remainder(scratch[0], modulus, ref converted);
            for (index = converted.Length; index < wordCount; index++)
            {
                converted.Words[index] = 0u;
            }
            converted.Length = wordCount;
            CopyFrom(ref accumulator[0], converted);
            // Left-to-right square-and-multiply. The top exponent bit is already covered by
            // starting the accumulator at the converted base. Each step squares into scratch. A 1
            // bit multiplies by the base back into the accumulator, and a 0 bit swaps slots so the
            // square becomes the accumulator. Example: exponent 5 (binary 101) gives b, then b^2
            // for bit 2, then b^4 * b for bit 1.
            for (index = BitLength(exponent) - 1; index >= 1; index--)
            {
                MontgomeryMultiply(accumulator[0], accumulator[0], modulus, factor, wordCount, ref scratch[0]);
                if (GetBit(exponent, index) == 1)
                {
                    MontgomeryMultiply(scratch[0], converted, modulus, factor, wordCount, ref accumulator[0]);
                }
                else
                {
                    SwapElements(accumulator, scratch);
                }
            }
            // Multiplying by a plain 1 divides by R once more, which takes the result out of
            // Montgomery form.
            scratch[0].Length = 1;
            scratch[0].Words[0] = 1u;
            for (index = 1; index < wordCount; index++)
            {
                scratch[0].Words[index] = 0u;
            }
            MontgomeryMultiply(accumulator[0], scratch[0], modulus, factor, wordCount, ref result);
            Normalize(result);
        }

        /// <summary>
        /// Binary extended Euclidean algorithm on two non-zero magnitudes. Common factors of two
        /// are removed into a power-of-two scale. Using the reduced copies, the loop keeps A *
        /// second + B * first equal to secondWork and C * second + D * first equal to firstWork. It
        /// halves even values and subtracts the smaller work value from the larger until secondWork
        /// is zero. gcd receives scale times firstWork, and coefficient receives D, made
        /// non-negative by adding second.
        /// </summary>
        public static void ExtendedGcd(BigNumber first, BigNumber second, ref BigNumber gcd, ref BigNumber coefficient)
        {
            if (second.Length > MaxWords || first.Length > MaxWords)
                throw new CryptographicException("Number too large");
            if (IsZero(second) || IsZero(first))
            {
                throw new CryptographicException("Division by zero");
            }
            BigNumber secondCopy = new BigNumber();
            BigNumber firstCopy = new BigNumber();
            BigNumber secondWork = new BigNumber();
            BigNumber firstWork = new BigNumber();
            BigNumber gcdValue = new BigNumber();
            BigNumber coefficientValue = new BigNumber();
            BigNumber[] temp = new BigNumber[1];
            BigNumber[] coeffA = new BigNumber[1];
            BigNumber[] coeffB = new BigNumber[1];
            BigNumber[] coeffC = new BigNumber[1];
            BigNumber[] coeffD = new BigNumber[1];
            BigNumber[] scale = new BigNumber[1];
            temp[0] = new BigNumber();
            coeffA[0] = new BigNumber();
            coeffB[0] = new BigNumber();
            coeffC[0] = new BigNumber();
            coeffD[0] = coefficientValue;
            CopyFrom(ref secondCopy, second);
            CopyFrom(ref firstCopy, first);
            scale[0] = gcdValue;
            scale[0].Length = 1;
            scale[0].Words[0] = 1u;
            while (IsEven(secondCopy) && IsEven(firstCopy))
            {
                ShiftRightOne(secondCopy);
                ShiftRightOne(firstCopy);
                ShiftLeftOne(scale[0]);
            }
            CopyFrom(ref secondWork, secondCopy);
            CopyFrom(ref firstWork, firstCopy);
            // A starts at one from the default constructor, B and C are cleared to zero and D is
            // set to one, so the invariants hold for the starting copies.
            SetToOne(coeffB[0]);
            SetToOne(coeffC[0]);
            coeffD[0].Length = 1;
            coeffD[0].Words[0] = 1u;
            do
            {
                while (IsEven(secondWork))
                {
                    ShiftRightOne(secondWork);
                    if (IsEven(coeffA[0]) && IsEven(coeffB[0]))
                    {
                        ShiftRightOne(coeffA[0]);
                        ShiftRightOne(coeffB[0]);
                    }
                    else
                    {
                        // When A or B is odd, A + first copy and B - second copy keep the
                        // invariant and are both even, so they can be halved exactly; the temp
                        // slot receives each sum and is swapped in.
                        Add(coeffA[0], firstCopy, temp[0]);
                        SwapElements(coeffA, temp);
                        ShiftRightOne(coeffA[0]);
                        Subtract(coeffB[0], secondCopy, temp[0]);
                        SwapElements(coeffB, temp);
                        ShiftRightOne(coeffB[0]);
                    }
                }
                while (IsEven(firstWork))
                {
                    ShiftRightOne(firstWork);
                    if (IsEven(coeffC[0]) && IsEven(coeffD[0]))
                    {
                        ShiftRightOne(coeffC[0]);
                        ShiftRightOne(coeffD[0]);
                    }
                    else
                    {
                        Add(coeffC[0], firstCopy, temp[0]);
                        SwapElements(coeffC, temp);
                        ShiftRightOne(coeffC[0]);
                        Subtract(coeffD[0], secondCopy, temp[0]);
                        SwapElements(coeffD, temp);
                        ShiftRightOne(coeffD[0]);
                    }
                }
                // Subtracting the smaller work value and the matching coefficient pair keeps both
                // invariants while the values shrink toward the gcd.
                if (IsGreater(secondWork, firstWork) || IsEqual(secondWork, firstWork))
                {
                    Subtract(secondWork, firstWork, secondWork);
                    Subtract(coeffA[0], coeffC[0], temp[0]);
                    SwapElements(coeffA, temp);
                    Subtract(coeffB[0], coeffD[0], temp[0]);
                    SwapElements(coeffB, temp);
                }
                else
                {
                    Subtract(firstWork, secondWork, firstWork);
                    Subtract(coeffC[0], coeffA[0], temp[0]);
                    SwapElements(coeffC, temp);
                    Subtract(coeffD[0], coeffB[0], temp[0]);
                    SwapElements(coeffD, temp);
                }
            }
            while (!IsZero(secondWork));
            Multiply(scale[0], firstWork, ref temp[0]);
            SwapElements(scale, temp);
            // SwapElements may have left the product in a different object from gcdValue, so the
            // local is pointed at the current holder; D is handled the same way below before the
            // final copies.
            if (scale[0] != gcdValue)
            {
                gcdValue = scale[0];
            }
            // A negative D gets whole multiples of second added until its sign flag turns
            // non-negative, which keeps its value modulo second.
            while (!coeffD[0].Montgomery)
            {
                Add(coeffD[0], second, temp[0]);
                SwapElements(temp, coeffD);
            }
            if (coefficientValue != coeffD[0])
            {
                coefficientValue = coeffD[0];
            }
            CopyFrom(ref gcd, gcdValue);
            CopyFrom(ref coefficient, coefficientValue);
        }

        /// <summary>
        /// Montgomery product left * right / R mod modulus, with R = 2^(32 * wordCount) and
        /// operands of wordCount words. For each word of left it adds that word times right plus a
        /// multiple of modulus chosen through factor so the lowest word becomes zero, then drops
        /// that word by writing each sum one slot lower. One subtraction brings a result above
        /// modulus back down, and Length is fixed at wordCount for the next call. result must
        /// differ from left and right because it is cleared before they are read.
        /// </summary>
        public static void MontgomeryMultiply(BigNumber left, BigNumber right, BigNumber modulus, uint factor, int wordCount, ref BigNumber result)
        {
            if (left.Length > MaxWords || right.Length > MaxWords || modulus.Length > MaxWords || wordCount >= MaxWords)
                throw new CryptographicException("Number too large");
            if (IsZero(modulus))
                throw new CryptographicException("Division by zero");
            int index;
            for (index = 0; index < wordCount + 1; index++)
            {
                result.Words[index] = 0u;
            }
            uint rightLow = right.Words[0];
            index = 0;
            while (index < wordCount)
            {
                uint leftWord = left.Words[index];
                // reduction = (t0 + a_i * b0) * factor modulo 2^32. With factor the negated
                // inverse of the low modulus word, this makes the new low word zero, which is why
                // that first sum is never stored.
                uint reduction = (result.Words[0] + leftWord * rightLow) * factor;
                uint carryHigh = 0u;
                // Each step's sum can exceed 64 bits, so its carry is held as two 32-bit halves.
                uint carryLow = 0u;
                ulong leftProduct = (ulong)leftWord * right.Words[0];
                ulong modulusProduct = (ulong)reduction * modulus.Words[0];
                ulong sum = (leftProduct & 4294967295ul) + (modulusProduct & 4294967295ul) + result.Words[0] + carryLow;
                sum = (sum >> 32) + (leftProduct >> 32) + (modulusProduct >> 32) + carryHigh;
                carryLow = (uint)sum;
                carryHigh = (uint)(sum >> 32);
                for (int inner = 1; inner < wordCount; inner++)
                {
                    leftProduct = (ulong)leftWord * right.Words[inner];
                    modulusProduct = (ulong)reduction * modulus.Words[inner];
                    sum = (leftProduct & 4294967295ul) + (modulusProduct & 4294967295ul) + result.Words[inner] + carryLow;
                    result.Words[inner - 1] = (uint)sum;
                    sum = (sum >> 32) + (leftProduct >> 32) + (modulusProduct >> 32) + carryHigh;
                    carryLow = (uint)sum;
                    carryHigh = (uint)(sum >> 32);
                }
                // The previous top word plus the carry gives the new top two words.
                sum = (ulong)result.Words[wordCount] + carryLow;
                result.Words[wordCount - 1] = (uint)sum;
                sum = (sum >> 32) + carryHigh;
                result.Words[wordCount] = (uint)sum;
                index++;
            }
            result.Length = wordCount + 1;
            Normalize(result);
            if (IsGreater(result, modulus))
            {
                Subtract(result, modulus, result);
            }
            result.Length = wordCount;
        }

        /// <summary>
        /// Capacity of every buffer in words: 768 words, or 24,576 bits. The size checks across the
        /// class compare against it. Zero and One are shared instances: SetToOne and Randomize copy
        /// from Zero's words and Increment adds One, so neither may be changed.
        /// </summary>
        public static short MaxWords = 768;
        public static BigNumber Zero = new BigNumber(0u);
        public static BigNumber One = new BigNumber(1u);
    }

    /// <summary>
    /// Base type with one abstract Transform method that takes a byte array and an int count and
    /// returns a byte array; derived classes supply the behavior.
    /// </summary>
    abstract class ByteTransform
    {
        public abstract byte[] Transform(byte[] input, int count);
    }
}
