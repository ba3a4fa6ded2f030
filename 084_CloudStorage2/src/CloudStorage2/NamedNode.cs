using System.Collections.Generic;

namespace CloudStorage2
{
	/// <summary>
	/// An element that the XML writer has open: its prefix, local name and namespace, the
	/// namespace declarations it carries (Attribute entries: prefix, URI as local name), and
	/// IsSet once it holds text.
	/// </summary>
	internal sealed class NamedNode
	{
		public string Prefix;
		public string LocalName;
		public string NamespaceUri;
		public bool IsSet;
		public readonly List<Attribute> Children = new List<Attribute>();

		public NamedNode(string prefix, string localName, string namespaceUri)
		{
			Prefix = prefix ?? "";
			LocalName = localName ?? "";
			NamespaceUri = namespaceUri ?? "";
		}

		public string QualifiedName()
		{
			return Prefix.Length > 0 ? Prefix + ":" + LocalName : LocalName;
		}

		/// <summary>Adds a declaration that binds prefix to namespaceUri.</summary>
		public Attribute AddChild(string prefix, string namespaceUri)
		{
			Attribute declaration = new Attribute(namespaceUri ?? "", prefix ?? "");
			Children.Add(declaration);
			return declaration;
		}

		/// <summary>The declaration of this element that binds prefix, or null.</summary>
		public Attribute FindChild(string prefix)
		{
			foreach (Attribute declaration in Children)
				if (declaration.Prefix() == (prefix ?? "")) return declaration;
			return null;
		}
	}

	/// <summary>The XML writer's open elements; level 0 is the innermost.</summary>
	internal sealed class NamespaceStack
	{
		private readonly List<NamedNode> items = new List<NamedNode>();

		public void Clear() { items.Clear(); }
		public int Count() { return items.Count; }
		public bool IsEmpty() { return items.Count == 0; }
		public void Push(NamedNode node) { items.Add(node); }
		public NamedNode Pop()
		{
			if (items.Count == 0) return null;
			NamedNode top = items[items.Count - 1];
			items.RemoveAt(items.Count - 1);
			return top;
		}
		public NamedNode Peek() { return items.Count == 0 ? null : items[items.Count - 1]; }
		public NamedNode PeekAt(int level) { return items[items.Count - 1 - level]; }
	}
}
