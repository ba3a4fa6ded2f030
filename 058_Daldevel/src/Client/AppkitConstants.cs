using Foundation;

namespace Client
{
    /// <summary>
    /// Keys of the application framework.
    /// </summary>
    public static class AppkitConstants
    {
        public static readonly NSString NSURLVolumeNameKey = new NSString("NSURLVolumeNameKey");
    }
}
