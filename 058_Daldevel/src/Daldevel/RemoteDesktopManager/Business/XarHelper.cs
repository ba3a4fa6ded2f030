/*
 * Extracts one entry from a xar archive into a new temporary directory by running /usr/bin/xar
 * twice. The first run lists the entry to learn its path. The second run extracts it, with the
 * temporary directory as the working directory. The returned path is that directory joined with
 * the first listing line. The method returns null if the archive is missing, the listing is empty,
 * or the file is absent after extraction; tempDirectory is set to null only in the first case.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Daldevel.RemoteDesktopManager.Business
{
    public static class XarHelper
    {
        public static string ExtractFileFromXarFile(string xarFilename, string internalFilename, out string tempDirectory)
        {
            if (!File.Exists(xarFilename)) {
                tempDirectory = null;
                return null;
            }

            var tempPath = Path.GetTempPath();

            tempDirectory = Path.Combine(tempPath, Guid.NewGuid().ToString());

            var di = Directory.CreateDirectory(tempDirectory);

			var output = ListArchiveContent(xarFilename, internalFilename);

			// On an empty listing the method returns null, but tempDirectory already names a
			// directory that has been created.
			if(String.IsNullOrEmpty(output)) {
				return null;
			}

			// Because the working directory is tempDirectory, the extracted entry lands under it.
			var p = new System.Diagnostics.Process()
			{
				StartInfo = new ProcessStartInfo()
				{
					FileName = "/usr/bin/xar",
					Arguments = $"-xvf \"{EscapeArgument(xarFilename)}\" \"{EscapeArgument(internalFilename)}\"", 
					UseShellExecute = false,
					WorkingDirectory = tempDirectory
				}
			};

			p.Start();
            p.WaitForExit();

			// The first listing line is treated as a path relative to tempDirectory.
			var filename = Path.Combine(tempDirectory, output);

			if (!File.Exists(filename))
			{
				return null;
			}

			return filename;
		}


		private static string ListArchiveContent(string xarFilename, string internalFilename)
        {
			var p = new System.Diagnostics.Process()
			{
				StartInfo = new ProcessStartInfo()
				{
					FileName = "/usr/bin/xar",
					Arguments = $"-tvf \"{EscapeArgument(xarFilename)}\" \"{EscapeArgument(internalFilename)}\"",
					UseShellExecute = false,
					RedirectStandardOutput = true
				}
			};

			p.Start();
            p.WaitForExit();

			// Only the first line of standard output is read; it is null if xar printed nothing.
			return p.StandardOutput.ReadLine();
		}

		private static string EscapeArgument(string value)
		{
			// Backslash-escapes double quotes so the value stays inside its surrounding quoted
			// argument. A null value stays null.
			return value?.Replace("\"", "\\\"");
		}
	}
}
