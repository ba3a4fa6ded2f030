/*
 * Recording formats: Unknown is zero, and the rest number upward from one.
 */
namespace Daldevel.Recording.Info
{
    public enum SessionRecordingType
    {
        Unknown = 0,

        // .webm
        WebM,

        // .trp
        TerminalPlayback,

        // .pcap
        Pcap,
    }
}
