using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace FenteVio.IniFiles
{
    /// <summary>
    /// An INI file held in memory: ini[section][key] reads ("" when missing) and writes, Save
    /// writes it out as UTF-16 with its byte-order mark, the form the status files use.
    /// </summary>
    public class IniFileX
    {
        private readonly Dictionary<string, Section> sections = new Dictionary<string, Section>(StringComparer.OrdinalIgnoreCase);
        private readonly List<string> order = new List<string>();

        public class Section
        {
            internal readonly Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            internal readonly List<string> keys = new List<string>();

            public string this[string key]
            {
                get { string v; return values.TryGetValue(key, out v) ? v : ""; }
                set
                {
                    if (!values.ContainsKey(key))
                        keys.Add(key);
                    values[key] = value;
                }
            }
        }

        public Section this[string section]
        {
            get
            {
                Section s;
                if (!sections.TryGetValue(section, out s))
                {
                    sections[section] = s = new Section();
                    order.Add(section);
                }
                return s;
            }
        }

        public static IniFileX FromFile(string path)
        {
            var ini = new IniFileX();
            if (!File.Exists(path))
                return ini;
            Section current = null;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                    current = ini[line.Substring(1, line.Length - 2)];
                else if (current != null && line.IndexOf('=') > 0)
                    current[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
            }
            return ini;
        }

        public void Save(string path)
        {
            var sb = new StringBuilder();
            foreach (string name in order)
            {
                sb.Append("[").Append(name).Append("]\r\n");
                foreach (string key in sections[name].keys)
                    sb.Append(key).Append("=").Append(sections[name].values[key]).Append("\r\n");
            }
            File.WriteAllText(path, sb.ToString(), Encoding.Unicode);
        }
    }
}
