namespace Daldevel.Hub.Interoperability.Common
{
    using System;

    public class AssetToken
    {
        public Guid TokenID { get; set; }
    }
}
