/*
 * Builds the pieces of each numbered REST operation and forwards item, link, permission and user
 * list events to an attached host. BuildUrl starts from a base address or a stored path. It turns
 * configured parameters and any existing query text into one header list, adds a path segment and
 * query values for each operation, fills the bracketed placeholders from the client's id fields,
 * and then writes the list out as a query string. SetHttpMethod picks the verb for the same codes.
 * BuildShareBody and BuildPermissionBody write JSON by hand from client fields and a settings
 * object. SendRequestAsync reads or writes named settings and passes any name it does not handle
 * to the OAuth client or the base class.
 */
using System;
using System.Threading.Tasks;

namespace CloudStorage2 {
  internal sealed partial class ApiClient : XmlQueryRunner, IClientHost, IProgressEvents, ISslEvents
  {
    /// <summary>
    /// Forwards to the host only when one is attached; with no host the event is dropped and the
    /// cancel array is not touched.
    /// </summary>
    public override void FireFragmentComplete(int fragment, int fragmentCount, bool[] cancel) {
      if (clientHost != null) {
        clientHost.FireFragmentComplete(fragment, fragmentCount, cancel);
      }
    }
    /// <summary>
    /// Hands one listed item to the host with the same fields it was given; the list events below
    /// follow the same null-host rule.
    /// </summary>
    public void FireItemList(string id, string name, string parentId, string path, string creationDate, int itemType, string creatorFirstName, string creatorLastName, string description, string hash, long size) {
      if (clientHost != null) {
        clientHost.FireItemList(id, name, parentId, path, creationDate, itemType, creatorFirstName, creatorLastName, description, hash, size);
      }
    }
    public void FireLinkList(string id, string title, string uri, int shareType, int accessLevel, string creationDate, string expirationDate, bool viewOnly, int maxDownloads, int downloadCount, bool notifyOnUse) {
      if (clientHost != null) {
        clientHost.FireLinkList(id, title, uri, shareType, accessLevel, creationDate, expirationDate, viewOnly, maxDownloads, downloadCount, notifyOnUse);
      }
    }
    public void FirePermissionList(string itemId, string userId, bool canUpload, bool canDownload, bool canView, bool canDelete, bool canManagePermissions, bool notifyOnUpload, bool notifyOnDownload, bool isOwner) {
      if (clientHost != null) {
        clientHost.FirePermissionList(itemId, userId, canUpload, canDownload, canView, canDelete, canManagePermissions, notifyOnUpload, notifyOnDownload, isOwner);
      }
    }
    public void FireUserList(string userId, string email, string firstName, string lastName, string company, string department) {
      if (clientHost != null) {
        clientHost.FireUserList(userId, email, firstName, lastName, company, department);
      }
    }

    /// <summary>
    /// Resets only the buffer that the given operation code fills, so a later read does not pick up
    /// data from an earlier run of the same kind. Codes not listed leave every buffer alone. Code 7
    /// clears both the fallback id and the current path, which code 8 later reads to choose its
    /// URL.
    /// </summary>
    private void ClearBuffers(int operation) {
      switch (operation) {
      case 2:
      case 1:
      case 16:
      case 8:
        resultBuffer.Reset();
        break;
      case 10:
      case 29:
      case 30:
      case 31:
        shareBuffer.Reset();
        break;
      case 7:
        fallbackId.Reset();
        currentPath.Reset();
        break;
      case 9:
        fileContent.Empty();
        break;
      case 28:
        // Code 28 counts bytes rather than filling a buffer, so its counter restarts at zero.
        bytesTransferred = 0;
        break;
      }
    }

