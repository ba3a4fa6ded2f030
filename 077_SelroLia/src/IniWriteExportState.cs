/*
 * Writes one mailbox's import status as Status_<name> in the INI section named by the current
 * command, and updates LastWrite.
 */
namespace SelroLia
{
    using System;

    public static class IniWriteExportState
    {
        public static void WriteMethod(string valore, string name)
        {
            varglobal.ini.IniWriteValue(CommandLine.Parameters.Command, "Status_" + name, valore);
            varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHmmss"));

        }
    }
}
