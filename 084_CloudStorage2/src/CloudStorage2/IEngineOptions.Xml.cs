using System.Globalization;
using System.Text;

namespace CloudStorage2 {
	// XML and number helpers shared by the engines written on IEngineOptions (AzureFileCore, BackblazeOptions, GenericProviderBase).
	internal abstract partial class IEngineOptions {
		protected static System.Xml.XmlDocument ParseXmlDocument(byte[] data) {
			if (data == null || data.Length == 0) return null;
			try {
				System.Xml.XmlDocument document = new System.Xml.XmlDocument();
				document.LoadXml(Encoding.UTF8.GetString(data).TrimStart('\uFEFF'));
				return document;
			} catch (System.Xml.XmlException) {
				return null;
			}
		}

		protected static System.Collections.Generic.IEnumerable<System.Xml.XmlNode> Elements(System.Xml.XmlNode node) {
			if (node == null) yield break;
			foreach (System.Xml.XmlNode child in node.ChildNodes)
				if (child.NodeType == System.Xml.XmlNodeType.Element) yield return child;
		}

		protected static long ToLong(string value) {
			long result;
			return long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : 0L;
		}
	}
}
