using System;
using System.Windows.Forms;

namespace ObtaTix
{
    static class Program
    {
        /// <summary>The window reads the command line when it loads and runs one command.</summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
