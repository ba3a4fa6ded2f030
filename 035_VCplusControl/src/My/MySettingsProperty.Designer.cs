namespace VCplus_Control.My
{
    [global::Microsoft.VisualBasic.CompilerServices.StandardModule(), global::Microsoft.VisualBasic.HideModuleName(), global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class MySettingsProperty
    {
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Settings")]
        internal static MySettings Settings
        {
            get
            {
                return MySettings.Default;
            }
        }
    }
}
