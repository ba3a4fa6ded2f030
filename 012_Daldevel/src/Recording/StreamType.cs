/*
 * Stream type codes stored as ushort values, with Unknown as zero.
 */
namespace Daldevel.Recording
{
    public enum StreamType : ushort
    {
        Unknown = 0,
        BitmapFrame = 147,
        BitmapUpdate = 148,
        Ssh = 149,
        Wayk = 150
    }
}