    /// <summary>
    /// Writes the full request URL into url and rebuilds CustomHeaders as the list of query pairs.
    /// Code 8 starts from the stored current path, or from the fallback id when that path is empty,
    /// and takes no configured parameters. Every other code starts from the base address and copies
    /// each configured parameter into the list.
    /// </summary>
    private void BuildUrl(int operation, TextBuilder3 url) {
      // Cleared first because every later step appends to this list and the final loop turns all
      // of it into the query string.
      CustomHeaders.Clear();
      if (operation == 8) {
        if (GetCharCount(currentPath.AsString()) != 0)
          url.SetTo(currentPath.AsString());
        else
          url.SetTo(fallbackId.AsString());
      } else {
        url.SetTo("https://[SUBDOMAIN].sf-api.com/sf/v3");
        for (int i = 0; i < parameters.Count; ++i) {
          StringPair2 pair = (StringPair2)parameters[i];
          AddCustomHeader(pair.GetFirst(), pair.GetSecond());
        }
      }
      // Query text already in the starting URL is cut off at '?' and turned back into pairs, so
      // the final loop writes it once together with the new pairs. For example, '?a=1&c=' becomes
      // the pairs (a, 1) and (c, empty).
      int queryStart = url.IndexOfChar('?');
      if (queryStart > -1) {
        StringList queryParts = new StringList();
        ReadHeaderValues(url.TextFrom(queryStart + 1), "&", queryParts);
        url.KeepRange(0, queryStart);
        TextBuilder3 part = new TextBuilder3();
        TextBuilder3 partValue = new TextBuilder3();
        for (int i = 0; i < queryParts.Size(); ++i) {
          part.SetTo(queryParts.ItemAt(i));
          int equalsAt = part.IndexOfChar('=');
          // A value is taken only when '=' is neither the first nor the last character. In 'a=1'
          // the '=' is at index 1 of 3 characters, so the value is '1'. In 'c=' it is at index 1
          // of 2, so the value is empty.
          if ((equalsAt > 0) && (equalsAt < part.CharCount() - 1))
            partValue.SetTo(part.TextFrom(equalsAt + 1));
          else
            partValue.Reset();
          part.KeepRange(0, equalsAt);
          AddCustomHeader(part.AsString(), partValue.AsString());
        }
      }
      // Each code appends its own path segment and query values. Code 8 adds no segment, so it
      // stays on the stored path and only gains query values.
      switch (operation) {
      case 1:
        url.Add("/Items([ITEMID])/Copy");
        AddCustomHeader("targetid", targetId.AsString());
        break;
      case 2:
        url.Add("/Items([ITEMID])/Folder");
        break;
      case 3:
      case 4:
        url.Add("/Items([ITEMID])");
        AddCustomHeader("forceSync", forceSync ? "true" : "false");
        break;
      case 5:
        // With no item id set, the lookup switches from the id form to the by-path form, using
        // itemPath.
        if (itemId.CharCount() != 0) {
          url.Add("/Items([ITEMID])");
          AddCustomHeader("includeDeleted", includeDeleted ? "true" : "false");
        } else {
          url.Add("/Items/ByPath");
          AddCustomHeader("path", itemPath.AsString());
        }
        break;
      case 6:
        url.Add("/Items([ITEMID])/Children");
        AddCustomHeader("includeDeleted", includeDeleted ? "true" : "false");
        break;
      case 7:
        url.Add("/Items([ITEMID])/Upload");
        AddCustomHeader("method", GetTransferMode());
        AddCustomHeader("canResume", isTransferring ? "true" : "false");
        AddCustomHeader("fileName", fileName.AsString());
        AddCustomLongHeader("fileSize", fileSize);
        AddCustomHeader("raw", "true");
        AddCustomHeader("overwrite", Overwrite ? "true" : "false");
        break;
      case 8:
        AddCustomHeader("fmt", "json");
        // The chunk index, byte offset and upload hash are added only while a transfer is in
        // progress. Both finish and filehash follow isSorted, and filehash is sent as an empty
        // string unless isSorted is set.
        if (isTransferring) {
          AddCustomIntHeader("index", retryCount);
          AddCustomLongHeader("byteOffset", StartByte);
          AddCustomHeader("hash", uploadHash.AsString());
          AddCustomHeader("finish", isSorted ? "true" : "false");
          AddHeader("filehash", isSorted ? fileHash.AsString() : "");
        }
        break;
      case 9:
        url.Add("/Items([ITEMID])/Download");
        break;
      case 10:
      case 29:
        url.Add("/Shares");
        AddCustomHeader("notify", config.IsPinned() ? "true" : "false");
        break;
      case 13:
        url.Add("/Shares([LINKID])");
        AddCustomHeader("includeExpired", includeExpiredLinks ? "true" : "false");
        AddCustomHeader("$expand", "Settings");
        break;
      case 11:
        url.Add("/Shares([LINKID])");
        break;
      case 14:
        url.Add("/Shares");
        AddCustomHeader("includeExpired", includeExpiredLinks ? "true" : "false");
        AddCustomHeader("$expand", "Settings");
        break;
      case 15:
        url.Add("/Shares([LINKID])/items");
        break;
      case 12:
        url.Add("/Shares([LINKID])");
        break;
      case 16:
        url.Add("/Users");
        break;
      case 17:
        url.Add("/Users([USERID])");
        AddCustomHeader("completely", deleteUserCompletely ? "true" : "false");
        break;
      case 18:
        url.Add("/Users([USERID])");
        break;
      case 19:
        // A non-empty email address switches the lookup to the user collection filtered by that
        // address; otherwise the user id placeholder is used.
        if (GetCharCount(emailAddress.AsString()) == 0)
          url.Add("/Users([USERID])");
        else {
          url.Add("/Users");
          AddCustomHeader("emailaddress", emailAddress.AsString());
        }
        break;
      case 20:
        url.Add("/Accounts/AddressBook");
        AddHeader("type", listUsersType.AsString());
        break;
      case 21:
      case 22:
        url.Add("/Items([ITEMID])/AccessControls");
        AddCustomHeader("recursive", isCompleted ? "true" : "false");
        break;
      case 23:
      case 32:
        url.Add("/AccessControls(principalid=[USERID],itemid=[ITEMID])");
        break;
      case 24:
        url.Add("/Items([ITEMID])/AccessControls");
        break;
      case 25:
        url.Add("/Items/Search");
        AddCustomHeader("query", searchQuery.AsString());
        AddCustomIntHeader("skip", pageIndex);
        // maxResults is left out when the page limit is zero or negative, while skip is sent in
        // every case.
        if (pageLimit > 0) AddCustomIntHeader("maxResults", pageLimit);
        break;
      case 26:
        // Code 26 appends a caller-supplied path, paired in SetHttpMethod with a caller-supplied
        // verb.
        url.Add(endpointPath.AsString());
        break;
      case 27:
        url.Add("/Items([ITEMID])");
        break;
      case 28:
        url.Add("/Items([ITEMID])");
        break;
      case 30:
        url.Add("/Shares/Send");
        AddCustomHeader("notify", config.IsPinned() ? "true" : "false");
        break;
      case 31:
        url.Add("/Shares/Request");
        AddCustomHeader("notify", config.IsPinned() ? "true" : "false");
        break;
      case 33:
        url.Add("/Items([ITEMID])/BulkDelete");
        AddCustomHeader("deletePermanently", deleteChildrenPermanently ? "true" : "false");
        AddCustomHeader("forceSync", forceSync ? "true" : "false");
        break;
      }
      // Substitution runs last over the whole URL, so it also reaches a stored path from code 8
      // and text from code 26. An empty id field leaves an empty segment, for example
      // '/Items()/Copy'.
      url.ReplaceAll("[SUBDOMAIN]", accountSubdomain.AsString());
      url.ReplaceAll("[ITEMID]", itemId.AsString());
      url.ReplaceAll("[LINKID]", linkId.AsString());
      url.ReplaceAll("[USERID]", userId.AsString());
      // The first pair gets '?' and each later pair gets '&'. With no pairs the URL ends without a
      // query string.
      for (int i = 0; i < CustomHeaders.Count; ++i) {
        StringPair2 header = (StringPair2)CustomHeaders[i];
        url.AppendCharacter(i > 0 ? '&' : '?');
        url.AddUrlEncoded(header.GetFirst());
        url.AppendCharacter('=');
        // Operation 8 writes header values through Add, while every other operation uses AddUrlEncoded. Its
        // values are therefore treated differently from the rest.
        if (operation == 8) {
          url.Add(header.GetSecond());
        } else {
          url.AddUrlEncoded(header.GetSecond());
        }
      }
    }

