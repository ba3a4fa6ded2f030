/*
 * Adapts the shared listing state so that its requests are signed with an OAuth token obtained
 * through an OAuthSession. The constructor creates three empty lists, which the base reaches
 * through the Get*List overrides. It also configures the OAuth client once with fixed
 * authorization, token and scope URLs. Config properties pass through k, which handles the keys
 * locally, rejects a fixed set of names and forwards the rest to the OAuth client or the base.
 */
using System;
using System.Threading.Tasks;

namespace CloudStorage2 {
internal class CloudTransferSession : ListingState<TextRecord2, StorageObject, BlockEntry> {
  private ObjectList2 primaryStore;
  private ObjectList2 secondaryStore;
  private ObjectList2 tertiaryStore;
  private TextBuilder3 parameters;
  private IStorageService listener;
  private OAuthSession client;

  public CloudTransferSession(object d, object enc) : base(d, enc, 2) {
    primaryStore = new ObjectList2();
    secondaryStore = new ObjectList2();
    tertiaryStore = new ObjectList2();
    parameters = new TextBuilder3();
    listener = null;
    client = new OAuthSession(null, enc, this);
    // The grant phase is set up only after this call. ResetListingAsync repeats the call when
    // ClearsOAuthOnReset is set.
    client.ConfigureCredentials("https://accounts.google.com/o/oauth2/auth", "https://accounts.google.com/o/oauth2/token", "https://www.googleapis.com/auth/cloud-platform");
    client.GrantPhase().SetAccessType(1);
    // Events reach the owner only when d implements IStorageService; otherwise listener stays null
    // and FireFragmentComplete drops them.
    if (d is CloudStorage2.IStorageService) listener = (CloudStorage2.IStorageService) d;
  }

  protected internal override TextRecord2 CreateBucketRecord() {
    return new TextRecord2();
  }
  protected internal override StorageObject CreateObjectRecord() {
    return new StorageObject();
  }
  protected internal override BlockEntry CreatePartRecord() {
    return new BlockEntry();
  }
  protected internal override ObjectList2 GetBucketList() {
    return primaryStore;
  }
  protected internal override ObjectList2 GetObjectList() {
    return secondaryStore;
  }
  protected internal override ObjectList2 GetPartList() {
    return tertiaryStore;
  }

  /// <summary>
  /// The value is also kept locally, so OAuthAuthorizationSetting returns what the caller set, not
  /// a token that RefreshSessionAsync or SendSignedRequestAsync wrote into the base.
  /// </summary>
  public override void SetOAuthAuthorizationSetting(string s) {
    parameters.SetTo(s);
    base.SetOAuthAuthorizationSetting(s);
  }

  public override string OAuthAuthorizationSetting() {
    return parameters.AsString();
  }

  public AuthorizationRequest2 GetConfig() {
    return client.GrantPhase();
  }

  public async override Task ResetListingAsync() {
    await base.ResetListingAsync();
    // Clearing parameters makes the next signed send fetch a token again, because that path runs
    // only while no caller value is stored.
    parameters.Reset();
    if (ClearsOAuthOnReset) client.ConfigureCredentials("https://accounts.google.com/o/oauth2/auth", "https://accounts.google.com/o/oauth2/token", "https://www.googleapis.com/auth/cloud-platform");
  }

  protected internal async override Task<string> k(ApiRequest ez) {
    string result;
    // Each key is read when AsksForValue() is true and written otherwise; a write always returns an empty
    // string.
    if (ez.NameEquals("AccessKey")) if (ez.AsksForValue()) result = AccessKeySetting(); else {
      SetAccessKeySetting(ez.ValueText());
      result = "";
    }
    else if (ez.NameEquals("SecretKey")) if (ez.AsksForValue()) result = SecretKeySetting(); else {
      SetSecretKeySetting(ez.ValueText());
      result = "";
    }
    else if (ez.NameEquals("CopyPartRange") || ez.NameEquals("EnableTransferAcceleration") || ez.NameEquals("ProductToken") || ez.NameEquals("ResponseCacheControl") || ez.NameEquals("ResponseContentDisposition") || ez.NameEquals("ResponseContentEncoding") || ez.NameEquals("ResponseContentLanguage") || ez.NameEquals("ResponseContentType") || ez.NameEquals("ResponseExpires") || ez.NameEquals("SessionToken") || ez.NameEquals("UserToken") || ez.NameEquals("UseServerSideEncryption") || ez.NameEquals("UseTransferAcceleration")) throw new CodecException(202, "Unknown config property name \"" + ez.GetName() + "\".");
    else if (client != null && client.ShouldForwardProperty(ez)) result = await client.GetPropertyAsync(ez);
    else if (ez.NameEquals("LogLevel")) {
      // A write to LogLevel updates the OAuth client and is then stored by the base. A read comes
      // from the base alone.
      if (!ez.AsksForValue()) await client.GetPropertyAsync(ez);
      result = await base.k(ez);
    }
    else result = await base.k(ez);

    return result;
  }

  public Task RefreshSessionAsync() {
    return Refresh();

    async Task Refresh() {
      // Unlike the send path, this passes true and does not check GetPostData first. The grant
      // value goes only to the base, so parameters stays empty.
      await client.ObtainTokenAsync2(true);
      base.SetOAuthAuthorizationSetting(client.GrantType());
    }
  }

  protected internal async override Task SendSignedRequestAsync(string s, int offset, byte[] b, int n, bool iffMore) {
    // Example: with parameters empty and GetStatusKind true, a token is obtained if GetPostData is
    // true, and GrantType is written to the base before sending. After
    // SetOAuthAuthorizationSetting("abc"), CharCount is 3, so the caller's value is used
    // unchanged.
    if (client.GetStatusKind() && parameters.CharCount() == 0) {
      if (client.GetPostData()) await client.ObtainTokenAsync2(false);
      base.SetOAuthAuthorizationSetting(client.GrantType());
    }
    await base.SendSignedRequestAsync(s, offset, b, n, iffMore);
  }

  public override void FireFragmentComplete(int p_iID, int p_iIndex, bool[] p_bCompleted) {
    if (listener != null) {
      listener.FireFragmentComplete(p_iID, p_iIndex, p_bCompleted);
    }
  }
}
}
