using System;

namespace CloudStorage2
{
  internal partial class DriveClient3 : XmlQueryRunner, ICloudStorage, IProgressEvents, ISslEvents
  {

    #region Upload

    private int CheckUploadRange()
    {
      TextBuilder3 range = new TextBuilder3();
      TextBuilder3 status = new TextBuilder3();
      status.y(GetStatusLine());
      if (status.VV("308") > 0)
      {
        range.y(FindHeaderValue("Range"));
        if (range.W() > 0)
        {
          int dash = range.VV("-");
          if (dash > 0)
          {
            range.G(dash + 1);
            StartByte = range.C() + 1L;
            return 0;
          }
        }
      }
      return 600;
    }

    private void WriteContentRangeHeader(long contentLength, long rangeStart, long rangeEnd, long totalLength)
    {
      TextBuilder3 headers = new TextBuilder3();
      headers.y("Content-Length: ");
      headers.D(contentLength);
      headers.W("\r\nContent-Range: bytes ");
      headers.D(rangeStart);
      headers.o('-');
      headers.D(rangeEnd);
      headers.o('/');
      headers.D(totalLength);
      headers.W("\r\n");
      SetReferrer(headers.t());
    }

    #endregion //Upload

    #region Export

    private void ResolveExportMimeType(TextBuilder3 mimeType, TextBuilder3 extension)
    {
      TextBuilder3 format = new TextBuilder3();
      if (mimeType.u("application/vnd.google-apps.document"))
      {
        format.y(docsExportFormat.t());
        if (format.Vi('.') == 0)
          format.G(1);
        int comma = format.Vi(',');
        if (comma != -1)
        {
          mimeType.y(format.Va(comma + 1));
          format.M(0, comma);
        }
        else if (CompareIgnoreCase(format.t(), "docx") == 0)
          mimeType.y("application/vnd.openxmlformats-officedocument.wordprocessingml.document");
        else if (CompareIgnoreCase(format.t(), "epub") == 0)
          mimeType.y("application/epub+zip");
        else if (CompareIgnoreCase(format.t(), "htm") == 0 || CompareIgnoreCase(format.t(), "html") == 0)
          mimeType.y("text/html");
        else if (CompareIgnoreCase(format.t(), "odt") == 0)
          mimeType.y("application/vnd.oasis.opendocument.text");
        else if (CompareIgnoreCase(format.t(), "pdf") == 0)
          mimeType.y("application/pdf");
        else if (CompareIgnoreCase(format.t(), "rtf") == 0)
          mimeType.y("application/rtf");
        else if (CompareIgnoreCase(format.t(), "txt") == 0)
          mimeType.y("text/plain");
        else if (CompareIgnoreCase(format.t(), "zip") == 0)
          mimeType.y("application/zip");
        else
          throw new CodecException(202, "Invalid value set for DocsExportFormat setting.");
      }
      else if (mimeType.u("application/vnd.google-apps.drawing"))
      {
        format.y(drawingsExportFormat.t());
        if (format.Vi('.') == 0)
          format.G(1);
        int comma = format.Vi(',');
        if (comma != -1)
        {
          mimeType.y(format.Va(comma + 1));
          format.M(0, comma);
        }
        else if (CompareIgnoreCase(format.t(), "jpg") == 0 || CompareIgnoreCase(format.t(), "jpeg") == 0)
          mimeType.y("image/jpeg");
        else if (CompareIgnoreCase(format.t(), "pdf") == 0)
          mimeType.y("application/pdf");
        else if (CompareIgnoreCase(format.t(), "png") == 0)
          mimeType.y("image/png");
        else if (CompareIgnoreCase(format.t(), "svg") == 0)
          mimeType.y("");
        else
          throw new CodecException(202, "Invalid value set for DrawingsExportFormat setting.");
      }
      else if (mimeType.u("application/vnd.google-apps.form"))
      {
        mimeType.y("application/zip");
        format.y("zip");
      }
      else if (mimeType.u("application/vnd.google-apps.script"))
      {
        mimeType.y("application/vnd.google-apps.script+json");
        format.y("json");
      }
      else if (mimeType.u("application/vnd.google-apps.spreadsheet"))
      {
        format.y(sheetsExportFormat.t());
        if (format.Vi('.') == 0)
          format.G(1);
        int comma = format.Vi(',');
        if (comma != -1)
        {
          mimeType.y(format.Va(comma + 1));
          format.M(0, comma);
        }
        else if (CompareIgnoreCase(format.t(), "csv") == 0)
          mimeType.y("text/csv");
        else if (CompareIgnoreCase(format.t(), "ods") == 0)
          mimeType.y("application/vnd.oasis.opendocument.spreadsheet");
        else if (CompareIgnoreCase(format.t(), "pdf") == 0)
          mimeType.y("application/pdf");
        else if (CompareIgnoreCase(format.t(), "tsv") == 0)
          mimeType.y("text/tab-separated-values");
        else if (CompareIgnoreCase(format.t(), "xlsx") == 0)
          mimeType.y("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet");
        else if (CompareIgnoreCase(format.t(), "zip") == 0)
          mimeType.y("application/zip");
        else
          throw new CodecException(202, "Invalid value set for SheetsExportFormat setting.");
      }
      else if (mimeType.u("application/vnd.google-apps.presentation"))
      {
        format.y(slidesExportFormat.t());
        if (format.Vi('.') == 0)
          format.G(1);
        int comma = format.Vi(',');
        if (comma != -1)
        {
          mimeType.y(format.Va(comma + 1));
          format.M(0, comma);
        }
        else if (CompareIgnoreCase(format.t(), "odp") == 0)
          mimeType.y("application/vnd.oasis.opendocument.presentation");
        else if (CompareIgnoreCase(format.t(), "pdf") == 0)
          mimeType.y("application/pdf");
        else if (CompareIgnoreCase(format.t(), "pptx") == 0)
          mimeType.y("application/vnd.openxmlformats-officedocument.presentationml.presentation");
        else if (CompareIgnoreCase(format.t(), "txt") == 0)
          mimeType.y("text/plain");
        else
          throw new CodecException(202, "Invalid value set for SlidesExportFormat setting.");
      }
      else
      {
        mimeType.K();
        extension.K();
      }

      if (format.W() > 0)
      {
        extension.y(".");
        extension.W(format.t());
      }
    }

