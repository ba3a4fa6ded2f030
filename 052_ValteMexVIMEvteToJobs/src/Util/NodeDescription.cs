namespace ValteMex.Orion.Core.Common.Models
{
    /// <summary>A node a job is to work on: its id and address.</summary>
    public class NodeDescription
    {
        public int NodeID { get; set; }
        public string IPAddress { get; set; }
    }
}
