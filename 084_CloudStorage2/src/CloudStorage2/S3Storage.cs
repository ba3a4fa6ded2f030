/*
 * Supplies the element factories, backing lists, rejected config names and event forwarding for a
 * storage session built on ListingState. The constructor creates the container, object and part
 * lists that the getters return. It keeps the owner as Listener only when the owner implements
 * ICloudStorage2. Fragment and part-list events are forwarded to that Listener, and are dropped
 * when there is none.
 */
using System.Threading.Tasks;

namespace CloudStorage2 {

  sealed partial class S3Storage : ListingState<TextRecord2, StorageObject, BlockEntry> {

    public S3Storage(object owner, object context) : base(owner, context, 1) {
      this.Containers = new ObjectList2();
      Objects = new ObjectList2();
      Parts = new ObjectList2();
      Listener = null;
      if (owner is ICloudStorage2) {
        Listener = (ICloudStorage2) owner;
      }
    }

    protected internal override TextRecord2 CreateContainer() {
      return new TextRecord2();
    }

    protected internal override StorageObject CreateObject() {
      return new StorageObject();
    }

    protected internal override BlockEntry CreatePart() {
      return new BlockEntry();
    }

    protected internal override ObjectList2 GetContainers() {
      return this.Containers;
    }

    protected internal override ObjectList2 GetObjects() {
      return Objects;
    }

    protected internal override ObjectList2 GetParts() {
      return Parts;
    }

    protected internal override async Task<string> ReadConfigValue(ApiRequest config) {
      // Six names covering transfer acceleration, storage class, tokens and server-side encryption
      // are refused with CodecException 202 before any lookup; every other name goes to the base
      // reader.
      if (config.NameEquals("EnableTransferAcceleration") || config.NameEquals("UseTransferAcceleration") || config.NameEquals("StorageClass") || config.NameEquals("ProductToken") || config.NameEquals("UserToken") || config.NameEquals("UseServerSideEncryption")) {
        throw new CodecException(202, "Unknown config property name \"" + config.GetName() + "\".");
      }
      return await base.ReadConfigValue(config);
    }

    public override void FireFragmentComplete(int partNumber, int percentDone, bool[] skippedParts) {
      if (Listener != null) {
        Listener.FireFragmentComplete(partNumber, percentDone, skippedParts);
      }
    }

    public override void FirePartList(int partNumber, string name, string id, long size, string modified, string etag, string info) {
      if (Listener != null) {
        Listener.FirePartList(partNumber, name, id, size, modified, etag, info);
      }
    }

  }
}