    /// <summary>
    /// Maps each operation code to its HTTP verb, using the same codes as BuildUrl. An unknown code
    /// falls back to GET, and code 26 uses the verb the caller stored.
    /// </summary>
    private void SetHttpMethod(int operation, TextBuilder3 method) {
      switch (operation) {
      case 1:
        method.SetTo("POST");
        break;
      case 2:
        method.SetTo("POST");
        break;
      case 3:
        method.SetTo("DELETE");
        break;
      case 4:
        method.SetTo("PATCH");
        break;
      case 5:
        method.SetTo("GET");
        break;
      case 6:
        method.SetTo("GET");
        break;
      case 7:
        method.SetTo("POST");
        break;
      case 8:
        method.SetTo("POST");
        break;
      case 9:
        method.SetTo("GET");
        break;
      case 10:
        method.SetTo("POST");
        break;
      case 13:
        method.SetTo("GET");
        break;
      case 11:
        method.SetTo("DELETE");
        break;
      case 12:
        method.SetTo("PATCH");
        break;
      case 14:
        method.SetTo("GET");
        break;
      case 15:
        method.SetTo("GET");
        break;
      case 16:
        method.SetTo("POST");
        break;
      case 17:
        method.SetTo("DELETE");
        break;
      case 18:
        method.SetTo("PATCH");
        break;
      case 19:
        method.SetTo("GET");
        break;
      case 20:
        method.SetTo("GET");
        break;
      case 21:
        method.SetTo("POST");
        break;
      case 22:
        method.SetTo("PATCH");
        break;
      case 23:
        method.SetTo("GET");
        break;
      case 32:
        method.SetTo("DELETE");
        break;
      case 24:
        method.SetTo("GET");
        break;
      case 25:
        method.SetTo("GET");
        break;
      case 26:
        method.SetTo(httpMethodOverride.AsString());
        break;
      case 27:
        method.SetTo("PATCH");
        break;
      case 28:
        method.SetTo("GET");
        break;
      case 29:
        method.SetTo("POST");
        break;
      case 30:
        method.SetTo("POST");
        break;
      case 31:
        method.SetTo("POST");
        break;
      case 33:
        method.SetTo("POST");
        break;
      default:
        method.SetTo("GET");
        break;
      }
    }

