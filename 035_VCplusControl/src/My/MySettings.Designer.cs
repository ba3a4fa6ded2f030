using System;
using System.CodeDom.Compiler;
using System.Configuration;
using System.Diagnostics;
using Microsoft.VisualBasic;

namespace VCplus_Control.My
{
	[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0"), global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
	internal sealed class MySettings : global::System.Configuration.ApplicationSettingsBase
	{
		private static MySettings _Default = (MySettings)global::System.Configuration.SettingsBase.Synchronized(new MySettings());

		private static bool _AddedHandler;

		private static object _AddedHandlerLockObject = new object();

		[global::System.Diagnostics.DebuggerNonUserCode]
		public MySettings()
			: base()
		{
		}

		[global::System.Diagnostics.DebuggerNonUserCode, global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		private static void AutoSaveSettings(object sender, global::System.EventArgs e)
		{
			if (global::VCplus_Control.My.MyProject.Application.SaveMySettingsOnExit)
			{
				global::VCplus_Control.My.MySettingsProperty.Settings.Save();
			}
		}

		public static MySettings Default
		{
			get
			{
				if (!global::VCplus_Control.My.MySettings._AddedHandler)
				{
					lock (global::VCplus_Control.My.MySettings._AddedHandlerLockObject)
					{
						if (!global::VCplus_Control.My.MySettings._AddedHandler)
						{
							global::VCplus_Control.My.MyProject.Application.Shutdown += new Microsoft.VisualBasic.ApplicationServices.ShutdownEventHandler(global::VCplus_Control.My.MySettings.AutoSaveSettings);
							global::VCplus_Control.My.MySettings._AddedHandler = true;
						}
					}
				}
				return global::VCplus_Control.My.MySettings._Default;
			}
		}
	}
}
