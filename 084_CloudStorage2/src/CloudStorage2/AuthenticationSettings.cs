using CloudStorage2;
using System;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Net.Sockets;

#pragma warning disable 109, 1591, 618

namespace CloudStorage2 {
	#region Attributes.cs

		/// <summary>
		/// The string settings each live in their own TextBuilder3 and are reached only through the
		/// Get and Set pairs, while the mechanism is a plain int.
		/// </summary>
		internal sealed class AuthenticationSettings : ICloneable {
		private int authMechanism;

		public void ResetAll() {
			userName.K();
			password.K();
			source.K();
			serviceName.K();
			// Zero is the lowest value SetAuthMechanism accepts, so the reset state is still one
			// it would allow.
			authMechanism = 0;
			authSource.K();
			properties.K();
			authProperties.K();
			extraValues.K();
			options.K();
		}

		public string GetUserName() {
			return userName.t();
		}

		public void SetUserName(string value) {
			userName.y(value);
		}

		public string GetPassword() {
			return password.t();
		}

		public void SetPassword(string value) {
			password.y(value);
		}

		public string GetSource() {
			return source.t();
		}

		public void SetSource(string value) {
			source.y(value);
		}

		public string GetServiceName() {
			return serviceName.t();
		}

		public void SetServiceName(string value) {
			serviceName.y(value);
		}

		public int GetAuthMechanism() {
			return authMechanism;
		}

		public void SetAuthMechanism(int value) {
			// Only 0 through 5 are accepted; anything outside that range throws CodecException
			// with code 202 and leaves the current mechanism unchanged.
			if (value < 0 || value > 5) throw new CodecException(202, "Invalid AuthMechanism, must be 0, 1, 2, 3, 4, or 5.");
			authMechanism = value;
		}

		public string GetAuthSource() {
			return authSource.t();
		}

		public void SetAuthSource(string value) {
			authSource.y(value);
		}

		public string GetProperties() {
			return properties.t();
		}

		public void SetProperties(string value) {
			properties.y(value);
		}

		public string GetAuthProperties() {
			return authProperties.t();
		}

		public void SetAuthProperties(string value) {
			authProperties.y(value);
		}

		public string GetExtraValues() {
			return extraValues.t();
		}

		public void SetExtraValues(string value) {
			extraValues.y(value);
		}

		public string GetOptions() {
			return options.t();
		}

		public void SetOptions(string value) {
			options.y(value);
		}

		/// <summary>
		/// MemberwiseClone copies the fields, and each TextBuilder3 is then copied into a new
		/// instance, so a later Set on either object does not show up in the other.
		/// </summary>
		public Object Clone() {
			AuthenticationSettings copy = (AuthenticationSettings)this.MemberwiseClone();
			copy.userName = CopyOf(userName);
			copy.password = CopyOf(password);
			copy.source = CopyOf(source);
			copy.serviceName = CopyOf(serviceName);
			copy.authSource = CopyOf(authSource);
			copy.properties = CopyOf(properties);
			copy.authProperties = CopyOf(authProperties);
			copy.extraValues = CopyOf(extraValues);
			copy.options = CopyOf(options);
			return copy;
		}

		private static TextBuilder3 CopyOf(TextBuilder3 original) {
			TextBuilder3 result = new TextBuilder3();
			result.y(original.t());
			return result;
		}

		private TextBuilder3 userName = new TextBuilder3();
		private TextBuilder3 password = new TextBuilder3();
		private TextBuilder3 source = new TextBuilder3();
		private TextBuilder3 serviceName = new TextBuilder3();
		private TextBuilder3 authSource = new TextBuilder3();
		private TextBuilder3 properties = new TextBuilder3();
		private TextBuilder3 authProperties = new TextBuilder3();
		private TextBuilder3 extraValues = new TextBuilder3();
		private TextBuilder3 options = new TextBuilder3();
	}

	#endregion
}
