/*
 * Fixed-capacity multi-precision integers stored as little-endian arrays of 32-bit words
 * (Digits[0] least significant), with Length counting the words in use and IsPositive holding a
 * separate sign, plus static routines for arithmetic on them. Every routine writes into a
 * caller-supplied object instead of returning a new one, and several calls pass the same object as
 * operand and result. Add and Subtract dispatch on the signs to private magnitude helpers,
 * temporarily setting operand sign flags positive and putting them back afterwards unless that
 * operand is also the result. Modulo is bit-by-bit shift-and-subtract division, and ExtendedGcd
 * derives the word constant that MontgomeryMultiply needs. ModInverse chains these into a
 * square-and-multiply loop over an odd modulus.
 */
using System;
using System.Security.Cryptography;

namespace CloudStorage2
{
    using uint32 = System.UInt32;

    /// <summary>Summary description for BigInt.</summary>
    internal sealed class BigNumber2
    {
        #region variables

        /// <summary>
        /// Equals uint.MaxValue (2^32 − 1), so masking a uint with it changes nothing and the
        /// AddWord comparisons behave as plain unsigned comparisons.
        /// </summary>
        const uint WordMask = 4294967295;

        // maximum length of a number in uint32's
        public static short MaxLength = 768;

        /// <summary>
        /// Its all-zero Digits array is the source that Randomize and SetZero copy from to clear
        /// words, so anything written into it would be copied into those numbers.
        /// </summary>
        public static BigNumber2 Zero = new BigNumber2(0);
        /// <summary>
        /// The addend Increment passes to Add.
        /// </summary>
        public static BigNumber2 One = new BigNumber2(1);
        /// <summary>
        /// Number of low words of Digits that hold the value; words at or above it are ignored by
        /// most routines but are not guaranteed to be zero, which is why several routines clear
        /// Digits[Length] before reading it.
        /// </summary>
        public int Length;
        /// <summary>
        /// Little-endian words, allocated by the constructors with MaxLength (768) entries, which
        /// is 24,576 bits.
        /// </summary>
        public uint32[] Digits;
        /// <summary>
        /// Sign kept apart from the magnitude; zero can carry either sign, and IsEqual treats both
        /// as equal.
        /// </summary>
        public bool IsPositive;

        #endregion variables

        #region constructors

        /// <summary>
        /// Chains to the word constructor with 1, so a default-built number holds the value one,
        /// not zero; ExtendedGcd relies on this for its first coefficient.
        /// </summary>
        public BigNumber2()
            : this(1)
        {
        }

        /// <summary>
        /// A one-word positive number; the rest of Digits stays zero from array allocation.
        /// </summary>
        public BigNumber2(uint32 value)
        {
            Digits = new uint32[MaxLength];
            Digits[0] = value;
            Length = 1;
            IsPositive = true;
        }

        #endregion constructors

        #region functions

        /// <summary>
        /// Fills the low length words with random 32-bit words, marks the number positive and
        /// zeroes every word above length. The top word can come out zero, and Length is not
        /// trimmed in that case.
        /// </summary>
        public static void Randomize(BigNumber2 number, int length)
        {
            if (length >= MaxLength)
            {
                throw new CryptographicException("Number too large");
            }

            RandomNumberGenerator rng = CryptoUtilities.CreateRandomNumberGenerator();
            // One 4-byte buffer is refilled for each word; ByteArrayHelper.ToInt32 sets the byte
            // order and the cast to uint keeps the bit pattern.
            byte[] buffer = new byte[4]; //32 bits
            for (int i = 0; i < length; i++)
            {
                CryptoUtilities.FillRandomBuffer(rng, buffer);
                number.Digits[i] = (uint32)ByteArrayHelper.ToInt32(buffer);
            }

            number.Length = length;
            number.IsPositive = true;
            // Clears words from Length up to MaxLength so digits left from earlier use cannot
            // reappear when Length later grows.
            Array.Copy(Zero.Digits, 0, number.Digits, number.Length, MaxLength - number.Length);
        }

        /// <summary>
        /// Reads the whole array as one big-endian unsigned value.
        /// </summary>
        public static void FromBytes(byte[] data, BigNumber2 result)
        {
            ReadBytes(data, 0, data.Length, result);
        }

        /// <summary>
        /// Reads data[offset .. offset+count) as a big-endian unsigned integer, working from the
        /// end of the range so each group of four bytes becomes the next higher word. Example:
        /// bytes 01 02 03 04 05 06 give Digits[0] = 0x03040506, then the two leftover leading bytes
        /// give Digits[1] = 0x0102 and Length 2. The sign flag is left as it was.
        /// </summary>
        public static void ReadBytes(byte[] data, int offset, int count, BigNumber2 result)
        {
            if (count >> 2 > MaxLength)
            {
                throw new CryptographicException("Number too large");
            }

            // Full words first, count/4 of them; the 0 to 3 leading bytes that remain are handled
            // below.
            result.Length = count >> 2;
            int pos = count; // pos is byte offset, index is digit index
            int index = 0;
            for (; index < result.Length; index++)
            {
                // The four bytes that end at pos, the first of them most significant.
                result.Digits[index] = (uint)(((uint)((data[(offset + pos) - 4] & 255) << 24)) | ((uint)((data[(offset + pos) - 3] & 255) << 16)) | ((uint)((data[(offset + pos) - 2] & 255) << 8)) | ((uint)(data[(offset + pos) - 1] & 255)));
                pos -= 4;
            }
            // The leading count % 4 bytes form one extra top word; moving toward the start of the
            // range, each byte lands 8 bits higher.
            if (pos > 0)
            {
                result.Length++;
                result.Digits[result.Length - 1] = 0;
                index = 0;
                while (pos > 0)
                {
                    result.Digits[result.Length - 1] |= result.Digits[result.Length - 1] | (uint)((data[(offset + pos) - 1] & 255) << index);
                    pos--;
                    index += 8;
                }
            }
            while (result.Digits[result.Length - 1] == 0 && result.Length > 1) result.Length--;
        }

