/*
 * Handles four jobs for the drive client: reading the resume point of an upload, resolving export
 * MIME types and file extensions, building request URLs, and forwarding list events to a listener.
 * BuildRequestUrl is the main path. It first calls ApplyQueryFilters to merge every "q" entry into
 * one clause, then adds the pairs from the path's own query string, and finally writes all of
 * CustomHeaders into the URL as query parameters. useBaseUrl and CustomHeaders are shared between
 * requests. ResetResponseState clears useBaseUrl so that the next URL is prefixed with baseUrl
 * again.
 */
using System;

namespace CloudStorage2
{
  internal partial class AsyncDriveClient : XmlQueryRunner, ICloudStorage, IProgressEvents, ISslEvents
  {

    #region Upload

    /// <summary>
    /// Returns 0 and moves StartByte past the confirmed bytes only when three things hold: the
    /// status line contains "308" after its first character, a Range header exists, and that header
    /// has a dash after position 0. Any other response returns 600 and leaves StartByte unchanged.
    /// For example, "bytes=0-524287" has its dash at index 7, so "524287" is parsed and StartByte
    /// becomes 524288.
    /// </summary>
    private int CheckUploadRange()
    {
      TextBuilder3 range = new TextBuilder3();
      TextBuilder3 status = new TextBuilder3();
      status.SetTo(GetStatusLine());
      if (status.IndexOfText("308") > 0)
      {
        range.SetTo(FindHeaderValue("Range"));
        if (range.CharCount() > 0)
        {
          int dash = range.IndexOfText("-");
          if (dash > 0)
          {
            range.DropStart(dash + 1);
            StartByte = range.ParseLong() + 1L;
            return 0;
          }
        }
      }
      return 600;
    }

    /// <summary>
    /// Sends both headers through SetExtraHeaders as a single CRLF-terminated block, and does not
    /// check that the values agree. For example, (100, 200, 299, 1000) yields "Content-Length:
    /// 100", then "Content-Range: bytes 200-299/1000".
    /// </summary>
    private void WriteContentRangeHeader(long contentLength, long rangeStart, long rangeEnd, long totalLength)
    {
      TextBuilder3 headers = new TextBuilder3();
      headers.SetTo("Content-Length: ");
      headers.AppendLongValue(contentLength);
      headers.Add("\r\nContent-Range: bytes ");
      headers.AppendLongValue(rangeStart);
      headers.AppendCharacter('-');
      headers.AppendLongValue(rangeEnd);
      headers.AppendCharacter('/');
      headers.AppendLongValue(totalLength);
      headers.Add("\r\n");
      SetExtraHeaders(headers.AsString());
    }

    #endregion //Upload

    #region Export

