/*
 * Exposes Computer, Application, User and WebServices as static properties of MyProject. Each
 * property reads from its own ThreadSafeObjectProvider field, and that field is created when the
 * class is initialized. An object is built only on the first read of a property, and the provider
 * returns the stored one after that. Nothing here disposes of or resets those objects.
 */
namespace VIClient.My
{
    [global::Microsoft.VisualBasic.HideModuleNameAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("MyTemplate", "8.0.0.0")]
    internal static partial class MyProject
    {
        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Computer")]
        internal static global::VIClient.My.MyComputer Computer
        {
            [global::System.Diagnostics.DebuggerHidden()]
            get
            {
                // GetInstance is a property rather than a method, and it creates the MyComputer on
                // the first read.
                return m_ComputerObjectProvider.GetInstance;
            }
        }
        private static readonly ThreadSafeObjectProvider<global::VIClient.My.MyComputer> m_ComputerObjectProvider = new ThreadSafeObjectProvider<global::VIClient.My.MyComputer>();


        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.Application")]
        internal static global::VIClient.My.MyApplication Application
        {
            [global::System.Diagnostics.DebuggerHidden()]
            get
            {
                // Uses the same pattern as Computer: the MyApplication is created on the first
                // read and reused afterwards.
                return m_AppObjectProvider.GetInstance;
            }
        }
        private static readonly ThreadSafeObjectProvider<global::VIClient.My.MyApplication> m_AppObjectProvider = new ThreadSafeObjectProvider<global::VIClient.My.MyApplication>();


        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.User")]
        internal static global::Microsoft.VisualBasic.ApplicationServices.User User
        {
            [global::System.Diagnostics.DebuggerHidden()]
            get
            {
                // User is the Visual Basic runtime type itself rather than a project subclass, but
                // it is provided in the same lazy way.
                return m_UserObjectProvider.GetInstance;
            }
        }
        private static readonly ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.User> m_UserObjectProvider = new ThreadSafeObjectProvider<global::Microsoft.VisualBasic.ApplicationServices.User>();


        [global::System.ComponentModel.Design.HelpKeywordAttribute("My.WebServices")]
        internal static global::VIClient.My.MyProject.MyWebServices WebServices
        {
            [global::System.Diagnostics.DebuggerHidden()]
            get
            {
                // Returns the MyWebServices holder that is declared in the other part of this
                // partial class.
                return m_MyWebServicesObjectProvider.GetInstance;
            }
        }
        private static readonly ThreadSafeObjectProvider<global::VIClient.My.MyProject.MyWebServices> m_MyWebServicesObjectProvider = new ThreadSafeObjectProvider<global::VIClient.My.MyProject.MyWebServices>();
    }
}