        /// <summary>
        /// Bit numbers here start at 1: bit 1 is the lowest bit of Digits[0], and bit 33 is bit 0
        /// of Digits[1]. Modulo counts down from BitLength using this numbering. Returns 0 or 1.
        /// </summary>
        public static int GetBit(BigNumber2 number, int bit)
        {
            return (int)((int)(number.Digits[(bit - 1) >> 5] >> ((bit - 1) & 31)) & 1);
        }

        /// <summary>
        /// Bit numbers here start at 0, unlike GetBit, so bit 32 is bit 0 of Digits[1]. Setting a
        /// bit above the top word raises Length to include it; clearing a bit never lowers Length.
        /// </summary>
        public static void SetBit(BigNumber2 number, int bit, bool value)
        {
            if (number.Length > MaxLength || bit >> 5 >= MaxLength)
            {
                throw new CryptographicException("Number too large");
            }

            if (value)
            {
                number.Digits[bit >> 5] |= (uint)(1 << (bit & 31));
            }
            else
            {
                number.Digits[bit >> 5] &= (uint)~(1 << (bit & 31));
            }

            if ((bit >> 5) >= number.Length)
            {
                number.Length = (bit >> 5) + 1;
            }
        }

        /// <summary>
        /// Adds One in place through Add, with the sign handled there.
        /// </summary>
        public static void Increment(BigNumber2 number)
        {
            Add(number, One, number);
        }

        /// <summary>
        /// Doubles the magnitude in place. It writes Digits[Length] to catch the bit carried out of
        /// the top word, so Length must stay below MaxLength.
        /// </summary>
        public static void ShiftLeftOne(BigNumber2 number)
        {
            if (number.Length >= MaxLength)
            {
                throw new CryptographicException("Number too large");
            }

            // The word above the top is cleared so it receives only the carried bit, and Length
            // grows only when that bit is 1. Example: a single word 0x80000000 becomes {0, 1} with
            // Length 2.
            number.Digits[number.Length] = 0;
            // Runs from high to low so each word reads its lower neighbour before that neighbour
            // is shifted.
            for (int i = number.Length; i >= 1; i--)
            {
                number.Digits[i] = (number.Digits[i] << 1) | (number.Digits[i - 1] >> 31);
            }

            number.Digits[0] = number.Digits[0] << 1;
            if (number.Digits[number.Length] != 0)
            {
                number.Length++;
            }
        }

        /// <summary>
        /// Splits the shift into whole words and a bit remainder; 40 bits gives words 1 and
        /// remainder 8.
        /// </summary>
        public static void ShiftLeft(BigNumber2 number, int bits)
        {
            if (bits == 0) return;
            int words = bits >> 5; //divide by pds_int_bits (PDS_INT_BITS == 32)
            int remainder = bits & 31; // get the remainder
            // The remainder branch writes Digits[Length + words], so that index must exist.
            if (number.Length + words >= MaxLength)
            {
                throw new CryptographicException("Number too large");
            }

            int i;
            if (remainder == 0)
            {
                // Moves from the top down so the overlapping copy never overwrites a word before
                // it has been moved.
                for (i = number.Length - 1; i >= 0; i--)
                {
                    number.Digits[i + words] = number.Digits[i];
                }

                for (i = words - 1; i >= 0; i--)
                {
                    number.Digits[i] = 0;
                }

                number.Length += words;
            }
            else
            {
                // The bits pushed out of the top word go into a new word at Length + words, which
                // Length takes in only when it is nonzero. The remainder is 1..31 here, so 32 −
                // remainder is a valid shift.
                number.Digits[number.Length + words] = number.Digits[number.Length - 1] >> (32 - remainder);
                for (i = number.Length - 1; i >= 1; i--)
                {
                    number.Digits[i + words] = (number.Digits[i] << remainder) | (number.Digits[i - 1] >> (32 - remainder));
                }

                number.Digits[words] = number.Digits[0] << remainder;
                for (i = words - 1; i >= 0; i--)
                {
                    number.Digits[i] = 0;
                }

                if (number.Digits[number.Length + words] != 0)
                {
                    number.Length = number.Length + words + 1;
                }
                else
                {
                    number.Length += words;
                }
            }
        }

        /// <summary>
        /// Puts source shifted left by shift bits into result, one bit at a time: it copies source
        /// to temp, takes temp's lowest bit, ORs it into result at bitIndex + shift, then halves
        /// temp until temp is zero. Example: shift 33 gives wordShift 1 and bitShift 1, so source
        /// bit 0 goes to bit 1 of Digits[1], which is overall bit 33. The sign of result is not
        /// changed.
        /// </summary>
        public static void ToBits(BigNumber2 source, int shift, BigNumber2 result)
        {
            uint32 bitIndex, wordIndex;
            int wordShift = shift >> 5; //divide by pds_int_bits (PDS_INT_BITS == 32)
            int bitShift = shift % 32; //modulus
            int bit, position;
            
            if (wordShift + source.Length + 1 > MaxLength)
            {
                throw new CryptographicException("Number too large");
            }

            BigNumber2 temp = new BigNumber2();
            CopyFrom(ref temp, source);
            // Clears exactly the words the loop can reach, since result may hold old digits there.
            for (bitIndex = 0; bitIndex < wordShift + source.Length + 1; bitIndex++) result.Digits[bitIndex] = 0;
            bitIndex = 0;
            while (!IsZero(temp))
            {
                bit = (int)(temp.Digits[0] & 0x01);
                // wordIndex is one above the target word, hence the − 1 when writing; a position
                // past 31 carries into the next word.
                wordIndex = (uint32)((bitIndex >> 5) + wordShift + 1);
                position = (int)((bitIndex % 32) + bitShift);
                if (position >= 32)
                {
                    position -= 32;
                    wordIndex++;
                }

                result.Digits[wordIndex - 1] = result.Digits[wordIndex - 1] | (uint32)(bit << position);
                ShiftRightOne(temp);
                bitIndex++;
            } //end while

            // Set to the largest length that can hold the output, then trimmed by Normalize.
            result.Length = source.Length + wordShift + 1;
            Normalize(result);
        }

