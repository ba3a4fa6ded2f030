/*
 * Declares model contracts for byte and packet totals and per-second rates, all read-write
 * doubles, and a name and IP address pair for root models.
 */
namespace ValteMex.Wireless.Pollers.Models
{
    public interface IBytes
    {
        double InBytes { get; set; }
        double OutBytes { get; set; }
        double InBps { get; set; }
        double OutBps { get; set; }
    }

    public interface IPackets
    {
        double InPackets { get; set; }
        double OutPackets { get; set; }
        double InPps { get; set; }
        double OutPps { get; set; }
    }

    public interface IRootModel
    {
        string Name { get; set; }
        string IPAddress { get; set; }
    }
}
