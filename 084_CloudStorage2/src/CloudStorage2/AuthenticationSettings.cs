/*
 * Holds a set of authentication settings: nine text values and one integer mechanism code, each
 * reached through a paired Get and Set method. Each text value lives in its own TextBuilder3, read
 * with AsString and written with SetTo. ResetAll calls Reset on every builder and puts the
 * mechanism back to 0. Clone gives an independent copy, so settings can be duplicated and then
 * changed without affecting the original.
 */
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

		internal sealed class AuthenticationSettings : ICloneable {
		/// <summary>
		/// Starts at 0, the same value ResetAll restores; SetAuthMechanism keeps it in the range 0
		/// to 5.
		/// </summary>
		private int authMechanism;

		public void ResetAll() {
			userName.Reset();
			password.Reset();
			source.Reset();
			serviceName.Reset();
			authMechanism = 0;
			authSource.Reset();
			properties.Reset();
			authProperties.Reset();
			extraValues.Reset();
			options.Reset();
		}

		public string GetUserName() {
			return userName.AsString();
		}

		public void SetUserName(string value) {
			userName.SetTo(value);
		}

		public string GetPassword() {
			return password.AsString();
		}

		public void SetPassword(string value) {
			password.SetTo(value);
		}

		public string GetSource() {
			return source.AsString();
		}

		public void SetSource(string value) {
			source.SetTo(value);
		}

		public string GetServiceName() {
			return serviceName.AsString();
		}

		public void SetServiceName(string value) {
			serviceName.SetTo(value);
		}

		public int GetAuthMechanism() {
			return authMechanism;
		}

		public void SetAuthMechanism(int value) {
			// Both ends are inclusive, so 0 and 5 pass, while -1 or 6 throws CodecException with
			// code 202 and leaves the stored value unchanged.
			if (value < 0 || value > 5) throw new CodecException(202, "Invalid AuthMechanism, must be 0, 1, 2, 3, 4, or 5.");
			authMechanism = value;
		}

		public string GetAuthSource() {
			return authSource.AsString();
		}

		public void SetAuthSource(string value) {
			authSource.SetTo(value);
		}

		public string GetProperties() {
			return properties.AsString();
		}

		public void SetProperties(string value) {
			properties.SetTo(value);
		}

		public string GetAuthProperties() {
			return authProperties.AsString();
		}

		public void SetAuthProperties(string value) {
			authProperties.SetTo(value);
		}

		public string GetExtraValues() {
			return extraValues.AsString();
		}

		public void SetExtraValues(string value) {
			extraValues.SetTo(value);
		}

		public string GetOptions() {
			return options.AsString();
		}

		public void SetOptions(string value) {
			options.SetTo(value);
		}

		/// <summary>
		/// MemberwiseClone copies the fields, and each TextBuilder3 is then copied into a new
		/// instance, so a later Set on either object does not show up in the other.
		/// </summary>
		public Object Clone() {
			// authMechanism is an int and is copied here by value, but the builder fields still
			// point at this object's instances until the lines below replace them.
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

		/// <summary>
		/// The copy goes through AsString, so the new builder holds exactly what AsString returns
		/// for the original.
		/// </summary>
		private static TextBuilder3 CopyOf(TextBuilder3 original) {
			TextBuilder3 result = new TextBuilder3();
			result.SetTo(original.AsString());
			return result;
		}

		/// <summary>
		/// Each builder is created along with the object, so the getters can be called before any
		/// setter.
		/// </summary>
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
