using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using VimApi;

namespace EvteTo
{
    /// <summary>
    /// A managed object of the server (datacenter, folder, host, VM ...) wrapped with its
    /// ServiceInstance. Its fields marked with an EsxProperty attribute are read in one call the
    /// first time one of them is asked for, and kept for the life of the session.
    /// </summary>
    internal abstract class BaseManagedObject : IVMwareNode
    {
        internal class NodeData : IVMwareNodeData
        {
            public NodeData(string name, string type, string uuid, string parentName, string parentUuid)
            {
                Name = name;
                Type = type;
                UUID = uuid;
                ParentName = parentName;
                ParentUUID = parentUuid;
            }

            public string Name { get; private set; }
            public string Type { get; private set; }
            public string UUID { get; private set; }
            public string ParentName { get; private set; }
            public string ParentUUID { get; private set; }
        }

        protected readonly ServiceInstance _server;
        protected readonly ManagedObjectReference _mor;
        private readonly object _lockObject = new object();
        private bool _loaded;

        [EsxProperty("name")]
        private string _name;

        protected BaseManagedObject(ServiceInstance server, ManagedObjectReference mor)
        {
            _server = server;
            _mor = mor;
        }

        internal ManagedObjectReference MOR
        {
            get { return _mor; }
        }

        public virtual string Name
        {
            get { Load(); return _name; }
        }

        public virtual string UUID
        {
            get { return _mor.Value; }
        }

        public virtual IVMwareNode[] GetSuccessors(EvteToTreeView treeView)
        {
            return new IVMwareNode[0];
        }

        public IVMwareNodeData CloneToNodeData(IVMwareNode parent)
        {
            return new NodeData(Name, _mor.type, UUID, parent.Name, parent.UUID);
        }

        /// <summary>
        /// Reads the marked fields of this object and of its base classes.
        /// </summary>
        protected void Load()
        {
            lock (_lockObject)
            {
                if (_loaded)
                {
                    return;
                }
                List<EsxPropertyAttribute> attributes = new List<EsxPropertyAttribute>();
                for (Type type = GetType(); type != typeof(object); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        foreach (EsxPropertyAttribute attribute in field.GetCustomAttributes(typeof(EsxPropertyAttribute), false))
                        {
                            attribute.FieldInfo = field;
                            attribute.Server = _server;
                            attributes.Add(attribute);
                        }
                    }
                }
                Dictionary<string, object> values = _server.GetProperties(_mor, attributes.Select(a => a.Path).Distinct().ToArray());
                foreach (EsxPropertyAttribute attribute in attributes)
                {
                    object value;
                    if (values.TryGetValue(attribute.Path, out value) && value != null)
                    {
                        object cooked = attribute.CookData(value);
                        Type fieldType = attribute.FieldInfo.FieldType;
                        if (cooked != null && !fieldType.IsInstanceOfType(cooked))
                        {
                            cooked = fieldType == typeof(string) ? Convert.ToString(cooked, CultureInfo.InvariantCulture) : Convert.ChangeType(cooked, fieldType, CultureInfo.InvariantCulture);
                        }
                        attribute.FieldInfo.SetValue(this, cooked);
                    }
                }
                _loaded = true;
            }
        }

        /// <summary>
        /// The wrapper of a child entity: folders through MakeFolder, the rest through MakeObject.
        /// </summary>
        protected IVMwareNode MakeChild(ManagedObjectReference mor, string folderType)
        {
            if (mor.type.Contains("Folder"))
            {
                return _server.MakeFolder(mor, folderType);
            }
            return _server.MakeObject(mor);
        }

        protected static T[] Items<T>(T[] items)
        {
            return items ?? new T[0];
        }
    }
}
