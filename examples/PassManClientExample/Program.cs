// Example caller of the password-manager client (021; nothing in the program calls it yet): signs in
// to the server named by the TokenEndpoint and ServiceEndpoint settings, first with a wrong password,
// then runs each job of the client, then signs in a user with two-factor sign-in (the one-time code
// is worked out from the user's secret, as the user's authenticator app would).
namespace PassManClientExample
{
    using System;
    using System.Configuration;
    using System.Linq;
    using System.Net;
    using System.Security;
    using Newtonsoft.Json;
    using PassMan.Client;
    using PassMan.Client.ServiceModels;

    public static class Program
    {
        public static int Main()
        {
            var settings = ConfigurationManager.AppSettings;

            try
            {
                Client(settings["UserName"], "wrong password").GetServerInfo();
                Console.WriteLine("Signed in with a wrong password");
                return 1;
            }
            catch (PassManAuthException ex)
            {
                Console.WriteLine("Wrong password: PassManAuthException: " + ex.Message);
            }

            using (var client = Client(settings["UserName"], settings["Password"]))
            {
                var about = client.GetServerInfo();
                Console.WriteLine("Server " + about.ServerVersion + " on " + about.OsVersion);
                Console.WriteLine("Configuration: " + client.GetClientConfiguration("mac").ConfigXml);

                var rootId = client.GetRootCredentialGroupId();
                Print(client.GetDatabaseHierarchy(), "");

                var servers = client.GetDatabaseHierarchy().Children.First(g => g.Name == "Servers");
                var shared = client.GetDatabaseHierarchy().Children.First(g => g.Name == "Shared");
                var web = servers.Credentials.First(c => c.Name == "Web server");
                var database = servers.Credentials.First(c => c.Name == "Database");
                Console.WriteLine("Entry " + client.GetCredential(web.Id).Name + ", password " + client.GetCredentialPassword(web.Id));
                Console.WriteLine("Comment required to view the database password: " + client.IsCommentRequired(database.Id, "ViewPassword"));
                try
                {
                    client.GetCredentialPassword(database.Id);
                }
                catch (WebException ex)
                {
                    Console.WriteLine("Without a comment: " + ex.Message);
                }
                Console.WriteLine("With a comment: " + client.GetCredentialPassword(database.Id, "nightly maintenance"));

                Console.WriteLine("May add to Servers: " + client.GetCanUserAddEntry(servers.Id) + ", to Shared: " + client.GetCanUserAddGroup(shared.Id));
                var folderId = client.AddCredentialGroup(new SCredentialGroup { Name = "Printers", ParentId = rootId });
                var folder = client.GetCredentialGroup(folderId);
                folder.Notes = "second floor";
                client.UpdateCredentialGroup(folder);

                var entryId = client.AddCredential(new SCredential { Name = "Printer", Username = "lp", Password = "lp-pass", GroupId = folderId });
                var entry = client.GetCredential(entryId);
                entry.Url = "ipp://printer01.example.lan";
                client.UpdateCredential(entry);
                var copyId = client.AddSerializedCredential(client.SerializeCredential(new SCredential { Name = "Printer (spare)", Username = "lp", GroupId = folderId }));
                client.UpdateSerializedCredential(copyId, JsonConvert.SerializeObject(new SCredential { Name = "Printer spare", Username = "lp2", GroupId = folderId }));
                Print(client.GetCredentialGroup(folderId), "");

                var found = client.Search(new SearchArguments { Search = "printer" });
                Console.WriteLine("Search 'printer': " + string.Join(", ", found.Credentials.Select(c => c.Path + "/" + c.Name)) + "; folders: " + string.Join(", ", found.Groups.Select(g => g.FullPath)));

                client.DeleteCredential(copyId, "spare retired");
                client.DeleteCredential(entryId);
                client.DeleteCredentialGroup(folderId, "printers moved");
                Console.WriteLine("After deleting, search 'printer' finds " + client.Search(new SearchArguments { Search = "printer" }).Credentials.Count() + " entries");

                Console.WriteLine("Offline: " + client.IsOfflineAvailable() + ", days till expiry " + client.GetDaysTillOfflineExpiry());
                Console.WriteLine("Offline passwords: " + string.Join(", ", client.OfflineSync("offline copy").Values));
                Console.WriteLine("Offline tree holds " + client.GetDatabaseHierarchyOffline().Children.Sum(g => g.Credentials.Count(c => c.Password != null)) + " passwords");
                Console.WriteLine("Favourites: " + string.Join(", ", client.GetUserFavourites().Select(c => c.Name)));

                try
                {
                    client.ChangeUserPassword(new ChangePasswordArguments { OldPassword = "not mine", NewPassword = "alice-secret-2" });
                }
                catch (PassManAuthException ex)
                {
                    Console.WriteLine("Change password with a wrong old one: PassManAuthException: " + ex.Message);
                }
                client.ChangeUserPassword(new ChangePasswordArguments { OldPassword = settings["Password"], NewPassword = "alice-secret-2" });
                PassManClient.ClearToken();
                using (var changed = Client(settings["UserName"], "alice-secret-2"))
                {
                    Console.WriteLine("Signed in with the new password: " + (changed.GetRootCredentialGroupId() == rootId));
                    changed.ChangeUserPassword(new ChangePasswordArguments { OldPassword = "alice-secret-2", NewPassword = settings["Password"] });
                }
            }

            PassManClient.ClearToken();
            using (var client = Client(settings["TwoFactorUserName"], settings["TwoFactorPassword"]))
            {
                try
                {
                    client.GetServerInfo();
                }
                catch (PassManTwoFactorException ex)
                {
                    Console.WriteLine("PassManTwoFactorException: " + ex.Message + " (provider " + client.TwoFactorProvider + ")");
                }

                client.TwoFactorToken = PassManServer.PassManServer.OneTimeCode(settings["TwoFactorSecret"], DateTime.UtcNow);
                Console.WriteLine("Signed in with the one-time code: server " + client.GetServerInfo().ServerVersion);
            }

            return 0;
        }

        private static PassManClient Client(string user, string password)
        {
            var secure = new SecureString();
            foreach (var c in password)
            {
                secure.AppendChar(c);
            }

            var settings = ConfigurationManager.AppSettings;
            return new PassManClient(settings["TokenEndpoint"], settings["ServiceEndpoint"], user, secure, () => false);
        }

        private static void Print(SCredentialGroup group, string indent)
        {
            Console.WriteLine(indent + "[" + group.Name + "]" + (string.IsNullOrEmpty(group.Notes) ? "" : " " + group.Notes));
            foreach (var credential in group.Credentials ?? new System.Collections.Generic.List<SCredential>())
            {
                Console.WriteLine(indent + "  " + credential.Name + " (" + credential.Username + (credential.Url == null ? "" : ", " + credential.Url) + ")");
            }

            foreach (var child in group.Children ?? new System.Collections.Generic.List<SCredentialGroup>())
            {
                Print(child, indent + "  ");
            }
        }
    }
}
