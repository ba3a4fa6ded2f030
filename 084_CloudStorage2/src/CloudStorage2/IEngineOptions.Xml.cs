using System.Globalization;
using System.IO;
using System.Text;

namespace CloudStorage2 {
	// XML, number and upload helpers shared by the engines written on IEngineOptions (AzureFileCore, BackblazeOptions, GenericProviderBase).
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

		protected internal static System.Collections.Generic.List<System.Xml.XmlNode> Children(System.Xml.XmlNode node, string name) {
			System.Collections.Generic.List<System.Xml.XmlNode> result = new System.Collections.Generic.List<System.Xml.XmlNode>();
			foreach (System.Xml.XmlNode child in Elements(node)) if (child.LocalName == name) result.Add(child);
			return result;
		}

		protected internal static System.Xml.XmlNode First(System.Xml.XmlNode node, string name) {
			System.Collections.Generic.List<System.Xml.XmlNode> found = Children(node, name);
			return found.Count > 0 ? found[0] : null;
		}

		// The text at a path of element names below the node ("" when absent).
		protected internal static string Text(System.Xml.XmlNode node, string path) {
			foreach (string name in path.Split('/')) node = First(node, name);
			return node == null ? "" : node.InnerText;
		}

		protected static long ToLong(string value) {
			long result;
			return long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : 0L;
		}

		// The bytes to send: the upload stream, else the local file, else the engine's own data.
		protected byte[] ReadUploadData(byte[] data) {
			if (uploadStream != null) {
				MemoryStream result = new MemoryStream();
				byte[] buffer = new byte[65536];
				int count;
				while ((count = uploadStream.Read(buffer, 0, buffer.Length)) > 0) result.Write(buffer, 0, count);
				return result.ToArray();
			}
			string file = GetLabel();
			if (file.Length > 0) {
				try {
					return File.ReadAllBytes(file);
				} catch (IOException ex) {
					throw new CryptoException(611, "Cannot open file \"" + file + "\" for reading: " + ex.Message);
				}
			}
			return data;
		}
	}
}
