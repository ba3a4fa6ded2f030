/*
 * Drives a remote machine's power state and its next boot device through the AMT web service at
 * the connection's host. RequestPowerStateChange splits a combined request such as reset-to-PXE
 * into a plain power action plus a boot option. It then builds an AMTConnectionInfo from the
 * connection's credentials and the global TLS setting, and hands the work to the wait-progress
 * display. Inside that work, RequestPowerOption runs first and posts the boot-settings envelopes;
 * only then is the power-state body posted. Every message goes through InvokeWebRequest, which
 * posts to one fixed path with digest authentication and returns the response text.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Kernel;
using Daldevel.RemoteDesktopManager.Properties;

namespace Daldevel.RemoteDesktopManager.Managers
{
	public static class IntelAMTManager
	{
		/// <summary>
		/// Returns true unconditionally, so the guard in RequestPowerStateChange never stops a
		/// request.
		/// </summary>
		public static bool IsIntelAMTSupport()
		{
			return true;
		}

		/// <summary>
		/// commandText only fills the wait message, while requestedState decides what is sent.
		/// Nothing is returned, and InvokeWebRequest turns a WebException from the response into an
		/// empty string, so a failed reply does not surface here.
		/// </summary>
		public static void RequestPowerStateChange(Connection connection, PowerState requestedState, string commandText)
		{
			if (!IsIntelAMTSupport())
				return;

			// The host is resolved before the wait display starts, and the delegate captures it
			// along with connection and requestedState.
			var host = ConnectionTypeManager.GetHost(connection);

            string msg = string.Format(MsgResources.IntelAMTSendingCommand, commandText);

            UIService.ShowWaitProgress(msg, delegate
			{	
				// None stays for states outside the combined cases below, such as a plain power
				// on, and RequestPowerOption still runs with it.
				PowerOption powerOption = PowerOption.None;

				// Each combined state is rewritten in place to its base action, PowerOn or Reset,
				// and its boot target moves into powerOption. For example, ResetToCdRom leaves
				// requestedState as Reset and powerOption as BootToCDRom. States not listed pass
				// through unchanged.
				switch (requestedState)
				{
					case PowerState.PowerToBios:
						requestedState = PowerState.PowerOn;
						powerOption = PowerOption.BootToBios;
						break;
					case PowerState.ResetToBios:
						requestedState = PowerState.Reset;
						powerOption = PowerOption.BootToBios;
						break;

					case PowerState.PowerToFloppy:
						requestedState = PowerState.PowerOn;
						powerOption = PowerOption.BootToFloppy;
						break;
					case PowerState.ResetToFloppy:
						requestedState = PowerState.Reset;
						powerOption = PowerOption.BootToFloppy;
						break;

					case PowerState.PowerToCdRom:
						requestedState = PowerState.PowerOn;
						powerOption = PowerOption.BootToCDRom;
						break;

					case PowerState.ResetToCdRom:
						requestedState = PowerState.Reset;
						powerOption = PowerOption.BootToCDRom;
						break;

					case PowerState.PowerToPxe:
						requestedState = PowerState.PowerOn;
						powerOption = PowerOption.BootToPxe;
						break;

					case PowerState.ResetToPxe:
						requestedState = PowerState.Reset;
						powerOption = PowerOption.BootToPxe;
						break;
				}

				// Credentials come from the connection, but TLS is a global option, so every
				// connection uses the same scheme and port pair.
				var info = new AMTConnectionInfo(
                    host,
					connection.Intel.Username,
					connection.Intel.Password,
					OptionManager.Options.AMTWebSecurityType == IntelAMTWebSecurityType.Tls);

                // Runs to completion before the power-state post, so the boot-settings messages
                // always go out ahead of the power action.
                RequestPowerOption(info, powerOption);

                // The body carries the numeric value of the rewritten state; a PowerToBios request
                // sends the integer of PowerState.PowerOn.
                var text = string.Format("<PowerState>{1}</PowerState>", info.GetWebUri(@"/ips/setAdminACLEntryEx.xml"), (int)requestedState);

                InvokeWebRequest(info, text);
			}, null);
		}

		private static string InvokeWebRequest(AMTConnectionInfo info, string requestString)
		{
			// The digest credential is registered for the service's base URI with an empty path,
			// so it also matches the request URI below, which shares that prefix.
			var myCache = new CredentialCache
			{
				{ info.GetWebUri(string.Empty), "Digest", new NetworkCredential(info.Username, info.Password) }
			};

            // Every call posts to this one path whatever the message is; the envelope content says
            // what is being done.
            var request = (HttpWebRequest)WebRequest.Create(info.GetWebUri(@"/ips/setAdminACLEntryEx.xml"));
			request.Method = "POST";
			request.Credentials = myCache;
			request.UserAgent = "Daldevel";
			request.KeepAlive = true;
			request.ContentType = "application/x-www-form-urlencoded";
			// 10000 ms, a ten-second limit on obtaining the request stream and the response.
			request.Timeout = 10000;

			// With ASCII encoding, any non-ASCII character in the body, for example in a host name
			// inside an envelope, is sent as '?'.
			var buffer = Encoding.ASCII.GetBytes(requestString);

			// ContentLength must be set before GetRequestStream is called; for ASCII the byte
			// count equals the character count.
			request.ContentLength = buffer.Length;

			// This runs outside the try, so a connection failure or timeout here throws to the
			// caller instead of returning an empty string.
			var requestStream = request.GetRequestStream();
			requestStream.Write(buffer, 0, buffer.Length);
			requestStream.Close();

			string stringResponse = string.Empty;

			try
			{
				// The response is closed once read, so its connection goes back for the next request.
				using (var reader = new StreamReader(request.GetResponse().GetResponseStream()))
				{
					// Reads in 256-character chunks until Read returns 0 at end of stream; a
					// 600-character reply takes reads of 256, 256 and 88, then a final 0.
					var charBuffer = new char[256];
					var builder = new StringBuilder();

					var count = reader.Read(charBuffer, 0, 256);

					while (count > 0)
					{
						var str = new string(charBuffer, 0, count);
						builder.Append(str);
						count = reader.Read(charBuffer, 0, 256);
					}

					stringResponse = builder.ToString();
				}
			}
			catch (WebException e)
			{
				// Only WebException is caught, including error status codes; its message goes to
				// the console and the empty string is returned.
				Console.WriteLine(e.Message);
			}

			return stringResponse;
		}

		/// <summary>
		/// Sends envelopes in a fixed order: a Put of the boot setting data, a Get of it, then a
		/// capabilities message. That last message is a Result action for BootToPxe and a Get for
		/// every other option, so each call makes exactly three posts.
		/// </summary>
		private static void RequestPowerOption(AMTConnectionInfo info, PowerOption option)
		{
			// BootToBios puts the first URI into every boot-device slot of the Put envelope; every
			// other option, None included, uses the anonymous role URI.
			var bootOption = option == PowerOption.BootToBios ? "http://schemas.intel.com/platform/1.0/amt/boot/bios/none" : "http://schemas.xmlsoap.org/ws/2004/08/addressing/role/anonymous";
			var bootFirst = option == PowerOption.BootToFloppy || option == PowerOption.BootToCDRom ? "http://schemas.intel.com/platform/1.0/amt/boot/bios/none" : "http://schemas.xmlsoap.org/ws/2004/08/addressing/role/anonymous";
			var bootDevice = option == PowerOption.BootToCDRom ? "10001" : "00000";


			// Argument {0} is the endpoint URI placed in a:To, and {1} is bootOption, repeated in
			// each HTTP and WinRE boot-device element.
			string request = string.Format(
				@"<Envelope xmlns=""http://www.w3.org/2003/05/soap-envelope"" xmlns:a=""http://schemas.xmlsoap.org/ws/2004/08/addressing"" xmlns:w=""http://schemas.dmtf.org/wbem/wsman/1/wsman.xsd"" xmlns:p=""http://schemas.xmlsoap.org/ws/2004/09/policy""><Header><a:Action>http://schemas.xmlsoap.org/ws/2004/09/transfer/Put</a:Action><a:To>{0}</a:To><w:ResourceURI>http://schemas.intel.com/platform/1.0/amt/boot/settingdata</w:ResourceURI><a:MessageID>uuid:44097E51-8E44-11DE-BA11-F3DC55D89595</a:MessageID><w:SelectorSet><w:Selector Name=""InstanceID"">Intel(r) AMT: Boot Configuration 0</w:Selector></w:SelectorSet><a:ReplyTo><a:Address>http://schemas.xmlsoap.org/ws/2004/08/addressing/role/anonymous</a:Address></a:ReplyTo><w:OperationTimeout>PT60S</w:OperationTimeout></Header><Body><r:AMT_BootSettingData xmlns:r=""http://schemas.intel.com/platform/1.0/amt/boot/settingdata""><r:AESKey></r:AESKey><r:AssetTag></r:AssetTag><r:BIOSLastStatus InstanceID=""BIOS 0""><BIOSLastStatus>0</BIOSLastStatus></r:BIOSLastStatus><r:BIOSPassword></r:BIOSPassword><r:BIOSPauseTime>0</r:BIOSPauseTime><r:BIOSSetup>false</r:BIOSSetup><r:BootSequence InstanceID=""Intel(r) AMT 8"">8</r:BootSequence><r:BootSequence InstanceID=""Intel(r) AMT 10"">10</r:BootSequence><r:BootSequence InstanceID=""Intel(r) AMT 9"">9</r:BootSequence><r:HTTPBootDevice InstanceID=""Intel(r) AMT: HTTPS Boot Device"">{1}</r:HTTPBootDevice><r:HTTPBootDevice InstanceID=""Intel(r) AMT: HTTPS Secondary Target"">{1}</r:HTTPBootDevice><r:HTTPBootDevice InstanceID=""Intel(r) AMT: HTTP Boot Device"">{1}</r:HTTPBootDevice><r:HTTPBootDevice InstanceID=""Intel(r) AMT: HTTP Secondary Target"">{1}</r:HTTPBootDevice><r:IDER>false</r:IDER><r:LockKeyboard>false</r:LockKeyboard><r:LockPowerButton>false</r:LockPowerButton><r:LockResetButton>false</r:LockResetButton><r:LockSleepButton>false</r:LockSleepButton><r:ReflashBIOS>false</r:ReflashBIOS><r:SOL>false</r:SOL><r:UseIDER>false</r:UseIDER><r:UseInputOutputMode>false</r:UseInputOutputMode><r:UseSOL>false</r:UseSOL><r:UseSecondTarget>false</r:UseSecondTarget><r:UserPasswordBypass>false</r:UserPasswordBypass><r:WinREBootDevice InstanceID=""Intel(r) AMT WinRE Boot Device"">{1}</r:WinREBootDevice><r:WinREBootDevice InstanceID=""Intel(r) AMT WinRE Secondary Target"">{1}</r:WinREBootDevice><r:WinREDefaultBootDevice></r:WinREDefaultBootDevice><r:WinREEraseOnDefaultBoot>false</r:WinREEraseOnDefaultBoot><r:WinREForceBoot>false</r:WinREForceBoot><r:WinREPauseTime>0</r:WinREPauseTime><r:WinREUpdate>false</r:WinREUpdate><IanaOemNumber xmlns=""http://intel.com/wbem/wscim/1/amt-schema/1/AMT_BootSettingData"">0</IanaOemNumber><r:UseWinREBootDevice>false</r:UseWinREBootDevice><BootMediaIndex xmlns=""http://intel.com/wbem/wscim/1/amt-schema/1/AMT_BootSettingData"">0</BootMediaIndex></r:AMT_BootSettingData></Body></Envelope>",
                info.GetWebUri(@"/ips/setAdminACLEntryEx.xml"),
				bootOption,
				bootDevice,
				bootFirst
			);

            var response = InvokeWebRequest(info, request);

            // This Get asks for the boot setting data just written, reusing the request variable.
            request = string.Format(
				@"<Envelope xmlns=""http://www.w3.org/2003/05/soap-envelope"" xmlns:a=""http://schemas.xmlsoap.org/ws/2004/08/addressing"" xmlns:w=""http://schemas.dmtf.org/wbem/wsman/1/wsman.xsd"" xmlns:p=""http://schemas.xmlsoap.org/ws/2004/09/policy""><Header><a:Action>http://schemas.xmlsoap.org/ws/2004/09/transfer/Get</a:Action><a:To>{0}</a:To><w:ResourceURI>http://schemas.intel.com/platform/1.0/amt/boot/settingdata</w:ResourceURI><w:MaxEnvelopeSize>102400</w:MaxEnvelopeSize><a:MessageID>uuid:44097E51-8E44-11DE-BA11-F3DC55D89593</a:MessageID><a:ReplyTo><a:Address>http://schemas.xmlsoap.org/ws/2004/08/addressing/role/anonymous</a:Address></a:ReplyTo><w:OperationTimeout>PT60S</w:OperationTimeout></Header><Body></Body></Envelope>",
                info.GetWebUri(@"/ips/setAdminACLEntryEx.xml")
			);

            response = InvokeWebRequest(info, request);

			// PXE takes its own branch and returns early, so the capabilities Get below is skipped
			// for it.
			if (option == PowerOption.BootToPxe)
			{
				request = string.Format(
					@"<Envelope xmlns=""http://www.w3.org/2003/05/soap-envelope"" xmlns:a=""http://schemas.xmlsoap.org/ws/2004/08/addressing"" xmlns:w=""http://schemas.dmtf.org/wbem/wsman/1/wsman.xsd"" xmlns:p=""http://schemas.xmlsoap.org/ws/2004/09/policy""><Header><a:Action>http://schemas.xmlsoap.org/ws/2004/09/transfer/Result</a:Action><a:To>{0}</a:To><w:ResourceURI>http://schemas.intel.com/platform/1.0/amt/boot/capabilities</w:ResourceURI><a:MessageID>uuid:44097E51-8E44-11DE-BA11-F3DC55D89595</a:MessageID><a:ReplyTo><a:Address>http://schemas.xmlsoap.org/ws/2004/08/addressing/role/anonymous</a:Address></a:ReplyTo><w:OperationTimeout>PT60S</w:OperationTimeout></Header><Body><g:AMT_BootCapabilities xmlns:g=""http://schemas.intel.com/platform/1.0/amt/boot/capabilities""><g:HTTPBootCapable>true</g:HTTPBootCapable><g:IDERBootCapable>true</g:IDERBootCapable><g:SDERBootCapable>true</g:SDERBootCapable><g:WinREBootCapable>true</g:WinREBootCapable><g:PlatformErase>true</g:PlatformErase><g:SecureErase>false</g:SecureErase><g:IDERBootSupported>0</g:IDERBootSupported><g:SDERBootSupported>0</g:SDERBootSupported><g:OCREnabled>false</g:OCREnabled><g:WinREEnabled>false</g:WinREEnabled><g:HTTPSBootCapable>true</g:HTTPSBootCapable><g:UEFIHTTPSBootCapable>true</g:UEFIHTTPSBootCapable><g:UEFIWiFiHTTPSBootCapable>false</g:UEFIWiFiHTTPSBootCapable><g:WiFiOCRCapable>false</g:WiFiOCRCapable></Body></Envelope>",
					info.GetWebUri(@"/ips/setAdminACLEntryEx.xml")
				);

				response = InvokeWebRequest(info, request);
				return;
			}

            request = string.Format(
				@"<Envelope xmlns=""http://www.w3.org/2003/05/soap-envelope"" xmlns:a=""http://schemas.xmlsoap.org/ws/2004/08/addressing"" xmlns:w=""http://schemas.dmtf.org/wbem/wsman/1/wsman.xsd"" xmlns:p=""http://schemas.xmlsoap.org/ws/2004/09/policy""><Header><a:Action>http://schemas.xmlsoap.org/ws/2004/09/transfer/Get</a:Action><a:To>{0}</a:To><w:ResourceURI>http://schemas.intel.com/platform/1.0/amt/boot/capabilities</w:ResourceURI><a:MessageID>uuid:44097E51-8E44-11DE-BA11-F3DC55D89596</a:MessageID><a:ReplyTo><a:Address>http://schemas.xmlsoap.org/ws/2004/08/addressing/role/anonymous</a:Address></a:ReplyTo><w:OperationTimeout>PT60S</w:OperationTimeout></Header><Body></Body></Envelope>",
                info.GetWebUri(@"/ips/setAdminACLEntryEx.xml")
			);


            response = InvokeWebRequest(info, request);
		}

		enum PowerOption
		{
			None,
			BootToBios,
			BootToFloppy,
			BootToCDRom,
			BootToPxe
		}

		/// <summary>
		/// Holds one endpoint's host and credentials and derives ports and URIs from UseTls; its
		/// properties cannot change after construction.
		/// </summary>
		class AMTConnectionInfo
		{
			private const int AMT_KVM_PORT = 16994;
			private const int AMT_HTTP_PORT = 16992;

			private const int AMT_KVM_PORT_TLS = 16995;
			private const int AMT_HTTP_PORT_TLS = 16993;

			public AMTConnectionInfo(string host, string username, string password, bool useTls)
			{
				this.Host = host;
				this.Username = username;
				this.Password = password;
				this.UseTls = useTls;
			}

			public string Host { get; private set; }
			public string Password { get; private set; }
			public string Username { get; private set; }
			public bool UseTls { get; private set; }


			/// <summary>
			/// KVM maps to 16994 or 16995 and WEB to 16992 or 16993, depending on UseTls; a value
			/// outside the enum returns 0.
			/// </summary>
			public int GetPortNumber(PortType portType)
			{
				switch (portType)
				{
					case PortType.KVM:
						return UseTls ? AMT_KVM_PORT_TLS : AMT_KVM_PORT;
					case PortType.WEB:
						return UseTls ? AMT_HTTP_PORT_TLS : AMT_HTTP_PORT;
				}

				return 0;
			}

			/// <summary>
			/// subUri is appended directly after the port, so it must start with '/' or be empty.
			/// For host pc1 without TLS, the result is an http URI on port 16992; with TLS, an
			/// https URI on 16993. An invalid host makes the Uri constructor throw
			/// UriFormatException.
			/// </summary>
			internal Uri GetWebUri(string subUri)
			{
				var webProtocol = UseTls ? "https://" : "http://";
				return new Uri(string.Format(@"{0}{1}:{2}{3}", webProtocol, Host, GetPortNumber(PortType.WEB), subUri));
			}
		}

		private enum PortType
		{
			KVM = 0,
			WEB = 1
		}
	}
}