        /// <summary>
        /// Halves the magnitude in place, rounding down. Zeroing Digits[Length] first lets the top
        /// word take a 0 into bit 31, and Length drops by at most one. Example: {0, 1} with Length
        /// 2 becomes {0x80000000} with Length 1.
        /// </summary>
        public static void ShiftRightOne(BigNumber2 number)
        {
            if (number.Length > MaxLength)
            {
                throw new CryptographicException("Number too large");
            }

            number.Digits[number.Length] = 0;
            for (int i = 0; i < number.Length; i++)
                number.Digits[i] = (number.Digits[i] >> 1) | (number.Digits[i + 1] << 31);
            if (number.Digits[number.Length - 1] == 0 && number.Length > 1)
                number.Length--;
        }

        /// <summary>
        /// Shifts right in place by bits; a shift of Length words or more leaves zero. With a
        /// remainder, each new word joins the low bits of the next word with the high bits of the
        /// current one. Example: Length 2, bits 4 gives Digits[0] = (D1 &lt;&lt; 28) | (D0 &gt;&gt;
        /// 4) and Digits[1] = D1 &gt;&gt; 4, and Length drops to 1 if that word is 0.
        /// </summary>
        public static void ShiftRight(BigNumber2 number, int bits)
        {
            if (bits == 0)
            {
                return;
            }

            if (number.Length > MaxLength)
            {
                throw new CryptographicException("Number too large");
            }

            int words = bits >> 5;
            int remainder = bits & 31;
            // Shifting by Length words or more leaves zero.
            if (words >= number.Length)
            {
                //shift off the end
                number.Length = 1;
                // Only the low word is cleared; higher words keep their old contents beyond
                // Length.
                number.Digits[0] = 0;
            }
            else
            {
                int i;
                if (remainder == 0)
                {
                    for (i = 0; i < number.Length - words; i++)
                        number.Digits[i] = number.Digits[i + words];
                    number.Length = number.Length - words;
                }
                else
                {
                    for (i = 0; i < number.Length - words - 1; i++)
                        number.Digits[i] = (number.Digits[i + words + 1] << (32 - remainder)) | (number.Digits[i + words] >> remainder);
                    // The top surviving word has no higher neighbour to pull bits from.
                    number.Digits[number.Length - words - 1] = number.Digits[number.Length - 1] >> remainder;
                    if (number.Digits[number.Length - words - 1] == 0 && number.Length - words > 1)
                        number.Length = number.Length - words - 1;
                    else
                        number.Length -= words;
                }
            } //end else
        }

        /// <summary>
        /// Adds a single word to the magnitude of source into result, leaving result's sign
        /// untouched. When the low word wraps, the carry turns each following all-ones word into 0
        /// and adds 1 to the first word that is not all ones; if every word was all ones, a new top
        /// word of 1 is added. Example: {0xFFFFFFFF, 0xFFFFFFFF} + 1 gives {0, 0, 1} with Length 3.
        /// A source with Length 0 returns at once, setting result's Length to 0.
        /// </summary>
        public static void AddWord(BigNumber2 source, uint32 value, BigNumber2 result)
        {
            if (source.Length > MaxLength)
            {
                throw new CryptographicException("Number too large");
            }

            result.Length = source.Length;
            if (source.Length == 0) return;
            // True exactly when Digits[0] + value exceeds 2^32 − 1, that is, when the low word
            // wraps.
            if ((source.Digits[0] & WordMask) > ((WordMask - value) & WordMask))
            {
                //uint32 max 4294967295U
                //deal with overflow
                result.Digits[0] = source.Digits[0] + value;
                int index = 1;
                while (index < source.Length && source.Digits[index] == uint.MaxValue)
                {
                    result.Digits[index] = 0;
                    index++;
                }

                if (index < source.Length)
                {
                    result.Digits[index] = source.Digits[index] + 1;
                    for (index++; index < source.Length; index++) result.Digits[index] = source.Digits[index];
                }
                else
                {
                    if (result.Length >= MaxLength)
                    {
                        throw new CryptographicException("Number too large");
                    }

                    result.Digits[index] = 1;
                    result.Length++;
                }
            }
            else
            {
                //no leftmost integer overflow
                result.Digits[0] = source.Digits[0] + value;
                for (int i = 1; i < source.Length; i++)
                {
                    result.Digits[i] = source.Digits[i];
                }
            }
        }

