using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;

namespace Cyleno.HotFix.Dialogs.Serialization
{
    /// <summary>
    /// Hands the properties that the wizard's dialog pages collected to the operations that run
    /// after them: Write stores them for the current user, protected, in the temp folder; Read
    /// gives them back; Clear removes them once the install is over.
    /// </summary>
    public class SerializationManager
    {
        private static readonly string s_strFile = Path.Combine(Path.GetTempPath(), "Cyleno.HotFix.Dialogs.dat");

        public void Write(Dictionary<string, string> properties)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    writer.Write(properties.Count);
                    foreach (KeyValuePair<string, string> property in properties)
                    {
                        writer.Write(property.Key);
                        writer.Write(property.Value ?? string.Empty);
                    }
                }
                File.WriteAllBytes(s_strFile, ProtectedData.Protect(stream.ToArray(), null, DataProtectionScope.CurrentUser));
            }
        }

        public Dictionary<string, string> Read()
        {
            Dictionary<string, string> properties = new Dictionary<string, string>();
            byte[] data = ProtectedData.Unprotect(File.ReadAllBytes(s_strFile), null, DataProtectionScope.CurrentUser);
            using (BinaryReader reader = new BinaryReader(new MemoryStream(data)))
            {
                for (int count = reader.ReadInt32(); count > 0; count--)
                {
                    string name = reader.ReadString();
                    properties[name] = reader.ReadString();
                }
            }
            return properties;
        }

        public void Clear()
        {
            File.Delete(s_strFile);
        }
    }
}
