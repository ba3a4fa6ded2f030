/*
 * Holds a name and a string array, with Count set from the array's length in the constructor.
 */
namespace CloudStorage2
{
    internal sealed class NamedList
    {
        public string Name = "";
        public int Count = 0;
        public string[] Items = new string[0];

        internal NamedList(string name, string[] items)
        {
            Name = name;
            Count = items.Length;
            Items = items;
        }

    }
}
