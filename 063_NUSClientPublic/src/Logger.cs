/*
 * Appends timestamped lines to a log file in the temp folder through one shared instance. Each
 * call opens and closes the file, first deletes it once it passes 3 MB, and swallows any
 * exception, so callers never see a logging failure.
 */
using System;
using System.IO;

namespace NUSClientPublic
{
    internal class Logger
    {
        private Logger()
        {
        }

        public static readonly Logger Instance = new Logger();

        public void Log(string msg)
        {
            try
            {
                // Log file in the temp folder
                string dir = Path.Combine(Path.GetTempPath(), "NUSClientPublic.log");
                if (File.Exists(dir))
                {
                    FileInfo fileInfo = new FileInfo(dir);
                    // 3 * 1024 * 1024 = 3,145,728 bytes; if the delete fails, the line is still
                    // appended to the old file.
                    if (fileInfo.Length > 3 * 1024 * 1024) // 3MB - log file is getting to big
                    {
                        try
                        {
                            File.Delete(dir);
                        }
                        catch(Exception)
                        { }
                    }
                }
                using (StreamWriter writer = new StreamWriter(dir, true))
                {
                    writer.WriteLine("{0} | {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), msg);
                }
            }
            catch (Exception)
            { }
        }
    }
}
