using Foundation;

namespace Client
{
    /// <summary>
    /// The string values match the values of the AppKit document type constants, so they can be
    /// passed where those keys are expected without loading AppKit symbols.
    /// </summary>
    public static class DocumentTypes
    {
        /// <summary>
        /// Describes the formatting of plain-text documents.
        /// </summary>
        public static NSString NSPlainTextDocumentType = (NSString)"NSPlainText";
        /// <summary>
        /// Describes the formatting of RTF documents.
        /// </summary>
        public static NSString NSRTFTextDocumentType = (NSString)"NSRTF";
        /// <summary>
        /// Describes the formatting of RTFD documents.
        /// </summary>
        public static NSString NSRTFDTextDocumentType = (NSString)"NSRTFD";
        /// <summary>
        /// Describes the formatting of Simple Text documents.
        /// </summary>
        public static NSString NSMacSimpleTextDocumentType = (NSString)"NSMacSimpleText";
        /// <summary>
        /// Describes the formatting of HTML documents.
        /// </summary>
        public static NSString NSHTMLTextDocumentType = (NSString)"NSHTML";
        /// <summary>
        /// Describes the formatting of Word documents.
        /// </summary>
        public static NSString NSDocFormatTextDocumentType = (NSString)"NSDocFormat";
        /// <summary>
        /// Describes the formatting of documents in WordprocessingML format.
        /// </summary>
        public static NSString NSWordMLTextDocumentType = (NSString)"NSWordML";
        /// <summary>
        /// Describes the formatting of Open Office XML documents.
        /// </summary>
        public static NSString NSOfficeOpenXMLTextDocumentType = (NSString)"NSOfficeOpenXML";
        /// <summary>
        /// Describes the formatting of web archives.
        /// </summary>
        public static NSString NSWebArchiveTextDocumentType = (NSString)"NSWebArchive";
        /// <summary>
        /// Describes the formatting of OpenDocument text documents.
        /// </summary>
        public static NSString NSOpenDocumentTextDocumentType = (NSString)"NSOpenDocument";
    }
}