    /// <summary>
    /// Both arguments are used for input and output: mimeType comes in as the file's type and goes
    /// out as the export type. Documents, drawings, spreadsheets and presentations take their
    /// format from the matching setting, which is either a known extension or an "ext,mime" pair.
    /// Forms and scripts have fixed targets. An unknown extension throws CodecException 202.
    /// </summary>
    private void ResolveExportMimeType(TextBuilder3 mimeType, TextBuilder3 extension)
    {
      TextBuilder3 format = new TextBuilder3();
      if (mimeType.EqualsNoCase("application/vnd.google-apps.document"))
      {
        format.SetTo(docsExportFormat.AsString());
        // Removes a leading dot, so ".pdf" and "pdf" give the same result.
        if (format.IndexOfChar('.') == 0)
          format.DropStart(1);
        // With "ext,mime", everything after the first comma is used as the MIME type unchecked.
        // For example, "docx,application/x-custom" gives mimeType "application/x-custom" and
        // extension ".docx".
        int comma = format.IndexOfChar(',');
        if (comma != -1)
        {
          mimeType.SetTo(format.TextFrom(comma + 1));
          format.KeepRange(0, comma);
        }
        else if (CompareIgnoreCase(format.AsString(), "docx") == 0)
          mimeType.SetTo("application/vnd.openxmlformats-officedocument.wordprocessingml.document");
        else if (CompareIgnoreCase(format.AsString(), "epub") == 0)
          mimeType.SetTo("application/epub+zip");
        else if (CompareIgnoreCase(format.AsString(), "htm") == 0 || CompareIgnoreCase(format.AsString(), "html") == 0)
          mimeType.SetTo("text/html");
        else if (CompareIgnoreCase(format.AsString(), "odt") == 0)
          mimeType.SetTo("application/vnd.oasis.opendocument.text");
        else if (CompareIgnoreCase(format.AsString(), "pdf") == 0)
          mimeType.SetTo("application/pdf");
        else if (CompareIgnoreCase(format.AsString(), "rtf") == 0)
          mimeType.SetTo("application/rtf");
        else if (CompareIgnoreCase(format.AsString(), "txt") == 0)
          mimeType.SetTo("text/plain");
        else if (CompareIgnoreCase(format.AsString(), "zip") == 0)
          mimeType.SetTo("application/zip");
        else
          throw new CodecException(202, "Invalid value set for DocsExportFormat setting.");
      }
      else if (mimeType.EqualsNoCase("application/vnd.google-apps.drawing"))
      {
        format.SetTo(drawingsExportFormat.AsString());
        if (format.IndexOfChar('.') == 0)
          format.DropStart(1);
        int comma = format.IndexOfChar(',');
        if (comma != -1)
        {
          mimeType.SetTo(format.TextFrom(comma + 1));
          format.KeepRange(0, comma);
        }
        else if (CompareIgnoreCase(format.AsString(), "jpg") == 0 || CompareIgnoreCase(format.AsString(), "jpeg") == 0)
          mimeType.SetTo("image/jpeg");
        else if (CompareIgnoreCase(format.AsString(), "pdf") == 0)
          mimeType.SetTo("application/pdf");
        else if (CompareIgnoreCase(format.AsString(), "png") == 0)
          mimeType.SetTo("image/png");
        else if (CompareIgnoreCase(format.AsString(), "svg") == 0)
          mimeType.SetTo("image/svg+xml");
        else
          throw new CodecException(202, "Invalid value set for DrawingsExportFormat setting.");
      }
      else if (mimeType.EqualsNoCase("application/vnd.google-apps.form"))
      {
        mimeType.SetTo("application/zip");
        format.SetTo("zip");
      }
      else if (mimeType.EqualsNoCase("application/vnd.google-apps.script"))
      {
        mimeType.SetTo("application/vnd.google-apps.script+json");
        format.SetTo("json");
      }
      else if (mimeType.EqualsNoCase("application/vnd.google-apps.spreadsheet"))
      {
        format.SetTo(sheetsExportFormat.AsString());
        if (format.IndexOfChar('.') == 0)
          format.DropStart(1);
        int comma = format.IndexOfChar(',');
        if (comma != -1)
        {
          mimeType.SetTo(format.TextFrom(comma + 1));
          format.KeepRange(0, comma);
        }
        else if (CompareIgnoreCase(format.AsString(), "csv") == 0)
          mimeType.SetTo("text/csv");
        else if (CompareIgnoreCase(format.AsString(), "ods") == 0)
          mimeType.SetTo("application/vnd.oasis.opendocument.spreadsheet");
        else if (CompareIgnoreCase(format.AsString(), "pdf") == 0)
          mimeType.SetTo("application/pdf");
        else if (CompareIgnoreCase(format.AsString(), "tsv") == 0)
          mimeType.SetTo("text/tab-separated-values");
        else if (CompareIgnoreCase(format.AsString(), "xlsx") == 0)
          mimeType.SetTo("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet");
        else if (CompareIgnoreCase(format.AsString(), "zip") == 0)
          mimeType.SetTo("application/zip");
        else
          throw new CodecException(202, "Invalid value set for SheetsExportFormat setting.");
      }
      else if (mimeType.EqualsNoCase("application/vnd.google-apps.presentation"))
      {
        format.SetTo(slidesExportFormat.AsString());
        if (format.IndexOfChar('.') == 0)
          format.DropStart(1);
        int comma = format.IndexOfChar(',');
        if (comma != -1)
        {
          mimeType.SetTo(format.TextFrom(comma + 1));
          format.KeepRange(0, comma);
        }
        else if (CompareIgnoreCase(format.AsString(), "odp") == 0)
          mimeType.SetTo("application/vnd.oasis.opendocument.presentation");
        else if (CompareIgnoreCase(format.AsString(), "pdf") == 0)
          mimeType.SetTo("application/pdf");
        else if (CompareIgnoreCase(format.AsString(), "pptx") == 0)
          mimeType.SetTo("application/vnd.openxmlformats-officedocument.presentationml.presentation");
        else if (CompareIgnoreCase(format.AsString(), "txt") == 0)
          mimeType.SetTo("text/plain");
        else
          throw new CodecException(202, "Invalid value set for SlidesExportFormat setting.");
      }
      else
      {
        // A type that is not a Google Apps type gets no export: both outputs are emptied and
        // format stays empty, so no extension is added below.
        mimeType.Reset();
        extension.Reset();
      }

      // If format is empty here, for example a setting of ",text/plain", extension keeps whatever
      // it already held.
      if (format.CharCount() > 0)
      {
        extension.SetTo(".");
        extension.Add(format.AsString());
      }
    }

