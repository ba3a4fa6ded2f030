namespace Daldevel.Hub.Interoperability.Common
{
    public class AssetServerInformation
    {
        public string Version { get; set; }

        public int GetMajorServerVersion()
        {
            return System.Version.TryParse(this.Version, out var version) ? version.Major : 0;
        }
    }
}
