using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Cyleno.Backup.Common
{
    /// <summary>
    /// Windows Installer queries of the installed products.
    /// </summary>
    public static class MsiHelper
    {
        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern uint MsiEnumRelatedProductsW(string upgradeCode, uint reserved, uint index, StringBuilder productCode);

        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern int MsiGetComponentPathW(string product, string component, StringBuilder path, ref uint size);

        /// <summary>
        /// The index-th product of the upgrade code; null when there is none.
        /// </summary>
        public static uint MsiEnumRelatedProducts(string upgradeCode, int index, out string productCode)
        {
            var buffer = new StringBuilder(39);
            uint rc = MsiEnumRelatedProductsW(upgradeCode, 0, (uint)index, buffer);
            productCode = rc == 0 ? buffer.ToString() : null;
            return rc;
        }

        /// <summary>
        /// The installed path of a product's component; null when it is not installed.
        /// </summary>
        public static int MsiGetComponentPath(string product, string component, out string path)
        {
            uint size = 1024;
            var buffer = new StringBuilder((int)size);
            int state = MsiGetComponentPathW(product, component, buffer, ref size);
            path = state == 3 /* INSTALLSTATE_LOCAL */ ? buffer.ToString() : null;
            return state;
        }
    }

    public static class LongPathFile
    {
        public static bool Exists(string path)
        {
            return File.Exists(path);
        }
    }

    public static class UtilsStarter
    {
        public static Process UnsafeShellExecute(string fileName)
        {
            return Process.Start(new ProcessStartInfo(fileName) { UseShellExecute = true });
        }

        /// <summary>
        /// Opens an absolute web address in the default browser.
        /// </summary>
        public static void AbsoluteUriExecute(string uri)
        {
            using (UnsafeShellExecute(new System.Uri(uri, System.UriKind.Absolute).AbsoluteUri))
            {
            }
        }
    }
}
