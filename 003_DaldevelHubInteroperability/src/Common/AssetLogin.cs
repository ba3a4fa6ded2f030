namespace Daldevel.Hub.Interoperability.Common
{
    public class AssetLogin
    {
        public string MasterKeyHash { get; set; }
    }
}