    #endregion //Export

    #region Request URL

    /// <summary>
    /// The loop walks backwards so that RemoveAt never shifts an entry that has not been visited
    /// yet. Because of this, the joined clause lists the "q" entries in reverse order: "a" then "b"
    /// becomes "(b) and (a)".
    /// </summary>
    private void ApplyQueryFilters()
    {
      TextBuilder3 query = new TextBuilder3();
      int queryIndex;
      StringPair2 header;
      for (int i = CustomHeaders.Count - 1; i >= 0; i--)
      {
        header = (StringPair2)CustomHeaders[i];
        if (CompareOrdinal(header.GetFirst(), "q") != 0)
          continue;
        if (query.CharCount() > 0)
          query.Add(" and ");
        query.AppendCharacter('(');
        query.Add(header.GetSecond());
        query.AppendCharacter(')');
        CustomHeaders.RemoveAt(i);
      }

      queryIndex = -1;
      if (query.CharCount() > 0)
      {
        // queryIndex is taken before the add, which relies on AddCustomHeader appending at the end
        // of CustomHeaders.
        queryIndex = CustomHeaders.Count;
        base.AddCustomHeader("q", query.AsString());
      }

      for (int k = 0; k < queryFilters.Count; k++)
      {
        StringPair2 filter = (StringPair2)queryFilters[k];
        // A "q" filter is merged into the existing clause, giving "((b) and (a)) and (c)", and an
        // empty one is dropped. If no clause exists, the first "q" filter is added as a new entry
        // and its index is recorded, so later "q" filters merge into it.
        if (CompareOrdinal(filter.GetFirst(), "q") == 0)
        {
          if (queryIndex >= 0)
          {
            if (GetCharCount(filter.GetSecond()) > 0)
            {
              StringPair2 existing = (StringPair2)CustomHeaders[queryIndex];
              TextBuilder3 combined = new TextBuilder3();
              combined.AppendCharacter('(');
              combined.Add(existing.GetSecond());
              combined.Add(") and (");
              combined.Add(filter.GetSecond());
              combined.AppendCharacter(')');
              existing.SetSecond(combined.AsString());
            }
            continue;
          }
          queryIndex = CustomHeaders.Count;
        }
        base.AddCustomHeader(filter.GetFirst(), filter.GetSecond());
      }
    }

