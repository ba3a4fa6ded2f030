using VimApi;

namespace EvteTo
{
    internal class DataStore : BaseManagedObject, IDataStore
    {
        internal DataStore(ServiceInstance server, ManagedObjectReference mor)
            : base(server, mor)
        {
        }
    }
}
