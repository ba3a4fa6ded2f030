using System;
using System.IO;
using System.Threading;

namespace FenteVio
{
    /// <summary>
    /// Copies one file in buffers of varglobal.BufferSize bytes, counting the bytes in
    /// varglobal.ProcessedSize and CurrentVmProcessedSize and stopping when the token is
    /// cancelled. Copy refuses to replace an existing file; CopyOverwrite replaces it.
    /// </summary>
    class CustomFileCopier
    {
        private readonly string source;
        private readonly string destination;

        public CustomFileCopier(string source, string destination)
        {
            this.source = source;
            this.destination = destination;
        }

        public void Copy(CancellationToken token)
        {
            Copy(FileMode.CreateNew, token);
        }

        public void CopyOverwrite()
        {
            Copy(FileMode.Create, CancellationToken.None);
        }

        public void CopyOverwrite(CancellationToken token)
        {
            Copy(FileMode.Create, token);
        }

        private void Copy(FileMode mode, CancellationToken token)
        {
            byte[] buffer = new byte[varglobal.BufferSize > 0 ? varglobal.BufferSize : varglobal.DefaultBufferSize];
            using (FileStream input = new FileStream(source, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (FileStream output = new FileStream(destination, mode, FileAccess.Write, FileShare.None))
            {
                varglobal.ini.IniWriteValue("BACKUP", "CurrentFile", destination);
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    token.ThrowIfCancellationRequested();
                    output.Write(buffer, 0, read);
                    varglobal.ProcessedSize += read;
                    varglobal.CurrentVmProcessedSize += read;
                }
            }
            File.SetLastWriteTimeUtc(destination, File.GetLastWriteTimeUtc(source));
        }
    }
}