    /// <summary>
    /// Writes a JSON share request into bodyWriter by joining strings. Share type 0 lists the item
    /// ids and type 1 names a target folder. useSendFormat chooses bare id strings and FolderId
    /// over Id objects and Parent, and also adds the email, subject and body fields.
    /// </summary>
    private void BuildShareBody(int shareType, bool useSendFormat, ProgressState settings) {
      bodyWriter.Empty();
      bodyWriter.AppendText("{\r\n");
      bodyWriter.AppendText("\"ShareType\":\"");
      bodyWriter.AppendText(shareType == 0 ? "Send" : "Request");
      bodyWriter.AppendText("\",\r\n");
      if (shareType == 0) {
        bodyWriter.AppendText("\"Items\":[");
        // Each id except the last is followed by a comma, and the last one closes the array. For
        // ids a and b in send format this writes ["a","b"]; otherwise it writes
        // [{"Id":"a"},{"Id":"b"}] with line breaks.
        for (int i = 0; i < itemIds.Size();++i) {
          bodyWriter.AppendText(useSendFormat ? "\"" : "{\"Id\":\"");
          bodyWriter.AppendText(itemIds.ItemAt(i));
          if (!(i == itemIds.Size() - 1))
            bodyWriter.AppendText(useSendFormat ? "\"," : "\"},\r\n");
          else
            bodyWriter.AppendText(useSendFormat ? "\"],\r\n" : "\"}],\r\n");
        }
      } else if (shareType == 1) {
        if (useSendFormat) {
          bodyWriter.AppendText("\"FolderId\":\"");
          bodyWriter.AppendText(targetId.AsString());
          bodyWriter.AppendText("\",\r\n");
        } else {
          bodyWriter.AppendText("\"Parent\":{\"Id\":\"");
          bodyWriter.AppendText(targetId.AsString());
          bodyWriter.AppendText("\"},\r\n");
        }
      }
      if (useSendFormat) {
        bodyWriter.AppendText("\"Emails\":[");
        // Emails follow the same rule: commas between entries and the closing bracket after the
        // last one.
        for (int i = 0; i < emails.Size(); ++i) {
          bodyWriter.AppendText("\"");
          bodyWriter.AppendText(emails.ItemAt(i));
          bodyWriter.AppendText("\"");
          if (!(i == emails.Size() - 1))
            bodyWriter.AppendText(",");
          else
            bodyWriter.AppendText("],\r\n");
        }
        bodyWriter.AppendText("\"Subject\":\"");
        // Subject and body pass through the JSON escaper, while ids, emails, title and date are
        // written as given.
        bodyWriter.AppendText(JsonResponseReader.EscapeJson(subject.AsString(), false, false));
        bodyWriter.AppendText("\",\r\n\"Body\":\"");
        bodyWriter.AppendText(JsonResponseReader.EscapeJson(body.AsString(), false, false));
        bodyWriter.AppendText("\",\r\n");
      }
      // Title and ExpirationDate are written only when their settings text is non-empty.
      if (GetCharCount(settings.GetSummary()) != 0) {
        bodyWriter.AppendText("\"Title\":\"");
        bodyWriter.AppendText(settings.GetSummary());
        bodyWriter.AppendText("\",\r\n");
      }
      if (GetCharCount(settings.GetAuthor()) != 0) {
        bodyWriter.AppendText("\"ExpirationDate\":\"");
        bodyWriter.AppendText(settings.GetAuthor());
        bodyWriter.AppendText("\",\r\n");
      }
      bodyWriter.AppendText("\"ShareAccessLevel\":\"");
      // Counts 0 to 3 select an access level name; any other value leaves the level as an empty
      // quoted string.
      switch (settings.GetCount()) {
      case 0:
        bodyWriter.AppendText("Anonymous");
        break;
      case 1:
        bodyWriter.AppendText("RequireUserInfo");
        break;
      case 2:
        bodyWriter.AppendText("RequireLoginEmployeesAndClients");
        break;
      case 3:
        bodyWriter.AppendText("RequireLoginEmployeesOnly");
        break;
      }
      bodyWriter.AppendText("\",\r\n");
      if (settings.IsActive())
        bodyWriter.AppendText("\"ShareAccessRight\":{\"ShareAccessRightType\":\"ViewOnline\"},\r\n");
      // MaxDownloads is written as a quoted number and is the last field, so no comma follows it.
      bodyWriter.AppendText("\"MaxDownloads\":\"");
      bodyWriter.AppendNumber(settings.GetIndex());
      bodyWriter.AppendText("\"\r\n}");
    }
    /// <summary>
    /// Writes a permission JSON object into output. With useCurrent, the client's userId and itemId
    /// supply the principal and the item; otherwise the permission's subtitle and title do. The
    /// composite Id reads principalid=&lt;user&gt;,itemid=&lt;item&gt;.
    /// </summary>
    private void BuildPermissionBody(TextBuilder3 output, OptionsState permission, bool useCurrent) {
      output.Reset();
      output.AddFormatted("{\r\n\"Principal\":{\"Id\":\"%s\"},\r\n\"Id\":\"principalid=%s,itemid=%s\",\r\n",  useCurrent ? userId.AsString() : permission.GetSubtitle(), useCurrent ? userId.AsString() : permission.GetSubtitle(), useCurrent ? itemId.AsString() : permission.GetTitle());
      output.AddFormatted("\"CanUpload\":\"%s\",\r\n\"CanDownload\":\"%s\",\r\n\"CanView\":\"%s\",\r\n\"CanDelete\":\"%s\",\r\n\"CanManagePermissions\":\"%s\"",  permission.IsSelected() ? "true" : "false", permission.IsVisible() ? "true" : "false", permission.IsEditable() ? "true" : "false", permission.IsEnabled() ? "true" : "false", permission.IsLocked() ? "true" : "false");
      output.AddFormatted(",\r\n\"NotifyOnUpload\":\"%s\",\r\n\"NotifyOnDownload\":\"%s\"",  permission.IsPinned() ? "true" : "false", permission.IsDeleted() ? "true" : "false");
      // The message field is added only when isBusy is set, which SendRequestAsync stores under
      // the name CreatePermissionNotify.
      if (isBusy) {
        output.Add(",\r\n\"Message\":\"");
        output.Add(permissionMessage.AsString());
        output.Add("\"");
      }
      output.Add("}");
    }