        /// <summary>
        /// Signed addition into result, which may be one of the operands. Mixed signs become a
        /// subtraction of magnitudes, with the negative operand's flag set positive for the
        /// duration of the call. Matching signs go to AddMagnitudes with the longer operand first,
        /// and that helper marks the result negative when both operands are negative.
        /// </summary>
        public static void Add(BigNumber2 left, BigNumber2 right, BigNumber2 result)
        {
            if (left.Length > MaxLength || right.Length > MaxLength)
            {
                throw new CryptographicException("Number too large");
            }

            if (left.IsPositive && !right.IsPositive)
            {
                right.IsPositive = true;
                Subtract(left, right, result);
                // When right is also the result, its flag now holds the subtraction's sign and is
                // left alone.
                if (right != result) right.IsPositive = false;
            }
            else if (!left.IsPositive && right.IsPositive)
            {
                left.IsPositive = true;
                Subtract(right, left, result);
                if (left != result) left.IsPositive = false;
            }
            else
            {
                BigNumber2 target = result;
                if (left.Length < right.Length)
                {
                    AddMagnitudes(right, left, target);
                }
                else
                {
                    AddMagnitudes(left, right, target);
                }
            }
        }

        /// <summary>
        /// Schoolbook word addition that needs larger.Length &gt;= smaller.Length. The sum is kept
        /// in a long so that sum &gt;&gt; 32 is the carry, 0 or 1. The carry then moves through
        /// larger's remaining words, and a carry out of the top writes a new word 1 at
        /// larger.Length. Example: {0xFFFFFFFF} + {1} gives sum 0x100000000, word 0 = 0 and a final
        /// carry, so the result is {0, 1} with Length 2.
        /// </summary>
        private static void AddMagnitudes(BigNumber2 larger, BigNumber2 smaller, BigNumber2 result)
        {
            bool negative = !larger.IsPositive && !smaller.IsPositive;
            result.IsPositive = true; // the sign is positive

            // temporarily store for internal comparison
            uint32[] largerDigits = larger.Digits, smallerDigits = smaller.Digits, resultDigits = result.Digits;
            int largerLength = larger.Length, smallerLength = smaller.Length;

            int i;
            // adjust the carry during addition
            long sum = 0;
            for (i = 0; i < smallerLength; i++)
            {
                // Masking with 0xffffffffL widens each word as unsigned, so the two words and the
                // carry add without sign extension.
                sum = (largerDigits[i] & 0xffffffffL) + (smallerDigits[i] & 0xffffffffL) + (sum >> 32);
                resultDigits[i] = (uint32)sum;
            }

            bool carry = sum >> 32 != 0;
            while (i < largerLength && carry)
            {
                // The carry continues only while the incremented word wraps round to zero.
                carry = (resultDigits[i] = largerDigits[i] + 1) == 0;
                i++;
            }

            while (i < largerLength)
            {
                resultDigits[i] = largerDigits[i];
                i++;
            }

            if (carry)
            {
                result.Digits[largerLength] = 1;
                result.Length = largerLength + 1;
            }
            else
            {
                result.Length = largerLength;
            }
            // Uses the operand signs read before the result sign was set, so result may also be
            // an operand.
            if (negative)
            {
                //if both negative, rslt is negative
                result.IsPositive = false;
            }
        }

        /// <summary>
        /// Signed subtraction into result. (−a) − b is computed as −(a + b), a − (−b) as a + b, and
        /// (−a) − (−b) as b − a by recursion with both flags made positive. With both operands
        /// positive it subtracts the smaller magnitude from the larger and marks the result
        /// negative when right is larger. Flags changed on the operands are put back unless that
        /// operand is the result.
        /// </summary>
        public static void Subtract(BigNumber2 left, BigNumber2 right, BigNumber2 result)
        {
            if (!left.IsPositive && right.IsPositive)
            {
                // operands had different signs.

                // temporarily store the sign
                left.IsPositive = true;
                Add(left, right, result);
                left.IsPositive = false;
                result.IsPositive = false;
            }
            else if (left.IsPositive && !right.IsPositive)
            {
                // operands had different signs.

                // temporarily store the sign
                right.IsPositive = true;
                Add(left, right, result);
                right.IsPositive = false;
                result.IsPositive = true;
            }
            else if (!left.IsPositive && !right.IsPositive)
            {
                left.IsPositive = true;
                right.IsPositive = true;
                // Both flags are now positive, so this call reaches the magnitude branch and
                // computes b − a.
                Subtract(right, left, result);
                if (right != result) right.IsPositive = false;
                if (left != result) left.IsPositive = false;
            }
            else
            {
                // IsGreater compares magnitudes only, which is correct here because both operands
                // are positive.
                if (IsGreater(right, left))
                {
                    // subtract the smaller magnitude from the larger one
                    SubtractMagnitudes(right, left, result);
                    //then sign the result
                    result.IsPositive = false;
                }
                else
                {
                    SubtractMagnitudes(left, right, result);
                }
                if (!left.IsPositive && !right.IsPositive) result.IsPositive = !result.IsPositive;
            }
        }

        /// <summary>
        /// Subtracts a smaller or equal magnitude from a larger one with a borrow held in a long.
        /// Because difference &gt;&gt; 32 is an arithmetic shift, a negative step yields −1 and
        /// takes one from the next word. Example: {0, 1} − {1} gives word 0 = 0xFFFFFFFF, then word
        /// 1 = 1 − 1 = 0 ends the borrow, and trimming leaves {0xFFFFFFFF} with Length 1. Equal
        /// operands go through SetZero, which leaves the sign flag as it was.
        /// </summary>
        private static void SubtractMagnitudes(BigNumber2 larger, BigNumber2 smaller, BigNumber2 result)
        {
            if (IsEqual(larger, smaller))
            {
                //larger==smaller
                SetZero(result);
            }
            else
            {
                int largerLength = larger.Length, smallerLength = smaller.Length;
                uint32[] resultDigits = result.Digits, largerDigits = larger.Digits, smallerDigits = smaller.Digits;
                long difference = 0;
                int i;
                for (i = 0; i < smallerLength; i++)
                {
                    difference = (largerDigits[i] & 0xffffffffL) - (smallerDigits[i] & 0xffffffffL) + (difference >> 32);
                    resultDigits[i] = (uint32)difference;
                }

                bool borrow = difference >> 32 != 0;
                while (i < largerLength && borrow)
                {
                    // The borrow continues only while the decremented word was 0 and wrapped to
                    // all ones.
                    borrow = (resultDigits[i] = largerDigits[i] - 1) == uint.MaxValue;
                    i++;
                }

                while (i < largerLength)
                {
                    resultDigits[i] = largerDigits[i];
                    i++;
                }

                result.Length = largerLength;
                while (result.Digits[result.Length - 1] == 0 && result.Length > 1) result.Length--;
                result.IsPositive = true;
            }
        }

