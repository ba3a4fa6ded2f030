namespace Cyleno.Azure.Recovery.Properties
{
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The images of the welcome dialog (Properties/Resources.resx).
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("Cyleno.Azure.Recovery.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static Bitmap Azure_Advanced_mode_64 { get { return (Bitmap)ResourceManager.GetObject("Azure_Advanced_mode_64", Culture); } }

        internal static Bitmap Azure_Configuration_64 { get { return (Bitmap)ResourceManager.GetObject("Azure_Configuration_64", Culture); } }

        internal static Bitmap Azure_How_to_64 { get { return (Bitmap)ResourceManager.GetObject("Azure_How_to_64", Culture); } }

        internal static Bitmap Azure_VM_restore_64 { get { return (Bitmap)ResourceManager.GetObject("Azure_VM_restore_64", Culture); } }

        internal static Bitmap close { get { return (Bitmap)ResourceManager.GetObject("close", Culture); } }

        internal static Bitmap close_hover { get { return (Bitmap)ResourceManager.GetObject("close_hover", Culture); } }

        internal static Bitmap close_inactive { get { return (Bitmap)ResourceManager.GetObject("close_inactive", Culture); } }

        internal static Bitmap close_pass { get { return (Bitmap)ResourceManager.GetObject("close_pass", Culture); } }

        internal static Bitmap maximize { get { return (Bitmap)ResourceManager.GetObject("maximize", Culture); } }

        internal static Bitmap maximize_hover { get { return (Bitmap)ResourceManager.GetObject("maximize_hover", Culture); } }

        internal static Bitmap maximize_inactive { get { return (Bitmap)ResourceManager.GetObject("maximize_inactive", Culture); } }

        internal static Bitmap maximize_pass { get { return (Bitmap)ResourceManager.GetObject("maximize_pass", Culture); } }

        internal static Bitmap minimize { get { return (Bitmap)ResourceManager.GetObject("minimize", Culture); } }

        internal static Bitmap minimize_hover { get { return (Bitmap)ResourceManager.GetObject("minimize_hover", Culture); } }

        internal static Bitmap minimize_inactive { get { return (Bitmap)ResourceManager.GetObject("minimize_inactive", Culture); } }

        internal static Bitmap minimize_pass { get { return (Bitmap)ResourceManager.GetObject("minimize_pass", Culture); } }

        internal static Bitmap normal { get { return (Bitmap)ResourceManager.GetObject("normal", Culture); } }

        internal static Bitmap normal_hover { get { return (Bitmap)ResourceManager.GetObject("normal_hover", Culture); } }

        internal static Bitmap normal_inactive { get { return (Bitmap)ResourceManager.GetObject("normal_inactive", Culture); } }

        internal static Bitmap normal_pass { get { return (Bitmap)ResourceManager.GetObject("normal_pass", Culture); } }
    }
}