    #endregion //Export

    #region Request URL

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
        if (query.W() > 0)
          query.W(" and ");
        query.o('(');
        query.W(header.GetSecond());
        query.o(')');
        CustomHeaders.RemoveAt(i);
      }

      queryIndex = -1;
      if (query.W() > 0)
      {
        queryIndex = CustomHeaders.Count;
        base.AddCustomHeader("q", query.t());
      }

      for (int k = 0; k < queryFilters.Count; k++)
      {
        StringPair2 filter = (StringPair2)queryFilters[k];
        if (CompareOrdinal(filter.GetFirst(), "q") == 0)
        {
          if (queryIndex >= 0)
          {
            if (GetCharCount(filter.GetSecond()) > 0)
            {
              StringPair2 existing = (StringPair2)CustomHeaders[queryIndex];
              TextBuilder3 combined = new TextBuilder3();
              combined.o('(');
              combined.W(existing.GetSecond());
              combined.W(") and (");
              combined.W(filter.GetSecond());
              combined.o(')');
              existing.SetSecond(combined.t());
            }
            continue;
          }
          queryIndex = CustomHeaders.Count;
        }
        base.AddCustomHeader(filter.GetFirst(), filter.GetSecond());
      }
    }

    private void BuildRequestUrl(string path, TextBuilder3 url)
    {
      if (!useBaseUrl)
      {
        url.y(baseUrl.t());
        if (url.P("/"))
          url.M(0, url.W() - 1);
      }
      else
      {
        url.K();
      }
      url.W(path);
      url.o();
      ApplyQueryFilters();

      int queryStart = url.Vi('?');
      if (queryStart > -1)
      {
        StringList parts = new StringList();
        ReadHeaderValues(url.Va(queryStart + 1), "&", parts);
        url.M(0, queryStart);
        TextBuilder3 name = new TextBuilder3();
        TextBuilder3 value = new TextBuilder3();
        for (int n = 0; n < parts.o(); n++)
        {
          name.y(parts.o(n));
          int equals = name.Vi('=');
          if (equals < 0 || equals >= name.W() - 1)
          {
            value.K();
            if (equals > 0) name.M(0, equals);
          }
          else if (equals > 0)
          {
            value.y(name.Va(equals + 1));
            name.M(0, equals);
          }
          else
          {
            continue;
          }
          base.AddCustomHeader(name.t(), value.t());
        }
      }

      for (int i = 0; i < CustomHeaders.Count; i++)
      {
        StringPair2 header = (StringPair2)CustomHeaders[i];
        url.o(i > 0 ? '&' : '?');
        url.Vc(header.GetFirst());
        url.o('=');
        url.Vc(header.GetSecond());
      }
    }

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

    public void FireChangeList(string changeType, string fileId, bool removed, string time, int index)
    {
      if (changeListener != null)
        changeListener.FireChangeList(changeType, fileId, removed, time, index);
    }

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
