/*
 * Provides application-level values: the current culture, a product version read from assembly
 * metadata, and a DoEvents call. ProductVersion tries the informational version first, then the
 * file version, then the assembly name's version.
 */
using System;
using System.Globalization;

namespace System.Windows.Forms
{
    public class Application
    {
        public static CultureInfo CurrentCulture
        { 
            get
            {
                return CultureInfo.CurrentCulture;
            }
        }

        public static string ProductVersion
        {
            get
            {
                string productVersion = string.Empty;

                // The entry assembly can be null in some hosts, so the assembly that called this
                // getter is used instead.
                var ass = System.Reflection.Assembly.GetEntryAssembly();
                if (ass == null)
                {
                    ass = System.Reflection.Assembly.GetCallingAssembly();
                }

                // Favor the AssemblyInformationalVersion.
                var verAttr = Attribute.GetCustomAttribute(ass, typeof(System.Reflection.AssemblyInformationalVersionAttribute)) as System.Reflection.AssemblyInformationalVersionAttribute;
                if (verAttr != null)
                {
                    productVersion = verAttr.InformationalVersion;
                }
                // An informational version attribute that is present but empty still falls
                // through, because the check is on the text rather than on the attribute.
                if (string.IsNullOrEmpty(productVersion))
                {
                    var verAttr2 = Attribute.GetCustomAttribute(ass, typeof(System.Reflection.AssemblyFileVersionAttribute)) as System.Reflection.AssemblyFileVersionAttribute;
                    if (verAttr2 != null)
                    {
                        productVersion = verAttr2.Version;
                    }
                }
                if (string.IsNullOrEmpty(productVersion))
                {
                    // Major.Minor.Build.Rev, may have trailing zero components
                    productVersion = ass.GetName().Version?.ToString();
                }
                return productVersion;
            }
        }

        public static void DoEvents()
        {
        }
    }
}
