namespace CloudStorage2 {
    /// <summary>
    /// The S3 component's engine: the generic store session, its ServiceProvider starting at 0.
    /// </summary>
    internal sealed partial class StorageClient2 {
        public StorageClient2(object owner, object context) : base(owner, context, 0) {
        }
    }
}
