/*
 * An abstract transfer engine that keeps two XML processors. Document is reset and buffered so
 * that request values can be written into it as name/value pairs, and Navigator parses a response
 * body and is then moved by path to read names, values, child lists and text. The constructor and
 * StartAsync both call GetContentLength, which resets Document, re-applies Navigator's parser
 * options and clears parseBuffer. SendRequestAsync answers a fixed set of X-named settings from
 * Navigator's current position and passes every other name to the base engine. The Move and Check
 * helpers probe paths, and two of them restore the saved position after a successful read.
 */
using System;

namespace CloudStorage2
{
  internal abstract class XmlNavigatorBase: TransferEngine
  {
    /// <summary>
    /// Receives values through WriteElementAsync, each written as a name and value with an empty
    /// second argument.
    /// </summary>
    protected internal XmlProcessor Document;
    protected internal XmlProcessor Navigator;
    /// <summary>
    /// Read only by ApplyParserSettings, so a change made through the XMLPreserveWhitespace setting
    /// takes effect at the next reset or at FinishRequest.
    /// </summary>
    protected internal bool PreserveWhitespace;
    /// <summary>
    /// Scratch buffer shared by GetEncryptionIV, GetStartByte and GetBodyMode; each call overwrites
    /// it through SetTo, so nothing in it survives between calls.
    /// </summary>
    private TextBuilder3 parseBuffer = new TextBuilder3();
    public XmlNavigatorBase(object owner, object context): base(owner, context)
    {
      Document = new XmlProcessor(owner, context);
      Navigator = new XmlProcessor(owner, context);
      // GetContentLength runs before the flag is assigned, but a bool field already defaults to
      // false, so the options applied here match the assignment that follows.
      GetContentLength();
      PreserveWhitespace = false;
    }

    /// <summary>
    /// Puts both processors and parseBuffer back to their starting state; called at construction
    /// and again after every StartAsync.
    /// </summary>
    protected internal void GetContentLength()
    {
      InitializeDocument();
      this.ApplyParserSettings();
      parseBuffer.Reset();
    }

    /// <summary>
    /// The list of child nodes at Navigator's current position, indexed by the XChildName and
    /// XChildXText settings.
    /// </summary>
    public ObjectList2 GetKdfAlgorithm()
    {
      return Navigator.GetCurrentNode();
    }

    public int GetStatusKind()
    {
      return Navigator.GetCount();
    }

    public string GetElementName()
    {
      return Navigator.GetElementName();
    }

    public string GetEncryptionPassword()
    {
      return Navigator.GetPrefix();
    }

    public string GetEncryptionKey()
    {
      return Navigator.GetNamespace();
    }

    /// <summary>
    /// Moves Navigator by setting its path text; MoveToIndexedPath and the XPath setting both go
    /// through here.
    /// </summary>
    public void GetAsync(string path)
    {
      Navigator.SetText(path);
    }

    public string GetLocalFileStore()
    {
      return Navigator.GetValue();
    }

    public string GetProgressStep()
    {
      return Navigator.GetCharset();
    }

    /// <summary>
    /// The reset follows the base start so that each transfer begins with an empty Document and a
    /// freshly configured Navigator.
    /// </summary>
    public override async System.Threading.Tasks.Task StartAsync()
    {
      await base.StartAsync();
      GetContentLength();
    }

