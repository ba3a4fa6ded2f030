/*
 * Adapts the shared listing state for fragment sessions: it passes 9 to the base and gives it
 * three private lists plus record factories for buckets, objects and parts. Config properties go
 * through k, which rejects five names and leaves every other name to the base. Fragment-complete
 * and part-list events reach the owner only when it implements IChunkSink.
 */
using System;
using System.Threading.Tasks;

namespace CloudStorage2 {
internal class FragmentSession : ListingState<TextRecord2, StorageObject, BlockEntry> {
  private ObjectList2 primaryStore;
  private ObjectList2 secondaryStore;
  private ObjectList2 tertiaryStore;
  private IChunkSink listener;

  public FragmentSession(object d, object enc) : base(d, enc, 9) {
    primaryStore = new ObjectList2();
    secondaryStore = new ObjectList2();
    tertiaryStore = new ObjectList2();
    listener = null;
    // If d does not implement IChunkSink, listener stays null and both event overrides discard
    // their events.
    if (d is CloudStorage2.IChunkSink) listener = (CloudStorage2.IChunkSink) d;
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

  protected internal async override Task<string> k(ApiRequest ez) {
    string result;
    // These five names fail with code 202 before the base sees them. Any other name, whether read
    // or written, is handled by base.k.
    if (ez.NameEquals("EnableTransferAcceleration") || ez.NameEquals("UseTransferAcceleration") || ez.NameEquals("ProductToken") || ez.NameEquals("UserToken") || ez.NameEquals("UseServerSideEncryption")) throw new CodecException(202, "Unknown config property name \"" + ez.GetName() + "\".");
    result = await base.k(ez);
    return result;
  }

  public override void FireFragmentComplete(int p_iID, int p_iIndex, bool[] p_bCompleted) {
    if (listener != null) {
      listener.FireFragmentComplete(p_iID, p_iIndex, p_bCompleted);
    }
  }
  /// <summary>
  /// The base's RaisePartList reaches the sink as FirePartList with the same arguments in the same
  /// order.
  /// </summary>
  public override void RaisePartList(int p_iID, string p_sKey, string p_sETag, long p_lSize, string p_sLastModified, string p_sURL, string p_sLocalFile) {
    if (listener != null) {
      listener.FirePartList(p_iID, p_sKey, p_sETag, p_lSize, p_sLastModified, p_sURL, p_sLocalFile);
    }
  }
}}
