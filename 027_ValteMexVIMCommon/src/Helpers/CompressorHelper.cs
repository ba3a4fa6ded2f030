using System.IO;
using System.IO.Compression;
using System.Text;

namespace ValteMex.VIM.Common.Helpers
{
    /// <summary>
    /// Class with converting functions between records or strings and gzip compressed records or strings
    /// </summary>
    public class CompressorHelper
    {
        #region public staticfunctions

        /// <summary>
        /// Compress string with gzip compression.
        /// The function case the string to UTF8 encoding
        /// </summary>
        /// <param name="text">string to compress</param>
        /// <returns>compressed string</returns>
        public static byte[] CompressString(string text)
        {
            // text must not be null, because GetBytes throws on null.
            byte[] buffer = Encoding.UTF8.GetBytes(text);
            using (MemoryStream ms = new MemoryStream())
            {
                // leaveOpen is true so that disposing the GZipStream flushes the gzip footer
                // without closing ms. ToArray must run after that dispose, or the output is
                // truncated.
                using (var zip = new GZipStream(ms, CompressionMode.Compress, true))
                    zip.Write(buffer, 0, buffer.Length);

                return ms.ToArray();
            }
        }

        /// <summary>
        /// Decompress gzipped array of bytes
        /// </summary>
        /// <param name="gZipBuffer">buffer to decompress</param>
        /// <returns>decompressed buffer</returns>
        public static string DecompressString(byte[] gZipBuffer)
        {
            // The data is read in 8192-byte chunks because the decompressed length is unknown up
            // front. Input that is not gzip data causes GZipStream to throw.
            using (var ms = new MemoryStream())
            {
                using (var zip = new MemoryStream(gZipBuffer))
                {
                    var buffer = new byte[8192];
                    int bytesWritten;

                    using (var zipStream = new GZipStream(zip, CompressionMode.Decompress))
                    {
                        while ((bytesWritten = zipStream.Read(buffer, 0, buffer.Length)) > 0)
                            ms.Write(buffer, 0, bytesWritten);
                    }

                    return Encoding.UTF8.GetString(ms.ToArray());
                }
            }
        }
        #endregion
    }
}
