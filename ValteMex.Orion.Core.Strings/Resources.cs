using System.Runtime.CompilerServices;

namespace ValteMex.Orion.Core.Strings
{
    /// <summary>The core module's user texts. The table itself is not part of this code base: each text is its key.</summary>
    public static class Resources
    {
        private static string Text([CallerMemberName] string key = null)
        {
            return key;
        }

        public static string LIBCODE_TM0_23 { get { return Text(); } }
        public static string LIBCODE_TM0_24 { get { return Text(); } }
        public static string LIBCODE_TM0_27 { get { return Text(); } }
        public static string LIBCODE_TM0_28 { get { return Text(); } }
        public static string ResourcesConfig_Inventory_Title { get { return Text(); } }
    }
}