    /// <summary>
    /// If useBaseUrl is false, the URL starts with baseUrl minus one trailing slash. If it is true,
    /// the path is used alone. The result replaces the contents of url.
    /// </summary>
    private void BuildRequestUrl(string path, TextBuilder3 url)
    {
      if (!useBaseUrl)
      {
        url.SetTo(baseUrl.AsString());
        if (url.HasSuffix("/"))
          url.KeepRange(0, url.CharCount() - 1);
      }
      else
      {
        url.Reset();
      }
      url.Add(path);
      url.TrimText();
      // Runs before the path's own query is parsed, so pairs taken from the path come after the
      // merged "q" entry and are not merged into it.
      ApplyQueryFilters();

      int queryStart = url.IndexOfChar('?');
      if (queryStart > -1)
      {
        StringList parts = new StringList();
        ReadHeaderValues(url.TextFrom(queryStart + 1), "&", parts);
        url.KeepRange(0, queryStart);
        TextBuilder3 name = new TextBuilder3();
        TextBuilder3 value = new TextBuilder3();
        for (int n = 0; n < parts.Size(); n++)
        {
          name.SetTo(parts.ItemAt(n));
          int equals = name.IndexOfChar('=');
          // "name" and "name=" both add name with an empty value. "=x" is skipped because its
          // equals sign is at index 0. A lone "=" is added under the name "=".
          if (equals < 0 || equals >= name.CharCount() - 1)
          {
            value.Reset();
            if (equals > 0) name.KeepRange(0, equals);
          }
          else if (equals > 0)
          {
            value.SetTo(name.TextFrom(equals + 1));
            name.KeepRange(0, equals);
          }
          else
          {
            continue;
          }
          base.AddCustomHeader(name.AsString(), value.AsString());
        }
      }

      // Rebuilds the whole query from CustomHeaders with names and values URL-encoded. For
      // example, pairs (pageSize, 10) and (q, a b) append "?pageSize=10&q=a%20b".
      for (int i = 0; i < CustomHeaders.Count; i++)
      {
        StringPair2 header = (StringPair2)CustomHeaders[i];
        url.AppendCharacter(i > 0 ? '&' : '?');
        url.AddUrlEncoded(header.GetFirst());
        url.AppendCharacter('=');
        url.AddUrlEncoded(header.GetSecond());
      }
    }

    /// <summary>
    /// When the client is closed this does nothing at all, not even the base reset.
    /// </summary>
    protected internal override void ResetResponseState()
    {
      if (!isClosed)
      {
        useBaseUrl = false;
        base.ResetResponseState();
      }
    }

    #endregion //Request URL

    #region Events

    /// <summary>
    /// Each Fire method here simply forwards to changeListener and does nothing when no listener is
    /// set.
    /// </summary>
    public void FireChangeList(string changeType, string fileId, bool removed, string time, int index)
    {
      if (changeListener != null)
        changeListener.FireChangeList(changeType, fileId, removed, time, index);
    }

    /// <summary>
    /// Overrides the base version, so fragment completion goes to changeListener instead of the
    /// base handling.
    /// </summary>
    public override void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt)
    {
      if (changeListener != null)
        changeListener.FireFragmentComplete(fragmentNumber, fragmentCount, interrupt);
    }

    public void FirePermissionList(string permissionId, int permissionType, int role, string email, string domain, bool allowDiscovery)
    {
      if (changeListener != null)
        changeListener.FirePermissionList(permissionId, permissionType, role, email, domain, allowDiscovery);
    }

    public void FireResourceList(string id, string name, string parentIds, string mimeType, int resourceType, string createdTime, string modifiedTime, string checksum, long size, bool trashed)
    {
      if (changeListener != null)
        changeListener.FireResourceList(id, name, parentIds, mimeType, resourceType, createdTime, modifiedTime, checksum, size, trashed);
    }

    public void FireSharedDriveList(string id, string name, string createdTime, bool hidden, int index, int count)
    {
      if (changeListener != null)
        changeListener.FireSharedDriveList(id, name, createdTime, hidden, index, count);
    }

    #endregion //Events

    #region Internal Methods
    //All internal methods are tunnel to base (lower level) class.
    private System.Threading.Tasks.Task FinishPendingAsync() => base.StartAsync();
    private System.Threading.Tasks.Task<string> ReadStringAsync(ApiRequest request) => base.SendRequestAsync(request); 
    private void SetPendingValue(string value) => base.SetAuthorizationHeader(value); 
    private void ClearValue(string value) => base.SetUrl2(value); 
    #endregion Internal Methods
  }
}
