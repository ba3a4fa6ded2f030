using Foundation;

namespace Client
{
    /// <summary>
    /// The string values match the names of the AppKit document type constants, so they can be
    /// passed where those keys are expected without loading AppKit symbols.
    /// </summary>
    public static class DocumentTypes
    {
        /// <summary>
        /// Describes the formatting of plain-text documents.
        /// </summary>
        public static NSString NSPlainTextDocumentType = (NSString)"NSPlainTextDocumentType";
        /// <summary>
        /// Describes the formatting of RTF documents.
        /// </summary>
        public static NSString NSRTFTextDocumentType = (NSString)"NSRTFTextDocumentType";
        /// <summary>
        /// Describes the formatting of RTFD documents.
        /// </summary>
        public static NSString NSRTFDTextDocumentType = (NSString)"NSRTFDTextDocumentType";
        /// <summary>
        /// Describes the formatting of Simple Text documents.
        /// </summary>
        public static NSString NSMacSimpleTextDocumentType = (NSString)"NSMacSimpleTextDocumentType";
        /// <summary>
        /// Describes the formatting of HTML documents.
        /// </summary>
        public static NSString NSHTMLTextDocumentType = (NSString)"NSHTMLTextDocumentType";
        /// <summary>
        /// Describes the formatting of Word documents.
        /// </summary>
        public static NSString NSDocFormatTextDocumentType = (NSString)"NSDocFormatTextDocumentType";
        /// <summary>
        /// Describes the formatting of documents in WordprocessingML format.
        /// </summary>
        public static NSString NSWordMLTextDocumentType = (NSString)"NSWordMLTextDocumentType";
        /// <summary>
        /// Describes the formatting of Open Office XML documents.
        /// </summary>
        public static NSString NSOfficeOpenXMLTextDocumentType = (NSString)"NSOfficeOpenXMLTextDocumentType";
        /// <summary>
        /// Describes the formatting of web archives.
        /// </summary>
        public static NSString NSWebArchiveTextDocumentType = (NSString)"NSWebArchiveTextDocumentType";
        /// <summary>
        /// Describes the formatting of OpenDocument text documents.
        /// </summary>
        public static NSString NSOpenDocumentTextDocumentType = (NSString)"NSOpenDocumentTextDocumentType";
    }
}
