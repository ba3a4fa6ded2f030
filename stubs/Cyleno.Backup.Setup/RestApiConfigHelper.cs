// Test fake of the product's reporting plug-in package helpers: instead of rebuilding the package
// it copies the input package to the output and appends one line "name=value" per setting passed.
using System.IO;
using System.Text;

namespace Cyleno.Backup.Setup
{
    internal static class PackageWriter
    {
        public static void Write(string fileIn, string fileOut, params string[] settings)
        {
            StringBuilder text = new StringBuilder(File.ReadAllText(fileIn));
            for (int i = 0; i + 1 < settings.Length; i += 2)
            {
                text.AppendLine(settings[i] + "=" + settings[i + 1]);
            }
            File.WriteAllText(fileOut, text.ToString());
        }
    }

    public class RestApiConfigHelper
    {
        public void ConfiguratePackage(string pluginDir, string fileIn, string fileOut, string siteUrl, string arg4,
            string certThumb, string restApiUrl, string arg7, string arg8, string arg9)
        {
            PackageWriter.Write(Path.Combine(pluginDir, fileIn), Path.Combine(pluginDir, fileOut),
                "site", siteUrl, "certificate", certThumb, "api", restApiUrl);
        }
    }

    public class RestApiReconfigurator
    {
        public void Reconfigure(string fileIn, string fileOut, string siteUrl, string arg3, string arg4, string certThumb,
            string arg6, string restApiUrl, string arg8, string arg9, string arg10, string notFoundPage)
        {
            PackageWriter.Write(fileIn, fileOut, "site", siteUrl, "certificate", certThumb, "api", restApiUrl, "notfound", notFoundPage);
        }
    }
}
