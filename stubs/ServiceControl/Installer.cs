// Stand-in for System.Configuration.Install (Mono's Installer and AssemblyInstaller do nothing):
// an installer runs its child installers; AssemblyInstaller runs the [RunInstaller(true)]
// installers of an assembly.
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Reflection;

namespace System.Configuration.Install
{
    public class Installer : Component
    {
        private readonly InstallerCollection installers;

        public Installer()
        {
            installers = new InstallerCollection(this);
        }

        public InstallerCollection Installers
        {
            get { return installers; }
        }

        public Installer Parent { get; internal set; }

        public InstallContext Context { get; set; }

        public event InstallEventHandler AfterInstall;

        public virtual void Install(IDictionary stateSaver)
        {
            if (stateSaver == null)
                throw new ArgumentException("The saved state dictionary is null.", "stateSaver");
            foreach (Installer installer in installers)
            {
                installer.Context = Context;
                installer.Install(stateSaver);
            }
            if (AfterInstall != null)
                AfterInstall(this, new InstallEventArgs(stateSaver));
        }

        public virtual void Uninstall(IDictionary savedState)
        {
            for (int i = installers.Count - 1; i >= 0; i--)
            {
                installers[i].Context = Context;
                installers[i].Uninstall(savedState);
            }
        }
    }

    public class InstallerCollection : Collection<Installer>
    {
        private readonly Installer owner;

        internal InstallerCollection(Installer owner)
        {
            this.owner = owner;
        }

        public void AddRange(Installer[] value)
        {
            foreach (Installer installer in value)
                Add(installer);
        }

        protected override void InsertItem(int index, Installer item)
        {
            item.Parent = owner;
            base.InsertItem(index, item);
        }
    }

    public class InstallContext
    {
        private readonly StringDictionary parameters = new StringDictionary();

        /// <summary>
        /// Takes "/name=value" or "-name=value" options; a bare "/name" counts as "true".
        /// </summary>
        public InstallContext(string logFilePath, string[] commandLine)
        {
            foreach (string option in commandLine ?? new string[0])
            {
                string text = option.TrimStart('/', '-');
                int equals = text.IndexOf('=');
                if (equals < 0)
                    parameters[text] = "true";
                else
                    parameters[text.Substring(0, equals)] = text.Substring(equals + 1);
            }
            if (logFilePath != null)
                parameters["logfile"] = logFilePath;
        }

        public StringDictionary Parameters
        {
            get { return parameters; }
        }
    }

    public class AssemblyInstaller : Installer
    {
        private readonly string path;
        private bool loaded;

        public AssemblyInstaller(string fileName, string[] commandLine)
        {
            path = IO.Path.GetFullPath(fileName);
            Context = new InstallContext(null, commandLine);
            Context.Parameters["assemblypath"] = path;
        }

        public override void Install(IDictionary savedState)
        {
            LoadInstallers();
            base.Install(savedState);
        }

        public override void Uninstall(IDictionary savedState)
        {
            LoadInstallers();
            base.Uninstall(savedState);
        }

        private void LoadInstallers()
        {
            if (loaded)
                return;
            foreach (Type type in Assembly.LoadFrom(path).GetTypes())
            {
                var run = (RunInstallerAttribute)Attribute.GetCustomAttribute(type, typeof(RunInstallerAttribute));
                if (typeof(Installer).IsAssignableFrom(type) && !type.IsAbstract && run != null && run.RunInstaller)
                    Installers.Add((Installer)Activator.CreateInstance(type));
            }
            loaded = true;
        }
    }
}
