// Stand-in for the runtime's COM registration (System.Runtime.InteropServices.RegistrationServices,
// which throws under Mono): writes and removes the class registrations of an assembly's COM-visible
// classes in the registry's classes root (Mono keeps it with HKLM, under /etc/mono/registry when run as root), as
// regasm does.
// Where the runtime has COM registration (not Mono), it hands on to it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

namespace AssemblyRegistration
{
    public class RegistrationServices
    {
        private static bool IsMono
        {
            get { return Type.GetType("Mono.Runtime") != null; }
        }

        public bool RegisterAssembly(Assembly assembly, AssemblyRegistrationFlags flags)
        {
            if (!IsMono)
            {
                return new System.Runtime.InteropServices.RegistrationServices().RegisterAssembly(assembly, flags);
            }
            List<Type> types = GetRegistrableTypes(assembly);
            foreach (Type type in types)
            {
                string clsid = GetClsid(type);
                string progId = GetProgId(type);
                using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(@"CLSID\" + clsid))
                {
                    key.SetValue("", type.FullName);
                    using (RegistryKey server = key.CreateSubKey("InprocServer32"))
                    {
                        server.SetValue("", "mscoree.dll");
                        server.SetValue("ThreadingModel", "Both");
                        server.SetValue("Class", type.FullName);
                        server.SetValue("Assembly", assembly.FullName);
                        server.SetValue("RuntimeVersion", assembly.ImageRuntimeVersion);
                        if ((flags & AssemblyRegistrationFlags.SetCodeBase) != 0)
                        {
                            server.SetValue("CodeBase", assembly.CodeBase);
                        }
                    }
                    using (RegistryKey prog = key.CreateSubKey("ProgId"))
                    {
                        prog.SetValue("", progId);
                    }
                }
                using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(progId))
                {
                    key.SetValue("", type.FullName);
                    using (RegistryKey clsidKey = key.CreateSubKey("CLSID"))
                    {
                        clsidKey.SetValue("", clsid);
                    }
                }
            }
            return types.Count > 0;
        }

        public bool UnregisterAssembly(Assembly assembly)
        {
            if (!IsMono)
            {
                return new System.Runtime.InteropServices.RegistrationServices().UnregisterAssembly(assembly);
            }
            bool removed = false;
            foreach (Type type in GetRegistrableTypes(assembly))
            {
                string clsid = GetClsid(type);
                if (Registry.ClassesRoot.OpenSubKey(@"CLSID\" + clsid) != null)
                {
                    Registry.ClassesRoot.DeleteSubKeyTree(@"CLSID\" + clsid);
                    removed = true;
                }
                if (Registry.ClassesRoot.OpenSubKey(GetProgId(type)) != null)
                {
                    Registry.ClassesRoot.DeleteSubKeyTree(GetProgId(type));
                }
            }
            return removed;
        }

        /// <summary>
        /// Public concrete classes with a public parameterless constructor that are visible to COM
        /// (by their own ComVisible attribute, else the assembly's, else visible).
        /// </summary>
        private static List<Type> GetRegistrableTypes(Assembly assembly)
        {
            ComVisibleAttribute assemblyVisible = (ComVisibleAttribute)Attribute.GetCustomAttribute(assembly, typeof(ComVisibleAttribute));
            return assembly.GetExportedTypes().Where(t => t.IsClass && !t.IsAbstract && !t.IsGenericTypeDefinition
                && t.GetConstructor(Type.EmptyTypes) != null
                && ((ComVisibleAttribute)Attribute.GetCustomAttribute(t, typeof(ComVisibleAttribute)) ?? assemblyVisible ?? new ComVisibleAttribute(true)).Value).ToList();
        }

        /// <summary>
        /// The class's [Guid], else the id that its name determines (Mono gives every class without [Guid] the empty
        /// one): a name-based id of the full class name and the assembly's name.
        /// </summary>
        private static string GetClsid(Type type)
        {
            if (Attribute.IsDefined(type, typeof(GuidAttribute)))
            {
                return type.GUID.ToString("B").ToUpperInvariant();
            }
            byte[] id = new byte[16];
            using (SHA1 sha1 = SHA1.Create())
            {
                Array.Copy(sha1.ComputeHash(Encoding.UTF8.GetBytes(type.FullName + ", " + type.Assembly.GetName().Name)), id, 16);
            }
            id[7] = (byte)((id[7] & 0x0F) | 0x50);
            id[8] = (byte)((id[8] & 0x3F) | 0x80);
            return new Guid(id).ToString("B").ToUpperInvariant();
        }

        private static string GetProgId(Type type)
        {
            ProgIdAttribute progId = (ProgIdAttribute)Attribute.GetCustomAttribute(type, typeof(ProgIdAttribute));
            return progId != null ? progId.Value : type.FullName;
        }
    }
}
