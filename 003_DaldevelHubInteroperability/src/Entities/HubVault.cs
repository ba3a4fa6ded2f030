namespace Daldevel.Hub.Interoperability.Entities
{
    using System;

    public class HubVault
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }
    }
}
