/*
 * Stores the Exchange server's name, site, role, edition and version, as reported by the import
 * script, in the INI STATUS section.
 */
namespace SelroLia
{
    using System;

    public static class IniWriteExchangeInfo
    {
        public static void WriteInfo(string ExServerName, string ExSiteName, string ExServerRole, string ExEdition, string ExVersion)
        {
            varglobal.ini.IniWriteValue("STATUS", "ExchangeServerName", ExServerName );
            varglobal.ini.IniWriteValue("STATUS", "ExchangeSiteName", ExSiteName);
            varglobal.ini.IniWriteValue("STATUS", "ExchangeServerRole", ExServerRole);
            varglobal.ini.IniWriteValue("STATUS", "ExchangeEdition", ExEdition);
            varglobal.ini.IniWriteValue("STATUS", "ExchangeVersion", ExVersion);
            // H writes the hour without a leading zero, so a time of 09:05:03 ends the stamp in
            // 90503 rather than 090503.
            varglobal.ini.IniWriteValue("STATUS", "LastWrite", DateTime.Now.ToString("yyyyMMddHmmss"));
        }
    }
}
