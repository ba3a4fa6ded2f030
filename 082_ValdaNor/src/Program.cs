using System;
using System.Windows.Forms;

namespace ValdaNor
{
    static class Program
    {
        /// <summary>ValdaNor [disk or change file]: the explorer, with the disk opened when one is given.</summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var window = new ExplorerWindow();
            if (args.Length > 0)
                window.OpenDisk(args[0]);
            Application.Run(window);
        }
    }
}
