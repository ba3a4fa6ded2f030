/*
 * Keeps an ordered list of items in an ObjectList and reads them back as text or integers, turning
 * missing or bad entries into empty text or zero. Writers add ints as their decimal text, add
 * whole strings or prefixes, and trim or remove entries. Readers go through GetText, which GetInt
 * and GetItemLength build on.
 */
using System;
using System.Text;

namespace CloudStorage2
{
    internal sealed class ValueList
    {
        public string GetText(int index)
        {
            // Indices outside 0..Count-1 and null entries both read as empty text instead of
            // throwing.
            if (index < 0 || !(index < items.Count))
                return "";
            else if (items[index] == null)
                return "";
            else
                return items[index].ToString();
        }

        public int AddInt(int value)
        {
            items.Add((value.ToString() ?? ""));
            return 0;
        }

        public int AddText(string value)
        {
            items.Add(value);
            return 0;
        }

        public int AddPrefix(string value, int length)
        {
            // Clamps length to the string, so a prefix of 10 from "abc" adds "abc".
            if (length > value.Length)
                length = value.Length;

            items.Add(ByteArrayHelper.SubstringBetween(value, 0, length));
            return 0;
        }

        public int Truncate(int count)
        {
            items.Resize(count);
            return 0;
        }

        public int InsertAt(int index, string value)
        {
            items.SetAt(value, index);
            return 0;
        }

        public int GetCount()
        {
            return items.Count;
        }

        public void Clear()
        {
            items.Resize(0);
        }

        public int GetInt(int index)
        {
            int er = 0;
            // Any parse failure, including the empty text of a missing entry, yields 0, so a
            // failure cannot be told apart from a stored "0".
            try
            {
                er = int.Parse(GetText(index));
            }
            catch (Exception)
            {
                return 0;
            }
            return er;
        }

        public int GetItemLength(int index)
        {
            return GetText(index).Length;
        }

        public int FindIndex(string value)
        {
            return items.IndexOf(value);
        }

        public int RemoveItem(int index)
        {
            // Out-of-range indices are ignored, and the method still returns 0.
            if (index >= 0 && index < items.Count)
            {
                items.RemoveAt(index);
            }
            return 0;
        }

        public override string ToString()
        {
            // Joins entries with commas inside brackets, so "a" and "b" give "[a,b]" and an empty
            // list gives "[]".
            StringBuilder r = new StringBuilder("[");
            if (items.Count > 0)
            {
                r.Append(items[0].ToString());
                for (int d = 1; d < items.Count; d++)
                {
                    r.Append(",");
                    r.Append(items[d].ToString());
                }
            }
            r.Append("]");

            return r.ToString();
        }

        private ObjectList items = new ObjectList();
    }

}
