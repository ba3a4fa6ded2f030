/*
 * Declares MyComputer, an empty subclass of the Visual Basic Computer class, so that
 * MyProject.Computer can hand out a project-specific instance through its provider.
 */
namespace VIClient.My
{
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "8.0.0.0")]
    internal class MyComputer : global::Microsoft.VisualBasic.Devices.Computer
    {
        [global::System.Diagnostics.DebuggerHidden()]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public MyComputer()
        {
        }
    }
}
