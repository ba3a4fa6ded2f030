// Example caller of the Hub client (003), its formatting tool (004) and its encryption helpers
// (040): connects to the Hub named by the HubAddress setting, lists its vaults and entries, prints
// them as JSON and CSV, then shows an encrypt/decrypt round trip.
namespace HubClientExample
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Text;
    using Daldevel.Hub.Interoperability.Common;
    using Daldevel.Hub.Interoperability.Entities.Authentication;
    using Daldevel.Hub.Interoperability.Entities.Entries;
    using Daldevel.Hub.Interoperability.Exceptions;
    using Daldevel.Hub.Interoperability.Manager;
    using Daldevel.Hub.Interoperability.Tool;

    public static class Program
    {
        public static int Main()
        {
            var settings = ConfigurationManager.AppSettings;
            var host = settings["HubAddress"];
            var tokens = new LucidTokens { AccessToken = settings["AccessToken"], RefreshToken = settings["RefreshToken"] };
            var context = new LucidContext(settings["ClientID"], tokens, settings["Authority"]);
            context.OnUpdateLucidTokens += (sender, newTokens) => Console.WriteLine("Access token refreshed: " + newTokens.AccessToken);

            try
            {
                var instance = HubManager.Connect(host, settings["MasterKey"], context);
                HubInstanceRegistry.Set(host, settings["Email"], instance);

                var entries = new List<HubEntry>();

                foreach (var vault in instance.GetVaults().Data)
                {
                    Console.WriteLine("Vault " + instance.GetVault(vault.Id).Data.Name);

                    foreach (var summary in instance.GetEntrySummaries(vault.Id).Data)
                    {
                        entries.Add(instance.GetEntry(summary.Id, true).Data);
                    }
                }

                Console.WriteLine(Tool.BuildResponse(entries.ToArray()));
                Console.WriteLine(Tool.BuildResponse(entries.ToArray(), "csv"));
            }
            catch (HubException ex)
            {
                Console.WriteLine(ex.Result + ": " + ex.Message + " " + ex.DetailedMessage);
                return 1;
            }

            var key = "example key";
            var cipher = EncryptionUtils.Encrypt("secret text", key);
            Console.WriteLine("Encrypt: " + cipher + " -> Decrypt: " + EncryptionUtils.Decrypt(cipher, key));

            cipher = EncryptionUtils.GibberishAesEncrypt("secret text", key);
            Console.WriteLine("GibberishAesEncrypt: " + cipher + " -> GibberishAesDecrypt: " + EncryptionUtils.GibberishAesDecrypt(cipher, key));

            var aesKey = EncryptionUtils.AesGenerateKey();
            var aesCipher = EncryptionUtils.AesWithIVEncrypt(Encoding.UTF8.GetBytes("secret text"), aesKey);
            Console.WriteLine("AesWithIVEncrypt: " + Convert.ToBase64String(aesCipher) + " -> AesWithIVDecrypt: " + Encoding.UTF8.GetString(EncryptionUtils.AesWithIVDecrypt(aesCipher, aesKey)));

            return 0;
        }
    }
}
