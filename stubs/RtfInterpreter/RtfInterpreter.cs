// Stand-in for the RTF parser and interpreter library that the client's RtfHelper uses (not
// served by NuGet): the parser checks the document's group structure and keeps the document as
// its root group; the text converter hands the document on to RtfPipe (which interprets it into
// HTML) and keeps the text of that HTML, a line per paragraph or line break.
using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Itenso.Rtf.Converter.Text;

namespace Itenso.Rtf
{
    public interface IRtfGroup
    {
        string Text { get; }
    }

    public interface IRtfParserListener
    {
        void GroupParsed(IRtfGroup group);
    }

    public interface IRtfInterpreterListener
    {
        void Interpret(IRtfGroup group);
    }

    public class RtfStructureException : Exception
    {
        public RtfStructureException(string message)
            : base(message)
        {
        }
    }
}

namespace Itenso.Rtf.Support
{
    public class RtfSource
    {
        public RtfSource(string text)
        {
            Text = text ?? string.Empty;
        }

        public string Text { get; }
    }
}

namespace Itenso.Rtf.Parser
{
    using Itenso.Rtf.Support;

    /// <summary>
    /// Reads a document's groups: it must start with a group and close each group it opens.
    /// </summary>
    public class RtfParser
    {
        private readonly IRtfParserListener[] listeners;

        public RtfParser(params IRtfParserListener[] listeners)
        {
            this.listeners = listeners ?? new IRtfParserListener[0];
        }

        public bool IgnoreContentAfterRootGroup { get; set; }

        public void Parse(RtfSource source)
        {
            var text = source.Text;
            var start = text.IndexOf('{');
            if (start < 0 || text.Substring(0, start).Trim().Length > 0)
            {
                throw new RtfStructureException("The document does not start with a group.");
            }

            var depth = 0;
            var end = -1;
            for (var i = start; i < text.Length && end < 0; i++)
            {
                switch (text[i])
                {
                    case '\\':
                        i++;
                        break;
                    case '{':
                        depth++;
                        break;
                    case '}':
                        depth--;
                        end = depth == 0 ? i : -1;
                        break;
                }
            }

            if (end < 0)
            {
                throw new RtfStructureException("A group of the document is not closed.");
            }

            if (!IgnoreContentAfterRootGroup && text.Substring(end + 1).Trim().Length > 0)
            {
                throw new RtfStructureException("The document goes on after its root group.");
            }

            var group = new RtfGroup(text.Substring(start, end - start + 1));
            foreach (var listener in listeners.Where(l => l != null))
            {
                listener.GroupParsed(group);
            }
        }

        private class RtfGroup : IRtfGroup
        {
            public RtfGroup(string text)
            {
                Text = text;
            }

            public string Text { get; }
        }
    }

    public class RtfParserListenerStructureBuilder : IRtfParserListener
    {
        public IRtfGroup StructureRoot { get; private set; }

        public void GroupParsed(IRtfGroup group)
        {
            StructureRoot = group;
        }
    }
}

namespace Itenso.Rtf.Interpreter
{
    public static class RtfInterpreterTool
    {
        public static void Interpret(IRtfGroup rtfGroup, params IRtfInterpreterListener[] listeners)
        {
            foreach (var listener in listeners.Where(l => l != null))
            {
                listener.Interpret(rtfGroup);
            }
        }
    }
}

namespace Itenso.Rtf.Converter.Text
{
    public class RtfTextConvertSettings
    {
        public bool IsShowHiddenText { get; set; }
    }

    public class RtfTextConverter : IRtfInterpreterListener
    {
        public RtfTextConverter(RtfTextConvertSettings settings)
        {
            Settings = settings;
        }

        public RtfTextConvertSettings Settings { get; }

        public string PlainText { get; private set; } = string.Empty;

        public void Interpret(IRtfGroup group)
        {
            var html = RtfPipe.Rtf.ToHtml(group.Text);
            if (!Settings.IsShowHiddenText)
            {
                html = Regex.Replace(html, "<(\\w+)[^>]*display:\\s*none[^>]*>.*?</\\1>", string.Empty, RegexOptions.Singleline | RegexOptions.IgnoreCase);
            }

            var text = Regex.Replace(html, "<br[^>]*>|</p>|</div>|</li>", "\n", RegexOptions.IgnoreCase);
            text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]+>", string.Empty));
            PlainText = text.Replace("\u00a0", " ").TrimEnd('\n');
        }
    }
}
