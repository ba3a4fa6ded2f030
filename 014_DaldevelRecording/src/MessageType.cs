/*
 * Message kinds: metadata, payload and end-of-stream, with Unknown as zero.
 */
namespace Daldevel.Recording
{
    public enum MessageType
    {
        Unknown   = 0,
        Metadata  = 1,
        Payload   = 2,
        EndOfStream = 3,
    }
}
