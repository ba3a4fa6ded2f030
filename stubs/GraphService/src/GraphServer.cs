// Stand-in for the directory's Graph REST service (v1.0): service principals, app role
// assignments and delegated permission grants, kept in memory on 127.0.0.1. The applications
// and the resource service principals (with their app roles and delegated scopes) come from a
// JSON data file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace GraphService
{
    public class GraphServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly object sync = new object();
        private readonly JArray applications;
        private readonly List<JObject> servicePrincipals = new List<JObject>();
        private readonly List<JObject> roleAssignments = new List<JObject>();
        private readonly List<JObject> grants = new List<JObject>();
        private Thread thread;

        public string BaseUrl { get; private set; }

        public GraphServer(int port, string dataFile)
        {
            JObject data = JObject.Parse(File.ReadAllText(dataFile));
            applications = (JArray)data["applications"];
            foreach (JObject sp in data["servicePrincipals"])
                servicePrincipals.Add(sp);
            BaseUrl = string.Format("http://127.0.0.1:{0}/v1.0", port);
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
        }

        public void Start()
        {
            listener.Start();
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                try { Handle(context); }
                catch (Exception e) { Reply(context, 500, Error("InternalServerError", e.Message)); }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            string method = context.Request.HttpMethod;
            string[] path = context.Request.Url.AbsolutePath.Trim('/').Split('/');
            if (path.Length < 2 || path[0] != "v1.0")
            {
                Reply(context, 404, Error("Request_ResourceNotFound", "Unknown path."));
                return;
            }
            JObject body = null;
            if (context.Request.HasEntityBody)
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = JObject.Parse(reader.ReadToEnd());

            lock (sync)
            {
                if (path[1] == "servicePrincipals")
                    ServicePrincipals(context, method, path, body);
                else if (path[1] == "oauth2PermissionGrants")
                    PermissionGrants(context, method, path, body);
                else
                    Reply(context, 404, Error("Request_ResourceNotFound", "Unknown resource " + path[1] + "."));
            }
        }

        private void ServicePrincipals(HttpListenerContext context, string method, string[] path, JObject body)
        {
            if (path.Length == 2 && method == "GET")
            {
                IEnumerable<JObject> found = servicePrincipals;
                string search = context.Request.QueryString["$search"];
                if (!string.IsNullOrEmpty(search))
                {
                    if (context.Request.Headers["ConsistencyLevel"] != "eventual")
                    {
                        Reply(context, 400, Error("Request_UnsupportedQuery", "Request with $search query parameter only works with the request header 'ConsistencyLevel: eventual'."));
                        return;
                    }
                    string[] clause = search.Trim('"').Split(new[] { ':' }, 2);
                    found = found.Where(sp => clause.Length == 2 && (string)sp[clause[0]] == clause[1]);
                }
                Reply(context, 200, List(found));
                return;
            }
            if (path.Length == 2 && method == "POST")
            {
                string appId = (string)body["appId"];
                JToken app = applications.FirstOrDefault(a => (string)a["appId"] == appId);
                if (app == null)
                {
                    Reply(context, 400, Error("Request_BadRequest", "The appId '" + appId + "' of the service principal does not reference a valid application object."));
                    return;
                }
                if (servicePrincipals.Any(sp => (string)sp["appId"] == appId))
                {
                    Reply(context, 409, Error("Request_MultipleObjectsWithSameKeyValue", "Another object with the same value for property appId already exists."));
                    return;
                }
                var created = new JObject
                {
                    ["id"] = Guid.NewGuid().ToString(),
                    ["appId"] = appId,
                    ["displayName"] = app["displayName"],
                    ["appRoles"] = new JArray(),
                    ["oauth2PermissionScopes"] = new JArray()
                };
                servicePrincipals.Add(created);
                Reply(context, 201, created);
                return;
            }
            JObject principal = servicePrincipals.FirstOrDefault(sp => (string)sp["id"] == path[2]);
            if (principal == null)
            {
                Reply(context, 404, Error("Request_ResourceNotFound", "Resource '" + path[2] + "' does not exist or one of its queried reference-property objects are not present."));
                return;
            }
            string id = (string)principal["id"];
            if (path.Length == 3 && method == "GET")
            {
                Reply(context, 200, principal);
            }
            else if (path.Length == 3 && method == "DELETE")
            {
                servicePrincipals.Remove(principal);
                roleAssignments.RemoveAll(a => (string)a["principalId"] == id || (string)a["resourceId"] == id);
                grants.RemoveAll(g => (string)g["clientId"] == id || (string)g["resourceId"] == id);
                Reply(context, 204, null);
            }
            else if (path.Length == 4 && path[3] == "appRoleAssignedTo" && method == "GET")
            {
                Reply(context, 200, List(roleAssignments.Where(a => (string)a["resourceId"] == id)));
            }
            else if (path.Length == 4 && path[3] == "appRoleAssignments" && method == "GET")
            {
                Reply(context, 200, List(roleAssignments.Where(a => (string)a["principalId"] == id)));
            }
            else if (path.Length == 4 && path[3] == "appRoleAssignedTo" && method == "POST")
            {
                AssignRole(context, body);
            }
            else
            {
                Reply(context, 405, Error("Request_BadRequest", "Unsupported request."));
            }
        }

        private void AssignRole(HttpListenerContext context, JObject body)
        {
            string principalId = (string)body["principalId"];
            string resourceId = (string)body["resourceId"];
            string appRoleId = (string)body["appRoleId"];
            JObject client = servicePrincipals.FirstOrDefault(sp => (string)sp["id"] == principalId);
            JObject resource = servicePrincipals.FirstOrDefault(sp => (string)sp["id"] == resourceId);
            if (client == null || resource == null)
            {
                Reply(context, 404, Error("Request_ResourceNotFound", "The service principal does not exist."));
                return;
            }
            if (!resource["appRoles"].Any(r => (string)r["id"] == appRoleId))
            {
                Reply(context, 400, Error("Request_BadRequest", "Permission being assigned does not exist on the resource service principal."));
                return;
            }
            if (roleAssignments.Any(a => (string)a["principalId"] == principalId && (string)a["resourceId"] == resourceId && (string)a["appRoleId"] == appRoleId))
            {
                Reply(context, 400, Error("Request_BadRequest", "Permission being assigned already exists on the object."));
                return;
            }
            var assignment = new JObject
            {
                ["id"] = Guid.NewGuid().ToString(),
                ["principalId"] = principalId,
                ["principalDisplayName"] = client["displayName"],
                ["resourceId"] = resourceId,
                ["resourceDisplayName"] = resource["displayName"],
                ["appRoleId"] = appRoleId
            };
            roleAssignments.Add(assignment);
            Reply(context, 201, assignment);
        }

        private void PermissionGrants(HttpListenerContext context, string method, string[] path, JObject body)
        {
            if (path.Length == 2 && method == "GET")
            {
                Reply(context, 200, List(grants));
                return;
            }
            JObject grant = path.Length == 3 ? grants.FirstOrDefault(g => (string)g["id"] == path[2]) : null;
            if (path.Length == 3 && grant == null)
            {
                Reply(context, 404, Error("Request_ResourceNotFound", "Resource '" + path[2] + "' does not exist."));
                return;
            }
            if (method == "DELETE" && grant != null)
            {
                grants.Remove(grant);
                Reply(context, 204, null);
                return;
            }
            if (!(method == "POST" && grant == null) && !(method == "PATCH" && grant != null))
            {
                Reply(context, 405, Error("Request_BadRequest", "Unsupported request."));
                return;
            }
            string clientId = (string)body["clientId"] ?? (string)grant["clientId"];
            string resourceId = (string)body["resourceId"] ?? (string)grant["resourceId"];
            JObject resource = servicePrincipals.FirstOrDefault(sp => (string)sp["id"] == resourceId);
            if (resource == null || !servicePrincipals.Any(sp => (string)sp["id"] == clientId))
            {
                Reply(context, 404, Error("Request_ResourceNotFound", "The service principal does not exist."));
                return;
            }
            string scope = (string)body["scope"] ?? "";
            string unknown = scope.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .FirstOrDefault(s => !resource["oauth2PermissionScopes"].Any(p => (string)p["value"] == s));
            if (unknown != null)
            {
                Reply(context, 400, Error("Request_BadRequest", "Scope '" + unknown + "' does not exist on the resource."));
                return;
            }
            if (grant == null)
            {
                if (grants.Any(g => (string)g["clientId"] == clientId && (string)g["resourceId"] == resourceId))
                {
                    Reply(context, 409, Error("Request_MultipleObjectsWithSameKeyValue", "Permission entry already exists."));
                    return;
                }
                grant = new JObject
                {
                    ["id"] = Guid.NewGuid().ToString(),
                    ["clientId"] = clientId,
                    ["consentType"] = body["consentType"],
                    ["principalId"] = body["principalId"],
                    ["resourceId"] = resourceId,
                    ["scope"] = scope
                };
                grants.Add(grant);
                Reply(context, 201, grant);
            }
            else
            {
                grant["scope"] = scope;
                Reply(context, 204, null);
            }
        }

        private static JObject List(IEnumerable<JObject> items)
        {
            return new JObject { ["value"] = new JArray(items) };
        }

        private static JObject Error(string code, string message)
        {
            return new JObject { ["error"] = new JObject { ["code"] = code, ["message"] = message } };
        }

        private static void Reply(HttpListenerContext context, int status, JObject body)
        {
            context.Response.StatusCode = status;
            if (body != null)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(body.ToString());
                context.Response.ContentType = "application/json";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            context.Response.Close();
        }
    }
}
