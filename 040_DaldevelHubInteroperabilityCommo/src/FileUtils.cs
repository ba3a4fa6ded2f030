using System.IO;

namespace Daldevel.Hub.Interoperability.Common
{
    public static class FileUtils
    {
        public static string Combine(string path1, string path2)
        {
            return Path.Combine(path1, path2);
        }

        public static bool CreateDirectory(string path, bool throwOnError)
        {
            try
            {
                Directory.CreateDirectory(path);

                return true;
            }
            catch
            {
                if (throwOnError)
                {
                    throw;
                }

                return false;
            }
        }
    }
}
