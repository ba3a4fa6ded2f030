using System.IO;
using System.Xml;

namespace dradaria.agent.cfg
{
    /// <summary>
    /// Reads the settings of an installed agent or probe from its Config/ApplianceConfig.xml:
    /// each setting is the text of the first element of that name.
    /// </summary>
    public class ConfigFile
    {
        private readonly XmlDocument _doc = new XmlDocument();

        public ConfigFile(string path)
        {
            _doc.XmlResolver = null;
            if (File.Exists(path))
            {
                _doc.Load(path);
            }
        }

        public string Get(string name)
        {
            XmlNode node = _doc.DocumentElement == null ? null : _doc.DocumentElement.SelectSingleNode("descendant-or-self::" + name);
            return node == null ? null : node.InnerText;
        }

        public XmlNodeList GetAll(string name)
        {
            return _doc.DocumentElement == null ? null : _doc.DocumentElement.SelectNodes("descendant::" + name);
        }
    }
}