        /// <summary>
        /// Schoolbook product. result must be a separate object from both operands, because its
        /// words are written while operand words are still being read, and it needs room for
        /// left.Length + right.Length words. The first row writes left.Digits[0] × right directly,
        /// which also sets the result words it covers. Each later row adds left.Digits[row] × right
        /// in starting at word row. The sign is negative when exactly one operand is negative.
        /// </summary>
        public static void Multiply(BigNumber2 left, BigNumber2 right, ref BigNumber2 result)
        {
            if (left.Length > MaxLength || right.Length > MaxLength)
            {
                throw new CryptographicException("Number too large");
            }

            if (IsZero(left) || IsZero(right))
            {
                SetZero(result);
            }
            else
            {
                long carry = 0, product;
                int leftLength = left.Length, rightLength = right.Length;
                uint32[] leftDigits = left.Digits, rightDigits = right.Digits, resultDigits = result.Digits;
                int i = 0, pos = 0;
                for (; i < rightLength; i++)
                {
                    // Product and carry are read back as low and high 32-bit halves by masking,
                    // which stays correct even when the 64-bit total sets the sign bit of long.
                    product = (rightDigits[i] & 0xffffffffL) * (leftDigits[0] & 0xffffffffL) + carry;
                    resultDigits[pos++] = (uint32)product;
                    carry = (product >> 32) & 0xffffffffL;
                }

                resultDigits[pos++] = (uint32)carry;
                for (int row = 1; row < leftLength; row++)
                {
                    carry = 0;
                    pos = row;
                    for (i = 0; i < rightLength; i++, pos++)
                    {
                        product = (rightDigits[i] & 0xffffffffL) * (leftDigits[row] & 0xffffffffL) + (resultDigits[pos] & 0xffffffffL) + carry;
                        resultDigits[pos] = (uint32)product;
                        carry = (product >> 32) & 0xffffffffL;
                    }

                    // The row's final carry becomes the first word of the result that no earlier
                    // row has written.
                    resultDigits[rightLength + row] = (uint32)carry;
                }

                // Upper bound on the product's length; Normalize trims it. Example: {0xFFFFFFFF} ×
                // {0xFFFFFFFF} = 0xFFFFFFFE00000001, which is {1, 0xFFFFFFFE} with Length 2.
                result.Length = leftLength + rightLength;
                if (left.IsPositive ^ right.IsPositive)
                {
                    result.IsPositive = false;
                }
                else
                {
                    result.IsPositive = true;
                }
                Normalize(result);
            }
        }

        /// <summary>
        /// Drops leading zero words but keeps at least one, so zero ends with Length 1; it only
        /// ever shortens Length.
        /// </summary>
        public static void Normalize(BigNumber2 number)
        {
            if (number.Length > MaxLength)
            {
                throw new CryptographicException("Number too large");
            }

            int top = number.Length - 1;
            while (top > 0 && number.Digits[top] == 0) top--;
            number.Length = top + 1;
        }

        /// <summary>
        /// Exchanges the objects held in two one-element arrays, so ExtendedGcd and ModInverse can
        /// rotate scratch numbers without copying digits.
        /// </summary>
        public static void Swap(BigNumber2[] first, BigNumber2[] second)
        {
            BigNumber2 temp = first[0];
            first[0] = second[0];
            second[0] = temp;
        }

