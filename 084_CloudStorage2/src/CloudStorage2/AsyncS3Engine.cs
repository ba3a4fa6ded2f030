namespace CloudStorage2 {
    /// <summary>
    /// The S3 component's engine: the generic store session, its ServiceProvider starting at 0.
    /// </summary>
    internal sealed partial class AsyncS3Engine {
        public AsyncS3Engine(object owner, object context) : base(owner, context, 0) {
        }
    }
}
