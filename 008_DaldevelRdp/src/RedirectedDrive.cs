namespace Daldevel.Rdp
{
    /// <summary>
    /// Describe the drive that must be redirected to the remote session.
    /// </summary>
    public class RedirectedDrive
    {
        /// <summary>
        /// Name of the redirected drive.
        /// </summary>
        public string Name
        {
            // Not validated here; may be null.
            get;
            set;
        }

        /// <summary>
        /// Path on disk to redirect.
        /// </summary>
        public string Path
        {
            // Not checked for existence here.
            get;
            set;
        }
    }
}
