/*
 * Builds the sign-in context for the cloud service and creates web API clients for cloud data
 * sources. CreateAuthenticationContext gets the authentication window from the application's
 * provider and login settings from GetLoginParameters, then passes both to the context
 * constructor. GetLoginParameters returns one of two fixed parameter sets. The CreateWebClient
 * overloads set the client's initial user name.
 */
using System;
using System.Net.Http;
using System.Data.SqlClient;
using Daldevel.Cloud.ApiWrapper;
using Daldevel.Cloud.ApiWrapper.Exceptions;
using Daldevel.Cloud.ApiWrapper.ServiceDiscovery;
using Daldevel.Cloud.RestApiContracts.Asset.Arguments;
using Daldevel.Cloud.RestApiContracts.Common.Repository;
using Daldevel.Cloud.RestApiContracts.DIRouting;
using Daldevel.Cloud.RestApiContracts.Folder.Arguments;
using Daldevel.Cloud.RestApiContracts.Inventory;
using Daldevel.Cloud.RestApiContracts.Repository.Arguments;
using Daldevel.IdentityModel;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.DataSources;
using Daldevel.RemoteDesktopManager.RDMOProxy;
using Daldevel.RemoteDesktopManager.Windows;
using Application = Daldevel.RemoteDesktopManager.Business.Application;
using Window = Daldevel.RemoteDesktopManager.Windows.Window;
using Message = Daldevel.RemoteDesktopManager.Business.Message;

namespace Daldevel.RemoteDesktopManager.Managers
{
	public static class CloudManager
	{
		/// <summary>
		/// Holds the values the authentication context needs; the internal setters limit filling
		/// them in to this assembly.
		/// </summary>
		public class DaldevelLoginAuthenticationParameters
		{
			public string Authority { get; internal set; }
			public string ClientID { get; internal set; }
			public string RedirectUri { get; internal set; }
			public string[] Scope { get; internal set; }
		}

		/// <summary>
		/// Builds a new context on each call, so each login attempt gets its own browser wrapper
		/// and parameter set.
		/// </summary>
		public static DaldevelAuthenticationContext CreateAuthenticationContext()
		{
            IDaldevelAuthenticationBrowser authenticationWindow = Application.Instance.LucidProvider.GetLucidAuthenticationWindow();

            DaldevelLoginAuthenticationParameters parameters = GetLoginParameters();

            // The decorator is built on every call, even when the legacy option means it is not
            // used.
            LucidDecorator v2Browser = new LucidDecorator(authenticationWindow);

            // When UseLegacyLoginMethod is set, the bare authentication window is used; otherwise
            // the LucidDecorator wrapper is passed on. Both wrap the same window instance.
            IDaldevelAuthenticationBrowser authenticationBrowser = OptionManager.Options.UseLegacyLoginMethod ? authenticationWindow : v2Browser;

            return new DaldevelAuthenticationContext(authenticationBrowser, parameters.Authority, parameters.RedirectUri, parameters.ClientID, parameters.Scope);
		}

		public static DaldevelLoginAuthenticationParameters GetLoginParameters()
		{
			if (DebugManager.IsDevelopmentEnvironment && OptionManager.Options.RDMOUrl.Contains("http://localhost"))
			{
				return new DaldevelLoginAuthenticationParameters
				{
					Authority = "https://login.windows.net/<development-tenant-id>",
					ClientID = "<development-client-id>",
					RedirectUri = "http://localhost:7001",
					Scope = new[] { "openid", "profile", "offline_access", "http://RDMO.vendor.example/read", "http://RDMO.vendor.example/write" },
				};
			}
			else
			{
				// Matches the development set except for Authority and ClientID; RedirectUri and
				// Scope are identical.
				return new DaldevelLoginAuthenticationParameters
				{
					Authority = "https://login.windows.net/<tenant-id>",
					ClientID = "<client-id>",
					RedirectUri = "http://localhost:7001",
					Scope = new[] { "openid", "profile", "offline_access", "http://RDMO.vendor.example/read", "http://RDMO.vendor.example/write" },
				};
			}
		}

		/// <summary>
		/// The compile-time type of the argument picks between this overload and the next; both
		/// pass the user name the same way.
		/// </summary>
		public static RDMOWebApiClient CreateWebClient(ICloudDataSource dataSource, string userName)
		{
			return new RDMOWebApiClient(dataSource) { InitialUserName = userName };
		}

		public static RDMOWebApiClient CreateWebClient(RDMOConnectionDataSource dataSource, string userName)
		{
			return new RDMOWebApiClient(dataSource) { InitialUserName = userName };
		}
	}
}
