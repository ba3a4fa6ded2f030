/*
 * Reads a double setting by string id; the caller supplies a default value.
 */
namespace ValteMex.VIM.Common
{
    public interface IVirtualizationSettings
    {
        double GetVirtualizationSettingByID(string id, double defaultValue);
    }
}