    private Task FlushAsync4() => base.StartAsync();

    /// <summary>
    /// These wrappers call the base class directly, so ResolveValueAsync reaches the base handler
    /// and not the override below.
    /// </summary>
    private Task<string> ResolveValueAsync(ApiRequest request) => base.SendRequestAsync(request);

    private void SetStatus(string value) => base.SetAuthorizationHeader(value);

    /// <summary>
    /// Handles the configuration settings. AsksForValue() picks a read, which returns the current value with
    /// booleans as "True"/"False". Otherwise the value is stored and an empty string is returned.
    /// Local settings are checked first, then the OAuth client, then the base class.
    /// </summary>
    protected internal override async Task<string> SendRequestAsync(ApiRequest request) {
      if (request.NameEquals("IncludeDeletedItems")) {
        if (request.AsksForValue())
          return includeDeleted ? "True" : "False";
        includeDeleted = request.ValueAsBool();
        return "";
      }
      if (request.NameEquals("IncludeExpiredLinks")) {
        if (request.AsksForValue())
          return includeExpiredLinks ? "True" : "False";
        includeExpiredLinks = request.ValueAsBool();
        return "";
      }
      if (request.NameEquals("DeleteUserCompletely")) {
        if (request.AsksForValue())
          return deleteUserCompletely ? "True" : "False";
        deleteUserCompletely = request.ValueAsBool();
        return "";
      }

      if (request.NameEquals("ListUsersType")) {
        if (request.AsksForValue())
          return listUsersType.AsString();
        listUsersType.SetTo(request.ValueText());
        return "";
      }
      if (request.NameEquals("CreatePermissionNotify")) {
        if (request.AsksForValue())
          return isBusy ? "True" : "False";
        isBusy = request.ValueAsBool();
        return "";
      }
      if (request.NameEquals("CreatePermissionNotifyMessage")) {
        if (request.AsksForValue())
          return permissionMessage.AsString();
        permissionMessage.SetTo(request.ValueText());
        return "";
      }
      if (request.NameEquals("DeleteChildItemsPermanently")) {
        if (request.AsksForValue())
          return deleteChildrenPermanently ? "True" : "False";
        deleteChildrenPermanently = request.ValueAsBool();
        return "";
      }
      if (request.NameEquals("ForceSync")) {
        if (request.AsksForValue())
          return forceSync ? "True" : "False";
        forceSync = request.ValueAsBool();
        return "";
      }
      if (request.NameEquals("SearchPageSize")) {
        // A read of the page size returns the text of ReceiveAsync's result, and a write goes
        // through SetPageLimit instead of a field assignment.
        if (request.AsksForValue())
          return ReceiveAsync().ToString() ?? "";
        SetPageLimit(request.ValueAsInt());
        return "";
      }

      // Names not handled above go to the OAuth client when it claims them, and only after that is
      // LogLevel checked. A LogLevel write goes first to the OAuth client and then to the base
      // class.
      if (oauthClient != null && oauthClient.ShouldForwardProperty(request)) {
        return await oauthClient.GetPropertyAsync(request);
      }
      if (request.NameEquals("LogLevel")) {
        if (request.AsksForValue()) {
          return await ResolveValueAsync(request);
        }
        await oauthClient.GetPropertyAsync(request);
        return await ResolveValueAsync(request);
      }
      return await ResolveValueAsync(request);
    }

