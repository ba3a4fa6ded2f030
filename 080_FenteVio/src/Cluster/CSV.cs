namespace FenteVio.Cluster
{
    /// <summary>A cluster shared volume: its resource name and the volume it stands on.</summary>
    public class CSV
    {
        public string Name { get; set; }
        public string VolumeName { get; set; }
    }
}
