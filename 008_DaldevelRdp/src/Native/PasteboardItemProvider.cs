/*
 * Forwards each AppKit request for promised pasteboard data to OnRenderClipboard subscribers,
 * passing the requested type; FinishedWithDataProvider does nothing.
 */
using AppKit;
using Foundation;

namespace Daldevel.Rdp.Native
{
    internal class PasteboardItemProvider : NSPasteboardItemDataProvider
    {
        internal delegate void OnRenderClipboardEventHandler(string type);
        internal event OnRenderClipboardEventHandler OnRenderClipboard;

        public override void FinishedWithDataProvider(NSPasteboard pasteboard)
        {
        }

        public override void ProvideDataForType(NSPasteboard pasteboard, NSPasteboardItem item, string type)
        {
            OnRenderClipboard?.Invoke(type);
        }
    }
}
