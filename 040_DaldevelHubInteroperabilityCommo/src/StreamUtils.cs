using System.IO;

namespace Daldevel.Hub.Interoperability.Common
{
    public static class StreamUtils
    {
        public static void Copy(Stream source, Stream destination)
        {
            var buffer = new byte[16 * 1024];
            int read;

            while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
            {
                destination.Write(buffer, 0, read);
            }
        }

        public static byte[] ToArray(Stream stream)
        {
            if (stream is MemoryStream memoryStream)
            {
                return memoryStream.ToArray();
            }

            using (var destination = new MemoryStream())
            {
                Copy(stream, destination);

                return destination.ToArray();
            }
        }
    }
}
