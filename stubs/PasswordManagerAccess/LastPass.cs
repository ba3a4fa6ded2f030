// Stand-in for the password-manager access library's LastPass client (not served by NuGet): a
// vault is opened with the user's name and master password at the password service, which hands
// back the user's accounts. The service is the one at the address of the environment variable
// PASSWORDMANAGERACCESS_LASTPASS_URL (here the route family /lastpass/ of stubs/VaultServer);
// without it there is no service to reach.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace PasswordManagerAccess.LastPass
{
    public class Account
    {
        public Account(string id, string name, string username, string password, string url, string path, string notes)
        {
            Id = id;
            Name = name;
            Username = username;
            Password = password;
            Url = url;
            Path = path;
            Notes = notes;
        }

        public string Id { get; }
        public string Name { get; }
        public string Username { get; }
        public string Password { get; }
        public string Url { get; }
        public string Path { get; }
        public string Notes { get; }
    }

    public class BadCredentialsException : Exception
    {
        public BadCredentialsException(string message)
            : base(message)
        {
        }
    }

    public class NetworkErrorException : Exception
    {
        public NetworkErrorException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    public class Vault
    {
        Vault(Account[] accounts)
        {
            Accounts = accounts;
        }

        public Account[] Accounts { get; }

        public static Vault Open(string username, string password)
        {
            var baseUrl = Environment.GetEnvironmentVariable("PASSWORDMANAGERACCESS_LASTPASS_URL");
            if (string.IsNullOrEmpty(baseUrl))
            {
                throw new NetworkErrorException("No password service is set (PASSWORDMANAGERACCESS_LASTPASS_URL).", null);
            }

            try
            {
                var accounts = JArray.Parse(Form.Post(baseUrl.TrimEnd('/') + "/lastpass/login", "username=" + Uri.EscapeDataString(username ?? string.Empty) + "&password=" + Uri.EscapeDataString(password ?? string.Empty)));
                return new Vault(accounts.Select(a => new Account((string)a["id"], (string)a["name"], (string)a["username"], (string)a["password"], (string)a["url"], (string)a["group"], (string)a["notes"])).ToArray());
            }
            catch (WebException ex) when ((ex.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.Unauthorized)
            {
                throw new BadCredentialsException("Invalid username or password");
            }
            catch (WebException ex)
            {
                throw new NetworkErrorException("The password service did not answer.", ex);
            }
        }
    }
}

namespace PasswordManagerAccess
{
    internal static class Form
    {
        /// <summary>
        /// Posts the form (URL-encoded) to the address and gives back the answer's text.
        /// </summary>
        internal static string Post(string url, string form)
        {
            var body = Encoding.UTF8.GetBytes(form);
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.ContentLength = body.Length;
            using (var stream = request.GetRequestStream())
            {
                stream.Write(body, 0, body.Length);
            }

            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
