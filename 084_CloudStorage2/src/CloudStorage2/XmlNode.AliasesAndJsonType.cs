namespace CloudStorage2 {

    // The names under which the JSON clients (BoxApiClient, XmlNodeProvider) walk a parsed tree:
    // first child, next sibling, name, text and JSON type of a node.
    internal sealed partial class XmlNode {
        public XmlNode FirstChildNode() { return GetFirstChild(); }
        public XmlNode NextSiblingNode() { return GetNextSibling(); }
        public string NodeName() { return GetName(); }
        public string NodeText() { return GetText(); }
        public XmlNode FirstChild() { return GetFirstChild(); }
        public XmlNode NextSibling() { return GetNextSibling(); }

        // The JSON value type JsonResponseReader gives the node: 0 object, 1 array, 2 string,
        // 3 number, 4 boolean, 5 null.
        internal int JsonType;
        public int GetJsonType() { return JsonType; }
    }
}
