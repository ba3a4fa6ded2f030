using System;
using System.Reflection;
using System.Globalization;

namespace Cysaren.Shell
{
    /// <summary>
    /// Manages all interactions with DallaNiaer.dll
    /// </summary>
    internal static class DesignLauncher
    {
        private const string mzzDesignerNamespace = "DallaNia.DallaNia";

        /// <summary>
        /// Shows the information dialog of the designer, if its type can be found.
        /// </summary>
        public static void LaunchDesign()
        {
            try
            {
                // The designer type is looked up in the assembly that holds ShellItemTag.
                Assembly tryLoad = typeof(ShellItemTag).Assembly;
                if(tryLoad == null)
                    return;

                Type tDesigner = tryLoad.GetType(mzzDesignerNamespace);

                // CreateInstance returns null when the type is absent; the InvokeMember call that
                // follows then throws, and the empty catch turns that into a silent no-op.
                object designerInstnace = tryLoad.CreateInstance(mzzDesignerNamespace);

                // Call the ShowInfo() method.
                tDesigner.InvokeMember("ShowInfo",
                 BindingFlags.InvokeMethod,
                 null,
                 designerInstnace,
                 new object[] { Resources.aap + Environment.NewLine, string.Empty, "https://www.vendor.example/developer/index.shtml" },
                 CultureInfo.InvariantCulture);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns <b>true</b> if the designer is available, otherwise <b>false</b>.
        /// </summary>
        internal static bool IsDesignAvailable()
        {
            // Always false, so callers treat the designer as unavailable whatever LaunchDesign can
            // find.
            return false; ;
        }
    }
}