        /// <summary>
        /// Length below 1 counts as zero; otherwise every word up to Length is checked, so numbers
        /// with leading zero words still test correctly. The sign is ignored.
        /// </summary>
        public static bool IsZero(BigNumber2 number)
        {
            if (number.Length < 1 || (number.Length == 1 && number.Digits[0] == 0))
                return true;
            else
            {
                for (int i = 0; i < number.Length; i++)
                {
                    if (number.Digits[i] != 0)
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Bit numbers here start at 0, unlike GetBit, and any negative bit gives false. The 1L
        /// shift keeps the bit-31 mask positive.
        /// </summary>
        public static bool TestBit(BigNumber2 number, int bit)
        {
            if (bit < 0)
            {
                return false;
            }
            return (number.Digits[bit >> 5] & (1L << (bit & 0x1f))) != 0;
        }

        /// <summary>
        /// Compares magnitudes only. It assumes both numbers are normalized, because when the
        /// lengths differ it answers from length alone; with equal lengths it scans down from the
        /// top word to the first word that differs.
        /// </summary>
        public static bool IsGreater(BigNumber2 left, BigNumber2 right)
        {
            int leftLength = left.Length, rightLength = right.Length;
            if (leftLength == rightLength)
            {
                int i = leftLength - 1;
                while (i > 0 && left.Digits[i] == right.Digits[i]) i--;
                return (left.Digits[i] > right.Digits[i]);
            }
            else
            {
                return (leftLength > rightLength);
            }
        }

        /// <summary>
        /// Needs equal Length and equal words; differing signs make the numbers unequal unless both
        /// are zero.
        /// </summary>
        public static bool IsEqual(BigNumber2 left, BigNumber2 right)
        {
            // test for equality
            if (left.Length != right.Length) return false;
            else if (left.IsPositive ^ right.IsPositive && (!IsZero(left) || !IsZero(right))) return false;
            else
            {
                for (int i = 0; i < left.Length; i++)
                {
                    if (left.Digits[i] != right.Digits[i])
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Looks only at bit 0 of the low word; the sign plays no part.
        /// </summary>
        public static bool IsEven(BigNumber2 number)
        {
            if ((number.Digits[0] & 1) == 0) return true;
            else return false;
        }

        /// <summary>
        /// Clears all MaxLength words and sets Length to 1, but keeps the current sign flag.
        /// </summary>
        public static void SetZero(BigNumber2 number)
        {
            Array.Copy(Zero.Digits, 0, number.Digits, 0, MaxLength);
            number.Length = 1;
        }

        /// <summary>
        /// Copies all MaxLength words, the length and the sign into target's existing array, so
        /// target remains the same object the caller holds.
        /// </summary>
        public static void CopyFrom(ref BigNumber2 target, BigNumber2 source)
        {
            Array.Copy(source.Digits, 0, target.Digits, 0, MaxLength);
            target.Length = source.Length;
            target.IsPositive = source.IsPositive;
        }

        /// <summary>
        /// Returns the 1-based position of the highest set bit for a normalized number, which
        /// matches GetBit's numbering. Example: Length 2 with Digits[1] = 5 (binary 101) gives 32 +
        /// 3 = 35; zero gives 0.
        /// </summary>
        public static int BitLength(BigNumber2 number)
        {
            int bits = number.Length - 1;

            while (bits > 1 && number.Digits[bits] == 0) bits--;

            uint top = number.Digits[bits];

            bits <<= 5;

            while (top != 0)
            {
                top >>= 1;
                bits++;
            }

            return bits;
        }

        /// <summary>
        /// Binary long division that keeps only the remainder. It walks the dividend's bits from
        /// the top, shifts each into remainder, and subtracts the divisor when remainder exceeds it
        /// or sets remainder to zero when they are equal. remainder must be a separate object from
        /// both inputs, because it is zeroed first. Example: 13 (1101) mod 5 gives 1, 3, 6 − 5 = 1,
        /// then 3.
        /// </summary>
        public static void Modulo(BigNumber2 dividend, BigNumber2 divisor, ref BigNumber2 remainder)
        {
            // divide the integer dividend by the integer divisor

            if (dividend.Length > MaxLength || divisor.Length > MaxLength || divisor.Length > MaxLength)
            {
                throw new CryptographicException("Number too large");
            }

            if (IsZero(divisor))
            {
                throw new CryptographicException("Division by zero");
            }

            BigNumber2 difference = new BigNumber2();
            SetZero(remainder);
            int bits = BitLength(dividend); //bits in dividend

            for (int bit = bits; bit >= 1; bit--)
            {
                ShiftLeftOne(remainder); //shift the value in remainder left by 1 bit
                remainder.Digits[0] = remainder.Digits[0] | (uint)GetBit(dividend, bit);
                // remainder was below the divisor before the shift, so afterwards it is below
                // twice the divisor and one subtraction is enough.
                if (IsGreater(remainder, divisor))
                {
                    Subtract(remainder, divisor, difference);
                    CopyFrom(ref remainder, difference);
                }
                else
                {
                    if (IsEqual(remainder, divisor))
                    {
                        SetZero(remainder);
                    }
                }
            } //end for
        }

        /// <summary>
        /// Converts value into Montgomery form by multiplying it by R mod modulus, with R = 2^(32 ·
        /// modulus.Length). It then squares and multiplies over the exponent bits below the top one
        /// and finally leaves Montgomery form. An even modulus returns without writing result. As a
        /// side effect it zeroes value's words between its Length and modulus.Length.
        /// </summary>
        public static void ModInverse(BigNumber2 value, BigNumber2 exponent, BigNumber2 modulus, ref BigNumber2 result)
        {
            // Compute value ** exponent mod modulus using Montgomery multiplication.
            // The modulus must be odd.

            if (value.Length > MaxLength || exponent.Length > MaxLength || modulus.Length > MaxLength)
            {
                throw new CryptographicException("Number too large");
            }

            if (IsZero(modulus))
            {
                throw new CryptographicException("Division by zero");
            }

            if (IsEven(modulus))
            {
                return;
            } //if modulus is even, exit

            // One-element arrays so Swap can trade accumulator and temp without copying digits.
            BigNumber2[] accumulator = new BigNumber2[1];
            BigNumber2[] temp = new BigNumber2[1];

            BigNumber2 power = new BigNumber2();
            accumulator[0] = new BigNumber2();
            temp[0] = new BigNumber2();
            BigNumber2 montValue = new BigNumber2();

            // power = 2 ** 32
            power.Length = 2;
            power.Digits[0] = 0;
            power.Digits[1] = 1;
            // Only the modulus's low word is used here, because the constant works modulo 2^32.
            accumulator[0].Digits[0] = modulus.Digits[0];

            // Gives a coefficient D with D · n0 ≡ 1 (mod 2^32) for the odd low word n0, by the
            // invariant kept in ExtendedGcd.
            ExtendedGcd(accumulator[0], power, ref montValue, ref temp[0]);
            // 2^32 − D, the negative of that inverse modulo 2^32; MontgomeryMultiply uses it to
            // choose the multiple of the modulus it adds in each round.
            uint32 montConstant = uint32.MaxValue - temp[0].Digits[0] + 1;

            int i;
            // power = 2 ** (32 * modulus.Length)
            power.Length = modulus.Length + 1;
            power.Digits[power.Length - 1] = 1;
            for (i = 0; i < modulus.Length; i++)
                power.Digits[i] = 0;
            // zero the digits of value above its length
            for (i = value.Length; i < modulus.Length; i++)
                value.Digits[i] = 0;

            // accumulator = power mod modulus
            Modulo(power, modulus, ref accumulator[0]);
            // temp = accumulator * value
            Multiply(accumulator[0], value, ref temp[0]);
            // montValue = value in Montgomery form
            Modulo(temp[0], modulus, ref montValue);

            // Pads with zero words to exactly modulus.Length, because MontgomeryMultiply reads
            // wordCount words of each operand whatever their Length.
            for (i = montValue.Length; i < modulus.Length; i++)
                montValue.Digits[i] = 0;
            montValue.Length = modulus.Length;
            CopyFrom(ref accumulator[0], montValue);

            // The top exponent bit is already accounted for by starting from montValue. Each step
            // squares into temp, then either multiplies by montValue back into accumulator or
            // swaps so accumulator holds the square. Example: exponent 5 (101) has BitLength 3;
            // bit 2 is 0 giving v², and bit 1 is 1 giving v⁴ · v = v⁵.
            for (i = BitLength(exponent) - 1; i >= 1; i--)
            {
                MontgomeryMultiply(accumulator[0], accumulator[0], modulus, montConstant, modulus.Length, ref temp[0]);
                if (GetBit(exponent, i) == 1)
                {
                    MontgomeryMultiply(temp[0], montValue, modulus, montConstant, modulus.Length, ref accumulator[0]);
                }
                else
                {
                    // Puts the square in accumulator without copying it.
                    Swap(accumulator, temp);
                }
            }

            // Montgomery multiplication by the plain value 1 divides by R, turning the accumulator
            // back into an ordinary residue.
            temp[0].Length = 1;
            temp[0].Digits[0] = 1;
            for (i = 1; i < modulus.Length; i++)
                temp[0].Digits[i] = 0;
            MontgomeryMultiply(accumulator[0], temp[0], modulus, montConstant, modulus.Length, ref result);

            Normalize(result);
        }

        /// <summary>
        /// Binary extended gcd. After common factors of two are removed into factor, u starts as y′
        /// and v as x′, with coefficients kept so that u = A·y′ + B·x′ and v = C·y′ + D·x′. Halving
        /// u or v halves its pair; when the pair is not both even, x′ is first added to one
        /// coefficient and y′ subtracted from the other, which leaves the sum unchanged. The
        /// smaller of u and v is subtracted from the larger until u reaches zero. gcd is then
        /// factor · v and coefficient is D.
        /// </summary>
        public static void ExtendedGcd(BigNumber2 x, BigNumber2 y, ref BigNumber2 gcd, ref BigNumber2 coefficient)
        {
            if (y.Length > MaxLength || x.Length > MaxLength)
            {
                throw new CryptographicException("Number too large");
            }

            if (IsZero(y) || IsZero(x))
            {
                throw new CryptographicException("Division by zero");
            }

            BigNumber2 yCopy = new BigNumber2();
            BigNumber2 xCopy = new BigNumber2();
            BigNumber2 uValue = new BigNumber2();
            BigNumber2 vValue = new BigNumber2();
            BigNumber2 commonFactor = new BigNumber2();
            BigNumber2 coefResult = new BigNumber2();

            BigNumber2[] temp = new BigNumber2[1];
            BigNumber2[] coefA = new BigNumber2[1];
            BigNumber2[] coefB = new BigNumber2[1];
            BigNumber2[] coefC = new BigNumber2[1];
            BigNumber2[] coefD = new BigNumber2[1];
            BigNumber2[] factor = new BigNumber2[1];

            temp[0] = new BigNumber2();
            coefA[0] = new BigNumber2();
            coefB[0] = new BigNumber2();
            coefC[0] = new BigNumber2();
            coefD[0] = coefResult;

            CopyFrom(ref yCopy, y);
            CopyFrom(ref xCopy, x);

            factor[0] = commonFactor;
            factor[0].Length = 1;
            factor[0].Digits[0] = 1;

            // Each halving of both copies doubles factor, so factor ends as the power of two
            // shared by x and y.
            while (IsEven(yCopy) && IsEven(xCopy)) //divide by two while both are even
            {
                ShiftRightOne(yCopy);
                ShiftRightOne(xCopy);
                ShiftLeftOne(factor[0]);
            }

            // A starts at 1 because the default constructor builds one, and B and C are zeroed, so
            // u = 1·y′ + 0·x′ and v = 0·y′ + 1·x′ hold from the start.
            CopyFrom(ref uValue, yCopy);
            CopyFrom(ref vValue, xCopy);
            SetZero(coefB[0]);
            SetZero(coefC[0]);
            coefD[0].Length = 1;
            coefD[0].Digits[0] = 1;

            // Loop (divide by two to remove common factors)
            do
            {
                while (IsEven(uValue))
                {
                    ShiftRightOne(uValue); //shift 1 to the right
                    if (IsEven(coefA[0]) && IsEven(coefB[0]))
                    {
                        ShiftRightOne(coefA[0]);
                        ShiftRightOne(coefB[0]);
                    }
                    else
                    {
                        Add(coefA[0], xCopy, temp[0]);
                        Swap(coefA, temp);
                        ShiftRightOne(coefA[0]);
                        Subtract(coefB[0], yCopy, temp[0]);
                        Swap(coefB, temp);
                        ShiftRightOne(coefB[0]);
                    }
                }

                while (IsEven(vValue))
                {
                    ShiftRightOne(vValue); //shift by 1 to the right
                    if (IsEven(coefC[0]) && IsEven(coefD[0]))
                    {
                        ShiftRightOne(coefC[0]);
                        ShiftRightOne(coefD[0]);
                    }
                    else
                    {
                        Add(coefC[0], xCopy, temp[0]);
                        Swap(coefC, temp);
                        ShiftRightOne(coefC[0]);
                        Subtract(coefD[0], yCopy, temp[0]);
                        Swap(coefD, temp);
                        ShiftRightOne(coefD[0]);
                    }
                }

                // Subtracting the coefficient pairs along with the values keeps both linear forms
                // true.
                if (IsGreater(uValue, vValue) || IsEqual(uValue, vValue))
                {
                    Subtract(uValue, vValue, uValue);
                    Subtract(coefA[0], coefC[0], temp[0]);
                    Swap(coefA, temp);
                    Subtract(coefB[0], coefD[0], temp[0]);
                    Swap(coefB, temp);
                }
                else
                {
                    Subtract(vValue, uValue, vValue);
                    Subtract(coefC[0], coefA[0], temp[0]);
                    Swap(coefC, temp);
                    Subtract(coefD[0], coefB[0], temp[0]);
                    Swap(coefD, temp);
                }
            } while (!IsZero(uValue));

            // Multiplies the shared power of two back into the odd part of the gcd.
            Multiply(factor[0], vValue, ref temp[0]);
            Swap(factor, temp);
            // The locals are pointed at whichever scratch objects Swap left holding the answers
            // before these are copied out.
            if (factor[0] != commonFactor) commonFactor = factor[0];
            // D can go negative during the subtractions; adding y (the original, not the halved
            // copy) brings it to a non-negative value with the same residue.
            while (!coefD[0].IsPositive)
            {
                Add(coefD[0], y, temp[0]);
                Swap(temp, coefD);
            }
            if (coefResult != coefD[0]) coefResult = coefD[0];
            // Results are copied into the caller's objects, not returned by reference.
            CopyFrom(ref gcd, commonFactor);
            CopyFrom(ref coefficient, coefResult);
        }

        /// <summary>
        /// Computes left · right · 2^(−32·wordCount) modulo modulus. For each word of left it picks
        /// a factor from the current low word of result, adds word · right and factor · modulus in
        /// a single pass, and stores each sum one word lower, which drops the low word and divides
        /// by 2^32. result must be a separate object from left and right because it is cleared
        /// first, and the operands must have zero words up to wordCount.
        /// </summary>
        public static void MontgomeryMultiply(BigNumber2 left, BigNumber2 right, BigNumber2 modulus, uint32 montConstant, int wordCount, ref BigNumber2 result)
        {
            // Montgomery multiplication (Algorithm 14.36) with the multiplication and
            // the reduction interleaved word by word.

            if (left.Length > MaxLength || right.Length > MaxLength || modulus.Length > MaxLength || wordCount >= MaxLength)
            {
                throw new CryptographicException("Number too large");
            }

            if (IsZero(modulus))
            {
                throw new CryptographicException("Division by zero");
            }

            // let t = 0;
            for (int i = 0; i < wordCount + 1; i++) result.Digits[i] = 0;

            // let B = b[0];
            uint32 rightLow = right.Digits[0];

            // Carries move through the pair low and high, since each step adds two 64-bit products
            // plus a word and a carry.
            for (int i = 0; i < wordCount; i++)
            {
                // let A' = a[i];
                uint32 word = left.Digits[i];

                // let m = ((t[0] + A' * B0) * mp) mod 2^32;
                uint32 factor = (uint32)((result.Digits[0] + (word * rightLow)) * montConstant);

                uint32 high = 0;
                uint32 low = 0;

                // x = A'*b[0] + t[0]
                // y = m*n
                ulong x1 = (ulong)word * right.Digits[0];
                ulong y1 = (ulong)factor * modulus.Digits[0];

                // Adds the low halves of both products, the current result word and the carry; the
                // low 32 bits of this first word are never stored, which is the one-word shift.
                ulong z1 = (ulong)(uint32)x1 + (uint32)y1 + result.Digits[0] + low;
                z1 = (z1 >> 32) + (x1 >> 32) + (y1 >> 32) + high;

                low = (uint32)z1;
                high = (uint32)(z1 >> 32);

                for (int z = 1; z < wordCount; z++)
                {
                    // x = A'*b[z] + t[z];
                    x1 = (ulong)word * right.Digits[z];
                    // y = m*n[z];
                    y1 = (ulong)factor * modulus.Digits[z];

                    z1 = (ulong)(uint32)x1 + (uint32)y1 + result.Digits[z] + low;
                    // Writing to z − 1 moves every word down one position as it is produced.
                    result.Digits[z - 1] = (uint32)z1;
                    z1 = (z1 >> 32) + (x1 >> 32) + (y1 >> 32) + high;
                    low = (uint32)z1;
                    high = (uint32)(z1 >> 32);
                }

                // The old top word plus the carry fills the top two words.
                z1 = (ulong)result.Digits[wordCount] + low;
                result.Digits[wordCount - 1] = (uint32)z1;
                z1 = (z1 >> 32) + (high);
                result.Digits[wordCount] = (uint32)z1;
            }

            result.Length = wordCount + 1;
            Normalize(result);
            // A single in-place subtraction of the modulus when the sum exceeds it; Length is then
            // fixed at wordCount, so it can include leading zero words.
            if (IsGreater(result, modulus)) Subtract(result, modulus, result);
            result.Length = wordCount;
        }
        #endregion functions
    }
}
