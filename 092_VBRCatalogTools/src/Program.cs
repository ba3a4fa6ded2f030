/*
 * Starts the component log, marks a new session in it, and runs the main form on an STA thread.
 * Any exception escaping the form is shown to the user, logged, then rethrown.
 */
using System;
using System.Windows.Forms;

using Cyleno.Backup.Common;

namespace VBRCatalogTools
{
	internal static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			try
			{
				LogFactory.InitializeComponentLog("VBRCatalogTools.log");
				// A blank line sets the new session apart from earlier ones in the same log file.
				Log.Message("");
				Log.Message("---=== Starting new session ===---");
			
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				Application.Run(new Form1());
			}
			catch(Exception e)
			{
				Informer.Exception(e, "Unhandled exception.");
				Log.Exception(e, "An unhandled exception occured...");
				throw;
			}
		}
	}
}
