namespace VCplus.My {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "8.0.0.0")]
    internal partial class MyApplication : global::Microsoft.VisualBasic.ApplicationServices.ApplicationBase {
    }
}
