using System.Globalization;
using System.Resources;

namespace ValteMex.VIM.Strings
{
    /// <summary>The module's string table (Resources.resx), looked up in the thread's UI culture.</summary>
    public class Resources
    {
        private static ResourceManager resourceManager;

        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                    resourceManager = new ResourceManager("ValteMex.VIM.Strings.Resources", typeof(Resources).Assembly);
                return resourceManager;
            }
        }

        public static CultureInfo Culture { get; set; }

        private static string Get(string name)
        {
            return ResourceManager.GetString(name, Culture);
        }

        public static string DiscoveredHyperV_DisplayName { get { return Get("DiscoveredHyperV_DisplayName"); } }
        public static string VIMLIBCODE_AK0_14 { get { return Get("VIMLIBCODE_AK0_14"); } }
        public static string VIMLIBCODE_AK0_15 { get { return Get("VIMLIBCODE_AK0_15"); } }
        public static string VIMLIBCODE_AK0_16 { get { return Get("VIMLIBCODE_AK0_16"); } }
        public static string VIMLIBCODE_AK0_17 { get { return Get("VIMLIBCODE_AK0_17"); } }
        public static string VIMLIBCODE_AK0_18 { get { return Get("VIMLIBCODE_AK0_18"); } }
        public static string VIMLIBCODE_LB0_1 { get { return Get("VIMLIBCODE_LB0_1"); } }
        public static string VIMLIBCODE_LB0_2 { get { return Get("VIMLIBCODE_LB0_2"); } }
        public static string VIMLIBCODE_LB0_10 { get { return Get("VIMLIBCODE_LB0_10"); } }
        public static string VIMLIBCODE_TM0_15 { get { return Get("VIMLIBCODE_TM0_15"); } }
        public static string VIMLIBCODE_TM0_16 { get { return Get("VIMLIBCODE_TM0_16"); } }
        public static string VIMLIBCODE_TM0_17 { get { return Get("VIMLIBCODE_TM0_17"); } }
        public static string VIMLIBCODE_TM0_18 { get { return Get("VIMLIBCODE_TM0_18"); } }
        public static string VIMLIBCODE_TM0_19 { get { return Get("VIMLIBCODE_TM0_19"); } }
        public static string VIMLIBCODE_TM0_20 { get { return Get("VIMLIBCODE_TM0_20"); } }
        public static string VIMLIBCODE_TM0_21 { get { return Get("VIMLIBCODE_TM0_21"); } }
        public static string VIMLIBCODE_TM0_22 { get { return Get("VIMLIBCODE_TM0_22"); } }
        public static string VIMLIBCODE_TM0_23 { get { return Get("VIMLIBCODE_TM0_23"); } }
        public static string VIMLIBCODE_TM0_24 { get { return Get("VIMLIBCODE_TM0_24"); } }
        public static string VIMLIBCODE_TM0_25 { get { return Get("VIMLIBCODE_TM0_25"); } }
    }
}
