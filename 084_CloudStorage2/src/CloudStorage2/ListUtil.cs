using System;

namespace CloudStorage2
{
    /// <summary>List helpers of the engine's ObjectList.</summary>
    internal static class ListUtil
    {
        /// <summary>The last item of the list.</summary>
        public static object Last(ObjectList list)
        {
            if (list.Count == 0) throw new InvalidOperationException("The list is empty.");
            return list[list.Count - 1];
        }

        public static object y(ObjectList list) { return Last(list); }
    }
}
