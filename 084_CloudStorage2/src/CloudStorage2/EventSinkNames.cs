namespace CloudStorage2.ShortNames
{
	/// <summary>
	/// The short names under which the JSON reader and writer call their event sinks; each is the
	/// sink member in the same place of the interface (error, five texts, begin, end).
	/// </summary>
	internal static class EventSinkNames
	{
		public static void N(this IBucketEvents e, int code, string description) { e.ReportError(code, description); }
		public static void K(this IBucketEvents e, string text) { e.WriteHeader(text); }
		public static void V(this IBucketEvents e, string text) { e.WriteStem(text); }
		public static void U(this IBucketEvents e, string text) { e.WritePart(text); }
		public static void l(this IBucketEvents e, string text) { e.WriteComplete(text); }
		public static void X(this IBucketEvents e, string text) { e.WriteExtra(text); }
		public static void K(this IBucketEvents e) { e.Begin(); }
		public static void w(this IBucketEvents e) { e.End(); }

		public static void B(this IHeaderWriter e, int code, string description) { e.ReportError(code, description); }
		public static void D(this IHeaderWriter e, string text) { e.WriteHeader(text); }
		public static void W(this IHeaderWriter e, string text) { e.WriteStem(text); }
		public static void p(this IHeaderWriter e, string text) { e.WritePart(text); }
		public static void M(this IHeaderWriter e, string text) { e.WriteComplete(text); }
		public static void G(this IHeaderWriter e, string text) { e.WriteExtra(text); }
		public static void B(this IHeaderWriter e) { e.Begin(); }
		public static void H(this IHeaderWriter e) { e.End(); }

		// XmlProcessor's names for its parse events, matched by kind and place.
		public static void o(this IPathEvents e, string text) { e.NotifyCharacters(text); }
		public static void d(this IPathEvents e, string text) { e.NotifyComment(text); }
		public static void d(this IPathEvents e, string namespaceUri, string element, string qualifiedName, bool isEmpty) { e.NotifyStartElement(namespaceUri, element, qualifiedName, isEmpty); }
		public static void o(this IPathEvents e, string namespaceUri, string element, string qualifiedName, bool isEmpty) { e.NotifyEndElement(namespaceUri, element, qualifiedName, isEmpty); }
		public static void b(this IPathEvents e, string text) { e.NotifyEntityReference(text); }
		public static void o(this IPathEvents e, int code, string description) { e.NotifyError(code, description); }
		public static void d(this IPathEvents e, string name, string[] values) { e.NotifyPrefixMappings(name, values); }
		public static void R(this IPathEvents e, string text) { e.NotifyWhitespace(text); }
		public static void k(this IPathEvents e, string text) { e.NotifyResource(text); }
		public static void U(this IPathEvents e, string text) { e.NotifyDocumentType(text); }
		public static void b(this IPathEvents e, string name, string text) { e.NotifyProcessingInstruction(name, text); }
		public static void R(this IPathEvents e, string name, string value) { e.NotifyMetaTag(name, value); }
		public static void x(this IPathEvents e, string text) { e.NotifyCData(text); }

		// DocumentWriter's names for the same kind of events.
		public static void FireText(this IFileOpEvents e, string text) { e.NotifyCharacters(text); }
		public static void FireComment(this IFileOpEvents e, string text) { e.NotifyComment(text); }
		public static void FireElement(this IFileOpEvents e, string name, string prefix, string namespaces, bool valid) { e.NotifyStartElement(name, prefix, namespaces, valid); }
		public static void FireEntity(this IFileOpEvents e, string text) { e.NotifyEntityReference(text); }
		public static void FireError(this IFileOpEvents e, int code, string description) { e.NotifyError(code, description); }
		public static void FireNamespaces(this IFileOpEvents e, string name, string[] values) { e.NotifyPrefixMappings(name, values); }
		public static void FireName(this IFileOpEvents e, string text) { e.NotifyWhitespace(text); }
		public static void FireMessage(this IFileOpEvents e, string text) { e.NotifyResource(text); }
		public static void FireDocumentType(this IFileOpEvents e, string text) { e.NotifyDocumentType(text); }
		public static void FireProcessingInstruction(this IFileOpEvents e, string name, string text) { e.NotifyProcessingInstruction(name, text); }
		public static void FireAttribute(this IFileOpEvents e, string name, string prefix, string namespaces, bool valid) { e.NotifyEndElement(name, prefix, namespaces, valid); }
		public static void FireAttributeAdded(this IFileOpEvents e, string name, string extra) { e.NotifyMetaTag(name, extra); }
		public static void FireCData(this IFileOpEvents e, string text) { e.NotifyCData(text); }

		// The MIME parts' names: a part's data and its progress or status.
		public static void i(this IPartEvents e, int index, string name, byte[] value) { e.OnPartData(index, name, value); }
		public static void A(this IPartEvents e, int value) { e.OnPartStarted(value); }
		public static void e(this IPartSink s, int index, string name, byte[] value) { s.OnPartData(index, name, value); }
		public static void i(this IPartSink s, int value) { s.OnPartStarted(value); }

		public static System.Threading.Tasks.Task n(this IAsyncWriter w, byte[] data, int offset, int count) { return w.WriteAsync(data, offset, count); }
		public static void o(this IBlockWriterSink s, byte[] data, int offset, int count) { s.Write(data, offset, count); }
	}
}
