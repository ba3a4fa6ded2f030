namespace CloudStorage2.ShortNames
{
	/// <summary>
	/// The short names under which the JSON reader and writer call their event sinks; each is the
	/// sink member in the same place of the interface (error, five texts, begin, end).
	/// </summary>
	internal static class EventSinkNames
	{
		public static void RaiseError(this IBucketEvents e, int code, string description) { e.ReportError(code, description); }
		public static void FireHeader(this IBucketEvents e, string text) { e.WriteHeader(text); }
		public static void FireStem(this IBucketEvents e, string text) { e.WriteStem(text); }
		public static void FirePart(this IBucketEvents e, string text) { e.WritePart(text); }
		public static void FireComplete(this IBucketEvents e, string text) { e.WriteComplete(text); }
		public static void FireExtra(this IBucketEvents e, string text) { e.WriteExtra(text); }
		public static void FireBegin(this IBucketEvents e) { e.Begin(); }
		public static void FireEnd(this IBucketEvents e) { e.End(); }

		public static void RaiseError(this IHeaderWriter e, int code, string description) { e.ReportError(code, description); }
		public static void FireHeader(this IHeaderWriter e, string text) { e.WriteHeader(text); }
		public static void FireStem(this IHeaderWriter e, string text) { e.WriteStem(text); }
		public static void FirePart(this IHeaderWriter e, string text) { e.WritePart(text); }
		public static void FireComplete(this IHeaderWriter e, string text) { e.WriteComplete(text); }
		public static void FireExtra(this IHeaderWriter e, string text) { e.WriteExtra(text); }
		public static void FireBegin(this IHeaderWriter e) { e.Begin(); }
		public static void FireEnd(this IHeaderWriter e) { e.End(); }

		// XmlProcessor's names for its parse events, matched by kind and place.
		public static void RaiseText(this IPathEvents e, string text) { e.NotifyCharacters(text); }
		public static void RaiseComment(this IPathEvents e, string text) { e.NotifyComment(text); }
		public static void RaiseStartElement(this IPathEvents e, string namespaceUri, string element, string qualifiedName, bool isEmpty) { e.NotifyStartElement(namespaceUri, element, qualifiedName, isEmpty); }
		public static void RaiseEndElement(this IPathEvents e, string namespaceUri, string element, string qualifiedName, bool isEmpty) { e.NotifyEndElement(namespaceUri, element, qualifiedName, isEmpty); }
		public static void RaiseEntity(this IPathEvents e, string text) { e.NotifyEntityReference(text); }
		public static void RaiseError(this IPathEvents e, int code, string description) { e.NotifyError(code, description); }
		public static void RaiseNamespaces(this IPathEvents e, string name, string[] values) { e.NotifyPrefixMappings(name, values); }
		public static void RaiseWhitespace(this IPathEvents e, string text) { e.NotifyWhitespace(text); }
		public static void RaiseResource(this IPathEvents e, string text) { e.NotifyResource(text); }
		public static void RaiseDocumentType(this IPathEvents e, string text) { e.NotifyDocumentType(text); }
		public static void RaiseProcessingInstruction(this IPathEvents e, string name, string text) { e.NotifyProcessingInstruction(name, text); }
		public static void RaiseMetaTag(this IPathEvents e, string name, string value) { e.NotifyMetaTag(name, value); }
		public static void RaiseCData(this IPathEvents e, string text) { e.NotifyCData(text); }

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
		public static void FirePartData(this IPartEvents e, int index, string name, byte[] value) { e.OnPartData(index, name, value); }
		public static void FirePartStarted(this IPartEvents e, int value) { e.OnPartStarted(value); }
		public static void FirePartData(this IPartSink s, int index, string name, byte[] value) { s.OnPartData(index, name, value); }
		public static void FirePartStarted(this IPartSink s, int value) { s.OnPartStarted(value); }

		public static System.Threading.Tasks.Task WriteChunkAsync(this IAsyncWriter w, byte[] data, int offset, int count) { return w.WriteAsync(data, offset, count); }
		public static void WriteChunk(this IBlockWriterSink s, byte[] data, int offset, int count) { s.Write(data, offset, count); }
	}
}
