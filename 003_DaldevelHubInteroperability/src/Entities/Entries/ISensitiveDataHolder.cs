/*
 * Declares paired Encrypt and Decrypt operations, each given the HubInstance to work with.
 */
namespace Daldevel.Hub.Interoperability.Entities.Entries
{
    using Daldevel.Hub.Interoperability.Entities.Instances;

    public interface ISensitiveDataHolder
    {
        void Encrypt(HubInstance instance);

        void Decrypt(HubInstance instance);
    }
}
