/*
 * Wraps a single ObjectList2 of items, with no behaviour of its own.
 */
namespace CloudStorage2 {
    internal sealed class CredentialList {
        public ObjectList2 Items = new ObjectList2();
    }
}