    protected internal override async System.Threading.Tasks.Task<string> SendRequestAsync(ApiRequest request)
    {
      string result;



      // Each setting is read when AsksForValue() is true and written otherwise. Only XPath and
      // XMLPreserveWhitespace act on a write; the other settings return an empty string and change
      // nothing.
      if (request.NameEquals("XChildCount"))
      {
        if (request.AsksForValue() == true)
        {
          result = GetStatusKind() + "";
        }
        else
        {
          result = string.Empty;
        }
      }
      else
      {
        if (request.NameEquals("XChildName"))
        {
          if (request.AsksForValue() == true)
          {
            int index = request.TargetIndex();
            // Out-of-range indexes give an empty string instead of an indexing error: with 3
            // children, index 3 or -1 returns "".
            if (index >= 0 && index < GetStatusKind())
            {
              result = ((JsonNode)GetKdfAlgorithm()[index]).GetName();
            }
            else
            {
              result = string.Empty;
            }
          }
          else
          {
            result = string.Empty;
          }
        }
        else
        {
          if (request.NameEquals("XChildXText"))
          {
            if (request.AsksForValue() == true)
            {
              int index = request.TargetIndex();
              if (index >= 0 && index < GetStatusKind())
              {
                result = ((JsonNode)GetKdfAlgorithm()[index]).GetValue();
              }
              else
              {
                result = string.Empty;
              }
            }
            else
            {
              result = string.Empty;
            }
          }
          else
          {
            if (request.NameEquals("XElement"))
            {
              if (request.AsksForValue() == true)
              {
                result = GetElementName();
              }
              else
              {
                result = string.Empty;
              }
            }
            else
            {
              if (request.NameEquals("XParent"))
              {
                if (request.AsksForValue() == true)
                {
                  result = GetEncryptionPassword();
                }
                else
                {
                  result = string.Empty;
                }
              }
              else
              {
                if (request.NameEquals("XPath"))
                {
                  if (request.AsksForValue() == true)
                  {
                    result = GetEncryptionKey();
                  }
                  else
                  {
                    GetAsync(request.ValueText());
                    result = string.Empty;
                  }
                }
                else
                {
                  if (request.NameEquals("XSubTree"))
                  {
                    if (request.AsksForValue() == true)
                    {
                      result = GetLocalFileStore();
                    }
                    else
                    {
                      result = string.Empty;
                    }
                  }
                  else
                  {
                    if (request.NameEquals("XText"))
                    {
                      if (request.AsksForValue() == true)
                      {
                        result = GetProgressStep();
                      }
                      else
                      {
                        result = string.Empty;
                      }
                    }
                    else
                    {
                      if (request.NameEquals("XMLPreserveWhitespace"))
                      {
                        if (request.AsksForValue() == true)
                        {
                          // The capitalised "True"/"False" differs from the lower-case
                          // "true"/"false" that SetBoolValueAsync writes.
                          result = (PreserveWhitespace == true ? "True" : "False");
                        }
                        else
                        {
                          // Only the field changes here; Navigator keeps its old whitespace option
                          // until ApplyParserSettings runs again.
                          PreserveWhitespace = request.ValueAsBool();
                          result = string.Empty;
                        }
                      }
                      else
                      {
                        string baseResult;
                        // Any name not matched above is left to the base engine, so its result
                        // comes back unchanged.
                        baseResult = await base.SendRequestAsync(request);
                        result = baseResult;
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
      return result;
    }

    protected internal bool GetEncryptionIV()
    {
      // GetContentType is supplied by the base engine, and its text is copied into the shared
      // parseBuffer first.
      parseBuffer.SetTo(GetContentType());
      // The content type is compared with "application/xml" through parseBuffer; the exact rules
      // of the comparison belong to ContainsIgnoreCase.
      return parseBuffer.ContainsIgnoreCase("application/xml");
    }

    protected internal override async System.Threading.Tasks.Task FinishRequest(TextBuilder3 buffer)
    {
      // The options are applied before parsing so that the current PreserveWhitespace value
      // governs this body.
      ApplyParserSettings();
      // An empty body is not parsed, but Navigator has still been reset, so nothing from an
      // earlier response stays in it.
      if (buffer.CharCount() != 0)
      {
        Navigator.SetSource(buffer.AsString());
        await Navigator.GetLastMessage();
      }
    }

    internal void InitializeDocument()
    {
      Document.Reset();
      Document.SetBuffering(true);
    }

    internal async System.Threading.Tasks.Task WriteElementAsync(string name, string value)
    {
      await Document.WriteAttributeAsync(name, "", value);
      return;
    }

    internal async System.Threading.Tasks.Task InsertIfNotEmptyAsync(string name, string value)
    {
      // Name and value must both be non-null and non-empty; ("size", "") writes nothing. The null
      // tests come first, so GetCharCount never receives null.
      if (name != null && GetCharCount(name) > 0 && value != null && GetCharCount(value) > 0)
      {
        await WriteElementAsync(name, value);
      }
      return;
    }

    internal async System.Threading.Tasks.Task SetBoolValueAsync(string name, bool flag)
    {
      await WriteElementAsync(name, flag == true ? "true" : "false");
      return;
    }

    internal async System.Threading.Tasks.Task SetIntValueAsync(string name, int number)
    {
      // The number is turned into text by string concatenation, so 42 is written as "42".
      await WriteElementAsync(name, (number + ""));
      return;
    }

    internal async System.Threading.Tasks.Task SetLongValueAsync(string name, long number)
    {
      await WriteElementAsync(name, (number + ""));
      return;
    }

    internal void ApplyParserSettings()
    {
      Navigator.Reset();
      Navigator.SetBuffering(true);
      // TaskHelper.AwaitResult waits on each configuration call so that every option is in place before the
      // next one or the next parse.
      TaskHelper.AwaitResult<string>(Navigator.GetConfigValueAsync("StringProcessingOptions=1"));
      if (PreserveWhitespace == true)
      {
        TaskHelper.AwaitResult<string>(Navigator.GetConfigValueAsync("PreserveWhitespace=true"));
      }
      else
      {
        TaskHelper.AwaitResult<string>(Navigator.GetConfigValueAsync("PreserveWhitespace=false"));
      }
      TaskHelper.AwaitResult<string>(Navigator.GetConfigValueAsync("ResolveXPathOnSet=False"));
    }

    internal bool ReceiveAsync()
    {
      // Compares the current text with "true", ignoring case: "TRUE" gives true, while "1" or ""
      // gives false.
      return CompareIgnoreCase("true", GetProgressStep()) == 0;
    }

    internal int GetStartByte()
    {
      parseBuffer.SetTo(GetProgressStep());
      // The rules for turning text into a number belong to TextBuilder3.ParseInt; GetBodyMode does
      // the same through ParseLong.
      return parseBuffer.ParseInt();
    }

    internal long GetBodyMode()
    {
      parseBuffer.SetTo(GetProgressStep());
      return parseBuffer.ParseLong();
    }

    internal void MoveToIndex(string path, int index)
    {
      MoveToIndexedPath(path, index, "");
    }

    internal void MoveToIndexedPath(string path, int index, string suffix)
    {
      // Builds an indexed path: ("/a", 2, "/b") becomes "/a/[2]/b", and MoveToIndex passes "" as
      // the suffix, giving "/a/[2]".
      GetAsync(path + "/[" + index + "]" + suffix);
    }

    internal async System.Threading.Tasks.Task<bool> CheckNodeAsync(string name)
    {
      bool valid;
      valid = await Navigator.IsValidAsync(name);
      return valid;
    }

    internal async System.Threading.Tasks.Task<bool> ContainsConcatAsync(string first, string second)
    {
      bool valid;
      // The two parts are joined with no separator, so any "/" must already be in one of them.
      valid = await CheckNodeAsync(first + second);
      return valid;
    }

    internal async System.Threading.Tasks.Task<bool> MoveAndCheckAsync(string path, string value, TextBuilder3 target)
    {
      string savedPath;
      bool found;
      // The current path is saved so that the read does not leave Navigator moved; on a miss the
      // method returns false before the restore.
      savedPath = Navigator.GetNamespace();
      found = await HeadAsync(path);
      if (found == false)
      {
        return false;
      }
      TextBuilder3 output;
      output = target;
      // The value read replaces target's text through SetTo, so text it held before is not counted.
      output.SetTo(await Navigator.ReadValueAsync(value));
      output = null;
      Navigator.SetText(savedPath);
      // True when target holds any characters afterwards, that is when the value read is not
      // empty.
      return (target.CharCount() > 0);
    }

    internal async System.Threading.Tasks.Task<bool> ConditionalMoveAsync(string path, TextBuilder3 target)
    {
      string savedPath;
      bool found;
      savedPath = Navigator.GetNamespace();
      found = await HeadAsync(path);
      if (found == false)
      {
        return false;
      }
      // Unlike MoveAndCheckAsync, this returns true whenever the path exists, even when the text
      // copied into target is empty.
      target.SetTo(Navigator.GetCharset());
      Navigator.SetText(savedPath);
      return true;
    }

    internal async System.Threading.Tasks.Task<bool> HeadAsync(string path)
    {
      bool found;
      // Path existence is decided by Navigator.HasAttributeAsync; the Move helpers all reach it
      // through this method.
      found = await this.Navigator.HasAttributeAsync(path);
      return found;
    }

    internal async System.Threading.Tasks.Task<bool> MoveConcatAsync(string first, string second)
    {
      bool found;
      found = await HeadAsync(first + second);
      return found;
    }

    internal async System.Threading.Tasks.Task<bool> MoveIndexedAsync(string path, int index, string suffix)
    {
      bool found;
      // Builds the same "/path/[index]suffix" form as MoveToIndexedPath but only probes it instead
      // of moving there.
      found = await HeadAsync(path + "/[" + index + "]" + suffix);
      return found;
    }
  }
}
