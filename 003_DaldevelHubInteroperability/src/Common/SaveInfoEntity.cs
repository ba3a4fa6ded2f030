namespace Daldevel.Hub.Interoperability.Common
{
    public class SaveInfoEntity : BaseResultEntity
    {
    }
}
