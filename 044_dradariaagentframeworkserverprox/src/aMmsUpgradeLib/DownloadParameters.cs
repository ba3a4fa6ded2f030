namespace aMmsUpgradeLib
{
    /// <summary>
    /// What a remoting download asks a probe for.
    /// </summary>
    public class DownloadParameters
    {
        public string AssetImageLabel { get; set; }

        public string FileName { get; set; }
    }
}
