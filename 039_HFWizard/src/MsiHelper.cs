using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace HFWizard
{
    /// <summary>
    /// Windows Installer queries of the products and components that the hotfix plan names.
    /// </summary>
    public static class MsiHelper
    {
        public enum INSTALLSTATE
        {
            INSTALLSTATE_NOTUSED = -7,
            INSTALLSTATE_BADCONFIG = -6,
            INSTALLSTATE_INCOMPLETE = -5,
            INSTALLSTATE_SOURCEABSENT = -4,
            INSTALLSTATE_MOREDATA = -3,
            INSTALLSTATE_INVALIDARG = -2,
            INSTALLSTATE_UNKNOWN = -1,
            INSTALLSTATE_BROKEN = 0,
            INSTALLSTATE_ADVERTISED = 1,
            INSTALLSTATE_ABSENT = 2,
            INSTALLSTATE_LOCAL = 3,
            INSTALLSTATE_SOURCE = 4,
            INSTALLSTATE_DEFAULT = 5
        }

        public static class InstallState
        {
            public const INSTALLSTATE ABSENT = INSTALLSTATE.INSTALLSTATE_ABSENT;
        }

        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern INSTALLSTATE MsiQueryProductStateW(string product);

        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern uint MsiGetProductInfoW(string product, string property, StringBuilder value, ref uint size);

        [DllImport("msi.dll", CharSet = CharSet.Unicode)]
        private static extern INSTALLSTATE MsiGetComponentPathW(string product, string component, StringBuilder path, ref uint size);

        public static INSTALLSTATE MsiQueryProductState(string strProductCode)
        {
            return MsiQueryProductStateW(strProductCode);
        }

        /// <summary>
        /// The product's property, such as VersionString or InstallDate; "" when it has none.
        /// </summary>
        public static string GetProductInfo(string strProductCode, string strProperty)
        {
            uint size = 1024;
            StringBuilder value = new StringBuilder((int)size);
            return 0 == MsiGetProductInfoW(strProductCode, strProperty, value, ref size) ? value.ToString() : string.Empty;
        }

        /// <summary>
        /// The key path of the product's component; "" when the installer gives none.
        /// </summary>
        public static INSTALLSTATE MsiGetComponentPath(string strProductCode, string strComponentId, out string strPath)
        {
            uint size = 1024;
            StringBuilder path = new StringBuilder((int)size);
            INSTALLSTATE state = MsiGetComponentPathW(strProductCode, strComponentId, path, ref size);
            strPath = path.ToString();
            return state;
        }

        /// <summary>
        /// The folder of the component's key path; "" when the installer gives none.
        /// </summary>
        public static INSTALLSTATE MsiGetComponentFolder(string strProductCode, string strComponentId, out string strFolder)
        {
            string strPath;
            INSTALLSTATE state = MsiGetComponentPath(strProductCode, strComponentId, out strPath);
            strFolder = strPath.Length > 0 ? Path.GetDirectoryName(strPath) : string.Empty;
            return state;
        }
    }
}
