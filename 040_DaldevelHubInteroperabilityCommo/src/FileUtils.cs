using System.IO;

namespace Daldevel.Hub.Interoperability.Common
{
    public static class FileUtils
    {
        public static string Combine(string path1, string path2)
        {
            return Path.Combine(path1, path2);
        }

        /// <summary>
        /// Two parts of a path joined by the separator given (an empty part adds none).
        /// </summary>
        public static string Combine(string path1, string path2, string separator)
        {
            if (string.IsNullOrEmpty(path1))
            {
                return path2 ?? string.Empty;
            }

            return string.IsNullOrEmpty(path2) ? path1 : path1.TrimEnd(separator.ToCharArray()) + separator + path2.TrimStart(separator.ToCharArray());
        }

        /// <summary>
        /// The file is there and holds something.
        /// </summary>
        public static bool FileIsValid(string fileName)
        {
            return !string.IsNullOrEmpty(fileName) && File.Exists(fileName) && new FileInfo(fileName).Length > 0;
        }

        public static string ReadAllText(string fileName)
        {
            return File.ReadAllText(fileName);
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
