using System;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.Devices;

namespace VCplus_Control.My
{
    /// <summary>
    /// The "My" objects the window uses: My.Application, My.Computer and the default instance My.Forms.Form1.
    /// </summary>
    [global::Microsoft.VisualBasic.HideModuleName]
    internal static class MyProject
    {
        internal static readonly MyApplication Application = new MyApplication();
        internal static readonly Computer Computer = new Computer();
        internal static readonly MyForms Forms = new MyForms();

        internal sealed class MyForms
        {
            private Form1 m_Form1;

            public Form1 Form1
            {
                get
                {
                    if (m_Form1 == null || m_Form1.IsDisposed)
                        m_Form1 = new Form1();
                    return m_Form1;
                }
            }
        }
    }

    /// <summary>
    /// The window application: Form1 is its main form.
    /// </summary>
    internal class MyApplication : WindowsFormsApplicationBase
    {
        [STAThread]
        internal static void Main(string[] args)
        {
            MyProject.Application.Run(args);
        }

        protected override void OnCreateMainForm()
        {
            MainForm = MyProject.Forms.Form1;
        }
    }
}
