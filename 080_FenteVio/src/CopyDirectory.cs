using System.IO;

namespace FenteVio
{
    class CopyDirectory
    {
        /// <summary>Copies the folder with everything below it, replacing files already there.</summary>
        public static void CopyFolder(string sourceFolder, string destinationFolder)
        {
            Directory.CreateDirectory(destinationFolder);
            foreach (string file in Directory.GetFiles(sourceFolder))
            {
                new CustomFileCopier(file, Path.Combine(destinationFolder, Path.GetFileName(file))).CopyOverwrite();
                varglobal.ProcessedFiles++;
            }
            foreach (string folder in Directory.GetDirectories(sourceFolder))
                CopyFolder(folder, Path.Combine(destinationFolder, Path.GetFileName(folder)));
        }
    }
}
