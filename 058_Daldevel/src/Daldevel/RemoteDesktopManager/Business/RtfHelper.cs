/*
 * Converts RTF markup to plain text in two stages: ParseRtf builds a group tree from the string,
 * then InterpretRtf runs a text converter over it. ToText picks the fallback: input with rejected
 * RTF structure comes back unchanged, while other failures are logged at debug level and give an
 * empty string or null.
 */
using Daldevel.RemoteDesktopManager.Managers;
using Itenso.Rtf;
using Itenso.Rtf.Converter.Text;
using Itenso.Rtf.Interpreter;
using Itenso.Rtf.Parser;
using Itenso.Rtf.Support;
using System;

namespace Daldevel.RemoteDesktopManager.Business
{
    public static class RtfHelper
    {
        public static string ToText(string rtf)
        {
            if (string.IsNullOrEmpty(rtf)) return string.Empty;

            var rtfGroup = ParseRtf(rtf, out bool isInvalidRtfStructure);
            if (isInvalidRtfStructure)
            {
                // Text failing structural parsing is echoed as is rather than emptied.
                return rtf;
            }

            // A null group from a non-structural parse failure gives an empty string here.
            return InterpretRtf(rtfGroup);
        }

        private static string InterpretRtf(IRtfGroup rtfGroup)
        {
            if (rtfGroup == null) return string.Empty;

            try
            {
                // Hidden text is left out of the result.
                var target = new RtfTextConverter(
                    new RtfTextConvertSettings
                    {
                        IsShowHiddenText = false
                    }
                );

                // perform conversion
                RtfInterpreterTool.Interpret(rtfGroup, new IRtfInterpreterListener[]{
                    null,
                    target,
                    null
                });

                return target.PlainText;
            }
            catch (Exception ex)
            {
                LogManager.LogDebug(ex);
                // ToText can therefore return null, unlike its other failure paths.
                return null;
            }
        }

        private static IRtfGroup ParseRtf(string rtfText, out bool isInvalidRtfStructure)
        {
            try
            {
                var structure = new RtfParserListenerStructureBuilder();
                var parser = new RtfParser(new IRtfParserListener[] { structure });
                // Content after the root group's closing brace is skipped, not parsed.
                parser.IgnoreContentAfterRootGroup = true;

                if (!string.IsNullOrEmpty(rtfText))
                {
                    var source = new RtfSource(rtfText);
                    parser.Parse(source);
                }

                var rtfGroup = structure.StructureRoot;

                isInvalidRtfStructure = false;

                return rtfGroup;
            }
            catch(RtfStructureException)
            {
                isInvalidRtfStructure = true;
                return null;
            }
            catch (Exception ex)
            {
                LogManager.LogDebug(ex);
                // Not flagged as structural, so ToText interprets the null group instead of
                // echoing the input.
                isInvalidRtfStructure = false;
                return null;
            }
        }
    }
}
