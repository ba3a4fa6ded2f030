// Stand-in for Microsoft.Web.Administration: ServerManager, Site and ObjectState, only the members
// the hotfix operations call. Sites come from applicationHost.config (see ApplicationHostConfig);
// Start and Stop write the site's state back to that file.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Web.Administration
{
    public enum ObjectState
    {
        Starting = 0,
        Started = 1,
        Stopping = 2,
        Stopped = 3,
        Unknown = 4
    }

    public sealed class ServerManager : IDisposable
    {
        private readonly List<Site> m_sites = new List<Site>();

        private ServerManager()
        {
            string path;
            XDocument doc = ApplicationHostConfig.Load(out path);
            foreach (XElement site in ApplicationHostConfig.Sites(doc).Elements("site"))
            {
                m_sites.Add(new Site((string)site.Attribute("name")));
            }
        }

        public static ServerManager OpenRemote(string serverName)
        {
            if (string.Compare(serverName, Environment.MachineName, true) != 0 && string.Compare(serverName, "localhost", true) != 0)
            {
                throw new UnauthorizedAccessException(string.Format("Server '{0}' cannot be reached.", serverName));
            }
            return new ServerManager();
        }

        public IEnumerable<Site> Sites
        {
            get { return m_sites; }
        }

        public void Dispose()
        {
        }
    }

    public sealed class Site
    {
        internal Site(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public ObjectState State
        {
            get
            {
                string path;
                XElement site = Find(ApplicationHostConfig.Load(out path));
                if (site == null)
                {
                    return ObjectState.Unknown;
                }
                string state = (string)site.Attribute("state");
                ObjectState result;
                return state == null ? ObjectState.Started : (Enum.TryParse(state, out result) ? result : ObjectState.Unknown);
            }
        }

        public ObjectState Start()
        {
            return SetState(ObjectState.Started);
        }

        public ObjectState Stop()
        {
            return SetState(ObjectState.Stopped);
        }

        private ObjectState SetState(ObjectState state)
        {
            string path;
            XDocument doc = ApplicationHostConfig.Load(out path);
            XElement site = Find(doc);
            if (site == null)
            {
                throw new InvalidOperationException(string.Format("Site '{0}' does not exist.", Name));
            }
            site.SetAttributeValue("state", state.ToString());
            doc.Save(path);
            return state;
        }

        private XElement Find(XDocument doc)
        {
            return ApplicationHostConfig.Sites(doc).Elements("site").FirstOrDefault(s => (string)s.Attribute("name") == Name);
        }
    }
}
