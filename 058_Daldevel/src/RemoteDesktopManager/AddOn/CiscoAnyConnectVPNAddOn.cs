/*
 * Holds the platform-independent identity of the add-on: its ID, its name, a description resource
 * key, images, its version taken from the assembly, and support for credentials. The application
 * name doubles as the display name and as the process and application name that the macOS scripts
 * target.
 */
using System;

using Daldevel.Resources;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Kernel.Extensions;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Style;

namespace RemoteDesktopManager.AddOn
{
	public partial class CiscoAnyConnectVPNAddOn : BaseVPNAddOn3
	{
		//Add-On Info Platform Dependent
		public const string ADDON_ID = "{3EA99C7C-6EFF-4e23-AE3A-71B46B838CEC}";
		private const string APPLICATION_EXECUTABLE = @"Contents/MacOS/Cisco AnyConnect Secure Mobility Client";
		/// <summary>
		/// Must match the application's name exactly, because the scripts look up the process and
		/// the installed application by this string.
		/// </summary>
		private const string APPLICATION_NAME = "Cisco AnyConnect Secure Mobility Client";
		private const string DEFAULT_PATH = "Cisco AnyConnect Secure Mobility Client.app";

		public CiscoAnyConnectVPNAddOn()
		{
		}

		public override string AddOnDescription
		{
			get
			{
				return "".L("AddonCiscoAnyConnectVPNDescription");
			}
		}

		public override Guid AddOnID
		{
			get
			{
				return new Guid(ADDON_ID);
			}
		}

		public override string AddOnVersion
		{
			get
			{
				// The version comes from the assembly holding this class, so it changes with each
				// build of that assembly.
				return this.GetType().Assembly.GetName().Version.ToString();
			}
		}

		public override Core.Graphics.IImage LargeImage
		{
			get
			{
				return ImageResources.GetLargeImage(ImageResources.Pcisco);
			}
		}

		public override string Name
		{
			get
			{
				return APPLICATION_NAME;
			}
		}

		public override Core.Graphics.IImage SmallImage
		{
			get
			{
				return ImageResources.GetSmallImage(ImageResources.Pcisco);
			}
		}

		public override bool SupportCredentials
		{
			get
			{
				// The true value goes with the credential getters and setters, which store user
				// name, password and domain in the configuration XML.
				return true;
			}
		}
	}
}
