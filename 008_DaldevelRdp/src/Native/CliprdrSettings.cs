/*
 * Clipboard redirection options with defaults. Seven of the eight flags start true, and
 * SupportHtml is false. Plain text and HTML are get-only, so they keep their defaults.
 * RenderTimeout defaults to 30 seconds.
 */
using AppKit;
using Foundation;
using System;

namespace Daldevel.Rdp.Native
{
    public class CliprdrSettings
    {
        public bool EnableManagedClipboard { get; set; } = true;

        public bool SupportPlainText { get; } = true;

        public bool SupportHtml { get; }

        public bool SupportUnicodeText { get; set; } = true;
        public bool SupportRichText { get; set; } = true;
        public bool SupportBitmap { get; set; } = true;

        public bool SupportFileTransfer { get; set; } = true;
        public bool SupportLargeFiles { get; set; } = true;

        public TimeSpan RenderTimeout { get; set; } = TimeSpan.FromSeconds(30.0);
    }
}
