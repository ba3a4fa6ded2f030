namespace Daldevel.Hub.Interoperability.Entities.Entries
{
    using System;
    using Daldevel.Hub.Interoperability.Entities.Instances;

    /// <summary>
    /// An entry of a vault; its password is its sensitive data, sent encrypted with the master key.
    /// </summary>
    public class HubEntry : ISensitiveDataHolder
    {
        public Guid Id { get; set; }

        public Guid VaultId { get; set; }

        public string Name { get; set; }

        public string Host { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public void Decrypt(HubInstance instance)
        {
            this.Password = instance.Decrypt(this.Password);
        }

        public void Encrypt(HubInstance instance)
        {
            this.Password = instance.Encrypt(this.Password);
        }
    }
}
