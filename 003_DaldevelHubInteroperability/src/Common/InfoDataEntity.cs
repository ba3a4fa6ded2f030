namespace Daldevel.Hub.Interoperability.Common
{
    public class InfoDataEntity<T> : BaseResultEntity
    {
        public T Data { get; set; }
    }
}
