using System;
using System.Collections.Generic;
using System.Net;
using System.Web;

namespace CloudStorage2.Tests
{
    /// <summary>
    /// The drive-service stand-in (stubs/DriveServer) on a free port for one test class, the sign-in of an engine's
    /// OAuth settings against it, and the events of the drive components as their handlers would see them.
    /// </summary>
    public sealed class DriveFixture : IDisposable
    {
        public const string ClientId = "test-client";
        public const string ClientSecret = "test-client-secret";

        public readonly DriveServer.DriveServer Server = new DriveServer.DriveServer(ClientId, ClientSecret);
        public readonly int Port = ServedProcess.FreePort();

        public DriveFixture()
        {
            Server.Start(Port);
        }

        public string Url
        {
            get { return "http://127.0.0.1:" + Port; }
        }

        /// <summary>The stand-in as the engine's proxy, reached in plain HTTP for every URL.</summary>
        internal AuthCredentials Proxy()
        {
            return new AuthCredentials("127.0.0.1", Port, "", "", 2, false);
        }

        /// <summary>
        /// Sets the OAuth settings as the component's OAuth property holds them (AuthorizationRequest keeps client id,
        /// secret, server URLs, return URL and code in the slots named here), builds the authorization URL, visits it as
        /// the user's browser would and keeps the code the sign-in server hands back.
        /// </summary>
        internal void SignIn(AuthorizationRequest oauth, string secret = ClientSecret)
        {
            oauth.SetScope(ClientId);
            oauth.SetRedirectUri(secret);
            oauth.SetResource(Url + "/oauth/authorize");
            oauth.SetCode(Url + "/oauth/token");
            oauth.SetRealm("http://127.0.0.1:1/signed-in");
            oauth.SetClientSecret(Code(oauth.BuildAuthorizationUrl()));
        }

        /// <summary>
        /// The same for the newer generation's OAuth settings (AuthorizationRequest2: client id, client secret in State,
        /// server URLs in Tenant and Realm, return URL in ApiResource, code in Nonce).
        /// </summary>
        internal void SignIn(AuthorizationRequest2 oauth, string secret = ClientSecret)
        {
            oauth.SetClientId(ClientId);
            oauth.SetState(secret);
            oauth.SetTenant(Url + "/oauth/authorize");
            oauth.SetRealm(Url + "/oauth/token");
            oauth.SetApiResource("http://127.0.0.1:1/signed-in");
            oauth.SetNonce(Code(oauth.BuildRequestUrl()));
        }

        /// <summary>The stand-in as the newer generation's proxy, reached in plain HTTP for every URL.</summary>
        internal ProxyAuthenticator NewProxy()
        {
            return new ProxyAuthenticator("127.0.0.1", Port, "", "", 2, false);
        }

        /// <summary>The code in the redirect that the sign-in server answers an authorization URL with.</summary>
        public static string Code(string authorizationUrl)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(authorizationUrl);
            request.AllowAutoRedirect = false;
            using (WebResponse response = request.GetResponse())
            {
                return HttpUtility.ParseQueryString(new Uri(response.Headers["Location"]).Query)["code"];
            }
        }

        public void Dispose()
        {
            Server.Stop();
        }
    }

    /// <summary>The events of the drive components' engines (each engine hands a resource's id first, its name second).</summary>
    internal sealed class DriveEvents : IMetadataListEvents, ISharedLinkListEvents, IDriveListEvents, IItemListEvents, IChangeListEvents, IDocumentLibraryListEvents, ICloudStorage
    {
        public readonly List<string> Names = new List<string>();
        public readonly List<string> Ids = new List<string>();
        public readonly List<string> Versions = new List<string>();
        public readonly List<string> Metadata = new List<string>();
        public readonly List<string> Links = new List<string>();
        public readonly List<string> Sites = new List<string>();
        public readonly List<string> Libraries = new List<string>();
        public readonly List<string> Errors = new List<string>();
        public readonly List<string> ServerCertificates = new List<string>();
        public bool AcceptServerCertificate = true;

        public void Clear()
        {
            Names.Clear();
            Ids.Clear();
            Versions.Clear();
            Metadata.Clear();
            Links.Clear();
        }

        private void Resource(string id, string name)
        {
            Ids.Add(id);
            Names.Add(name);
        }

        public void FireResourceList(string id, string name, string a, int type, string b, string c, long size, string versionId, string e, string f, bool g, string h) { Resource(id, name); Versions.Add(versionId); }
        public void FireResourceList(string id, string name, string a, int type, string b, long size, int c, string revision, string e, bool f) { Resource(id, name); Versions.Add(revision); }
        public void FireResourceList(string id, string name, string a, string b, int type, string c, string d, long size, string e, bool f) { Resource(id, name); }
        public void FireResourceList(string id, string name, string a, string b, int type, string c, string d, string e, long size, bool f) { Resource(id, name); }
        public void FireResourceList(string id, string name, string a, int type, string b, string c, long size, string d, bool e) { Resource(id, name); }
        public void FireItemList(string id, string name, string parentId, string webUrl, string webDavUrl, int rank, string owner, string description, string created, string modified, long fileSize) { Resource(id, name); }
        public void FireMetadataList(string name, string value, int valueType, string scope, string template, string resourceId) { Metadata.Add(name + "=" + value); }
        public void FireSharedLinkList(string url, string name, string id, string path, int type, int visibility, string expires) { Links.Add(url); }
        public void FireLinkList(string id, string title, string url, int linkType, int accessLevel, string expires, string created, bool viewOnly, int maxDownloads, int downloads, bool notify) { Links.Add(url); }
        public void FireDriveList(string name, string type, string id, int size, string description, string path) { }
        public void FireDocumentLibraryList(string id, string name, string owner, string url, string webUrl) { Libraries.Add(id + ":" + name); }
        public void FireSiteList(string id, string name, string webUrl) { Sites.Add(id + ":" + name); }
        public void FireChangeList(string id, string parentId, bool deleted, string time, int index) { }
        public void FirePermissionList(string id, int type, int role, string email, string domain, bool allowDiscovery) { }
        public void FirePermissionList(string userId, string email, bool canRead, bool canWrite, bool canDelete, bool canManagePermissions, bool canProperties, bool canFolder, bool canInvite, bool canDeleteIndefinitely) { }
        public void FireUserList(string id, string name, string email, string obfuscatedEmail, string loginName, string loginEmail) { }
        public void FireSharedDriveList(string id, string name, string created, bool hidden, int index, int count) { }
        public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) { }
        public void FireEndTransfer(int direction) { }
        public void FireError(int errorCode, string description) { Errors.Add(errorCode + ": " + description); }
        public void FireHeader(string field, string value) { }
        public void FireLog(int logLevel, string message, string logType) { }
        public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) { }
        public void FireStartTransfer(int direction) { }
        public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) { }
        public void FireSSLStatus(string message) { }
        public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) { ServerCertificates.Add(certSubject); accept[0] = AcceptServerCertificate; }
    }
}
