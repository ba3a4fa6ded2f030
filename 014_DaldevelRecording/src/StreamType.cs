/*
 * Stream kinds stored as 16-bit codes, with Unknown as zero.
 */
namespace Daldevel.Recording
{
    public enum StreamType : ushort
    {
        Unknown     = 0x0000,
        BitmapFrame = 0x0093,
        BitmapUpdate = 0x0094,
        Ssh         = 0x0095,
        Wayk        = 0x0096,
    }
}
