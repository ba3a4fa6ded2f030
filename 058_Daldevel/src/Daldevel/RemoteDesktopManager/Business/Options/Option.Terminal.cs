namespace Daldevel.RemoteDesktopManager.Business.Options
{
    /// <summary>
    /// The terminal options of the client that are not in Options.Terminal.
    /// </summary>
    public partial class Option
    {
        public TerminalCopyMode TerminalCopyMode { get; set; }

        public bool TerminalAutoCopySelection { get; set; }

        public bool DisableTypingMacroOptimization { get; set; }

        public bool TerminalPasteOnRightClick { get; set; }

        public bool TerminalPreserveFormatingOnCopy { get; set; }

        public bool EnableSessionLogging { get; set; }

        public int SessionLoggingSSHVerboseLevel { get; set; } = 1;

        public string SshAlgorithmCipherString { get; set; }

        public string SshAlgorithmHostKeyString { get; set; }

        public string SshAlgorithmKexString { get; set; }

        public string SshAlgorithmMacString { get; set; }

        public TerminalColorList SSHTerminalColorList { get; set; } = new TerminalColorList();

        public TerminalColorList GetSSHTerminalColorList()
        {
            return SSHTerminalColorList;
        }
    }
}
