using System;
using System.Windows.Forms;


namespace CloudStorage2 {
internal sealed class SiteClient : AsyncOneDriveClient, IClientEvents, IProgressEvents, ISslEvents{
  private ObjectList2 items = new ObjectList2();

  private ObjectList2 resources = new ObjectList2();

  private ObjectList2 sites = new ObjectList2();

  private TextBuilder3 listSitesParams = new TextBuilder3();

  private IClientEvents eventSink = null;

  public SiteClient(object owner, object context)
      : base(owner, context) {
    // Events are forwarded only when the owner implements IClientEvents. Otherwise every Fire
    // method does nothing.
    if (owner is IClientEvents) eventSink = (IClientEvents)owner;
    InitializeSites();
  }

  public string GetBodyMode() {
    return GetDriveId();
  }

  public void SetBaseUrl(string value) {
    SetDriveId(value);
  }

  public string IsTrue() {
    return GetDrivesNextLink();
  }

  public void HeadAsync(string value) {
    SetDrivesNextLink(value);
  }

  public override ObjectList2 GetItems() {
    return items;
  }

  public ObjectList2 GetEncryptionKey() {
    return items;
  }

  public override ObjectList2 GetResources() {
    return resources;
  }

  public ObjectList2 GetIsTransferring() {
    return sites;
  }

  public override async System.Threading.Tasks.Task StartAsync() {
    await base.StartAsync();
    // Collections and the default site query are reset after the base start, so no state from an
    // earlier session remains.
    InitializeSites();
  }

  public async System.Threading.Tasks.Task GetEncryptionPassword() {
    await DeleteAsync();
  }

  public async System.Threading.Tasks.Task GetSubTree() {
    await ListGroupsAsync();
  }

  public async System.Threading.Tasks.Task GetKdfAlgorithm() {
    TextBuilder3 url = new TextBuilder3();
    BuildSitesUrl(url);
    await SendFileAsync(url.t(), 1, "");
    // Sites are cleared before loading, so the list holds only the latest response.
    sites.Clear();
    await LoadSitesAsync();
  }

  protected internal override async System.Threading.Tasks.Task<string> SendRequestAsync(ApiRequest request) {
      string result;
      // A request for ListSitesParams either reads the stored query or replaces it, depending on
      // request.t(). Replacing it returns an empty result.
      if (request.n("ListSitesParams")) {
          if (request.t()) {
              result = listSitesParams.t();
          }
          else {
              listSitesParams.y(request.y());
              result = "";
          }
      }
      else if (request.n("SitesDisplayName")
          && request.t()) {
          int index = request.H();
          // Display names are only available for sites loaded by the last listing, so the index
          // must fall within that list.
          if (index < 0 || index >= sites.Count) throw new CodecException(605, "Invalid index.");
          result = ((SiteInfo)(sites[index])).GetDisplayName();
      }
      else {
        result = await base.SendRequestAsync (request);
      }
      return result;
  }

  protected internal override void AddItem(RecordState2 item) {
    PlainItem entry = new PlainItem();
    entry.CopyFrom(item);
    items.Add(entry);
  }

  protected internal override void ClearItems() {
    items.Clear();
  }

  protected internal override void AddResource(HashState resource) {
    TextItem entry = new TextItem();
    entry.CopyFrom(resource);
    resources.Add(entry);
  }

  protected internal override void ClearResources() {
    resources.Clear();
  }

  protected internal override int GetResourceCount() {
    return resources.Count;
  }

  protected internal override HashState GetResource(int index) {
    return (HashState)(resources[index]);
  }

  /// <summary>
  /// The owner's document library event has no kind parameter, so kind is dropped.
  /// </summary>
  protected internal override void RaiseDriveList(string id, string name, string webUrl, int kind, string createdTime, string modifiedTime) {
    FireDocumentLibraryList(id, name, webUrl, createdTime, modifiedTime);
  }

  private void InitializeSites() {
    items.Clear();
    resources.Clear();
    sites.Clear();
    SetListDrivesScope(2);
    // This default query string is appended to "/sites" by BuildSitesUrl. Setting ListSitesParams
    // changes it until the next StartAsync or construction.
    listSitesParams.y("?search=*");
  }

  private void BuildSitesUrl(TextBuilder3 url) {
    url.y("/sites");
    url.W(listSitesParams.t());
  }

  private async System.Threading.Tasks.Task LoadSitesAsync() {
      TextBuilder3 path = new TextBuilder3();
      SiteInfo site;
      int count;

      ReadTextAsync("/json/value");
      count = GetLocalPath();
      // Entries in the response path are numbered from 1, so the loop runs 1..count inclusive.
      for (int n = 1; n <= count; n++) {
          site = new SiteInfo();
          path.i("/json/value/[%d]", new Object[1] { n });
          await ReadSiteAsync(path.t(), site);
        sites.Add(site);

        FireSiteList(site.GetId(), site.GetName(), site.GetWebUrl());
        site=null;
      }
  }

  /// <summary>
  /// Any field missing from the response keeps the empty value of a new SiteInfo.
  /// </summary>
  private async System.Threading.Tasks.Task ReadSiteAsync(string path, SiteInfo site) {
    if (await ExistsPathAsync(path, "/id"))
    {
        site.SetId(((XmlQueryRunner)this).GetEncryptionKey());
    }
    if (await ExistsPathAsync(path, "/name"))
    {
        site.SetName(((XmlQueryRunner)this).GetEncryptionKey());
    }
    if (await ExistsPathAsync(path, "/webUrl"))
    {
        site.SetWebUrl(((XmlQueryRunner)this).GetEncryptionKey());
    }
    if (await ExistsPathAsync(path, "/displayName"))
    {
        site.SetDisplayName(((XmlQueryRunner)this).GetEncryptionKey());
    }
  }

  public void FireDocumentLibraryList(string id, string name, string webUrl, string createdTime, string modifiedTime) {
    if (eventSink != null) {
      eventSink.FireDocumentLibraryList(id, name, webUrl, createdTime, modifiedTime);
    }
  }

  public void FireSiteList(string id, string name, string webUrl) {
    if (eventSink != null) {
      eventSink.FireSiteList(id, name, webUrl);
    }
  }

  public override void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
    if (eventSink != null) {
      eventSink.FireFragmentComplete(fragmentNumber, fragmentCount, interrupt);
    }
  }

  public override void FireResourceList(string id, string name, string path, string parentPath, int resourceType, string createdTime, string modifiedTime, long size, string eTag, bool isFolder) {
    // parentPath is not passed on, because the owner's resource event does not take it.
    FireResourceList(id, name, path, resourceType, createdTime, modifiedTime, size, eTag, isFolder);
  }

  public void FireResourceList(string id, string name, string path, int resourceType, string createdTime, string modifiedTime, long size, string eTag, bool isFolder) {
    if (eventSink != null) {
      eventSink.FireResourceList(id, name, path, resourceType, createdTime, modifiedTime, size, eTag, isFolder);
    }
  }
}

} // end namespace CloudStorage2
