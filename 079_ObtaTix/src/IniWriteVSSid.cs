/*
 * Writes one SHADOW_COPIES key per entry of varglobal.VOL_LIST, Status_VSS0 upward, taking
 * VSSid[i] for each.
 */
namespace ObtaTix
{
    public class IniWriteVSSid
    {
        public static void WriteVSSid(string[] VSSid)

        {
            for (int i = 0; i < varglobal.VOL_LIST.Count; i++)
            {
                varglobal.ini.IniWriteValue("SHADOW_COPIES", "Status_VSS" + i.ToString(), VSSid[i]);
            }
        }

    }
}
