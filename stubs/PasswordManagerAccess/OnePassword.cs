// Stand-in for the password-manager access library's client of the other password service (not
// served by NuGet): an account is opened with the user's name, master password and account key
// at the service, which hands back the account's vaults and their items. The service is the one
// at the address given (the route family /onepassword/ of stubs/VaultServer here); a wrong
// password or key is refused.
using System;
using System.Linq;
using System.Net;
using Newtonsoft.Json.Linq;

namespace PasswordManagerAccess.OnePassword
{
    public class VaultItem
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Url { get; set; }
        public string Note { get; set; }
    }

    public class Vault
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public VaultItem[] Items { get; set; }
    }

    public class BadCredentialsException : Exception
    {
        public BadCredentialsException(string message)
            : base(message)
        {
        }
    }

    public static class Service
    {
        /// <summary>
        /// All vaults of the account; BadCredentialsException when the service refuses the user,
        /// password or key, WebException when it does not answer.
        /// </summary>
        public static Vault[] OpenAllVaults(string url, string username, string password, string accountKey, string uuid)
        {
            var form = string.Format("username={0}&password={1}&accountKey={2}&uuid={3}", Uri.EscapeDataString(username ?? string.Empty), Uri.EscapeDataString(password ?? string.Empty), Uri.EscapeDataString(accountKey ?? string.Empty), Uri.EscapeDataString(uuid ?? string.Empty));
            try
            {
                return JArray.Parse(Form.Post(url.TrimEnd('/') + "/onepassword/vaults", form)).Select(v => new Vault
                {
                    Id = (string)v["id"],
                    Name = (string)v["name"],
                    Items = v["items"].Select(i => new VaultItem { Id = (string)i["id"], Name = (string)i["name"], Username = (string)i["username"], Password = (string)i["password"], Url = (string)i["url"], Note = (string)i["note"] }).ToArray(),
                }).ToArray();
            }
            catch (WebException ex) when ((ex.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new BadCredentialsException("Invalid username, password or account key");
            }
        }
    }
}