    /// <summary>
    /// Starts the base run before resolving the local file path, so the lookup happens only after
    /// starting has finished.
    /// </summary>
    private async Task StartAndResolvePathAsync() {
      await FlushAsync4();
      GetLocalFilePath();
    }

    private async Task AddParameterAsync(string name, string value) {
      SetHeader(parameters, name, value, false);
    }

    /// <summary>
    /// Gets a token from the OAuth client, puts GrantType's text in ContentBuffer, applies Strip,
    /// and sets the result as the authorization header for later requests.
    /// </summary>
    private async Task ApplyAccessTokenAsync() {
      await oauthClient.ObtainTokenAsync2(true);
      ContentBuffer.SetTo(oauthClient.GrantType());
      ContentBuffer.Strip();
      SetStatus(ContentBuffer.AsString());
    }

    /// <summary>
    /// Checks the subdomain and source id, then stores both ids in the fields BuildUrl reads for
    /// code 1: the item id fills the path and the target id becomes the targetid query value. It
    /// returns whatever the request left in resultBuffer.
    /// </summary>
    private async Task<string> CopyAsync(string sourceId, string destinationId) {
      EnsureAccountSubdomain();
      RequireValue(sourceId, "Item id must be set before calling this method.");
      itemId.SetTo(sourceId);
      targetId.SetTo(destinationId);
      await ExecuteRequestAsync(1);
      return resultBuffer.AsString();
    }

    /// <summary>
    /// A null parent id is rejected with code 202, but an empty one is not checked here. The parent
    /// becomes the item id in code 2's folder path, and the name is kept in folderName.
    /// </summary>
    private async Task<string> AddFolderAsync(string name, string parentId) {
      EnsureAccountSubdomain();
      RequireValue(name, "Folder name must be set before calling this method.");
      if (parentId == null) throw new CodecException(202, "Parent id can not be null when calling this method.");
      folderName.SetTo(name);
      itemId.SetTo(parentId);
      await ExecuteRequestAsync(2);
      return resultBuffer.AsString();
    }
  }
}
