using System;
using System.Runtime.InteropServices;
using nsoftware.Sys.Internal.Public;

namespace CloudStorage2
{
	/// <summary>
	/// The Windows security package calls (secur32.dll) of the NTLM/Negotiate authenticator:
	/// credentials, security context tokens, the context's user name and unsealing. Called only
	/// on Windows outside Mono (NtlmAuthenticator2.IsSystemSecurityAvailable).
	/// </summary>
	internal static partial class NativeMethods
	{
		private const int CredentialsInbound = 1;
		private const int CredentialsOutbound = 2;
		private const int IdentityUnicode = 2;
		private const int BufferData = 1;
		private const int BufferToken = 2;
		private const int BufferStream = 10;
		private const int AllocateMemory = 0x100;
		private const int NativeDataRepresentation = 0x10;
		private const int AttributeNames = 1;
		private const int ContinueNeeded = 0x90312;
		private const int WrapNoEncrypt = unchecked((int)0x80000001);

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct AuthIdentity
		{
			public string User;
			public int UserLength;
			public string Domain;
			public int DomainLength;
			public string Password;
			public int PasswordLength;
			public int Flags;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct SspiBuffer
		{
			public int Size;
			public int Type;
			public IntPtr Data;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct SspiBufferDesc
		{
			public int Version;
			public int Count;
			public IntPtr Buffers;
		}

		[DllImport("secur32.dll", CharSet = CharSet.Unicode, EntryPoint = "AcquireCredentialsHandleW")]
		private static extern int AcquireCredentialsHandle(string principal, string package, int credentialUse, IntPtr logonId, ref AuthIdentity authData, IntPtr getKey, IntPtr getKeyArgument, [In, Out] SecHandle credentials, out long expiry);

		[DllImport("secur32.dll", CharSet = CharSet.Unicode, EntryPoint = "AcquireCredentialsHandleW")]
		private static extern int AcquireCredentialsHandle(string principal, string package, int credentialUse, IntPtr logonId, IntPtr authData, IntPtr getKey, IntPtr getKeyArgument, [In, Out] SecHandle credentials, out long expiry);

		[DllImport("secur32.dll", CharSet = CharSet.Unicode, EntryPoint = "InitializeSecurityContextW")]
		private static extern int InitializeSecurityContext(SecHandle credentials, SecHandle context, string target, int flags, int reserved, int dataRepresentation, IntPtr input, int reserved2, [In, Out] SecHandle newContext, ref SspiBufferDesc output, out int attributes, out long expiry);

		[DllImport("secur32.dll", EntryPoint = "AcceptSecurityContext")]
		private static extern int AcceptSecurityContext(SecHandle credentials, SecHandle context, IntPtr input, int flags, int dataRepresentation, [In, Out] SecHandle newContext, ref SspiBufferDesc output, out int attributes, out long expiry);

		[DllImport("secur32.dll", CharSet = CharSet.Unicode, EntryPoint = "QueryContextAttributesW")]
		private static extern int QueryContextAttributes(SecHandle context, int attribute, out IntPtr buffer);

		[DllImport("secur32.dll", EntryPoint = "DecryptMessage")]
		private static extern int DecryptMessage(SecHandle context, ref SspiBufferDesc message, int sequence, out int qop);

		[DllImport("secur32.dll", EntryPoint = "FreeContextBuffer")]
		private static extern int FreeContextBuffer(IntPtr buffer);

		/// <summary>Releases the security context and the credentials.</summary>
		internal static void ReleaseContext(ref object credentials, ref object context)
		{
			if (context is SecHandle) WinSSL.DeleteSecurityContext((SecHandle)context);
			if (credentials is SecHandle) SecurityBase.FreeCredentialsHandle((SecHandle)credentials);
			context = null;
			credentials = null;
		}

		/// <summary>
		/// The next token of the handshake for the package (NTLM, Negotiate, Kerberos) and target,
		/// from the peer's token (none for the first). Without user and password the logged-on
		/// user's credentials are used. Channel bindings are not passed.
		/// </summary>
		internal static byte[] NextHandshakeToken(string package, string target, string user, string domain, string password, byte[] token, bool serverSide, ref object credentials, ref object context, object channel, bool extendedProtection, int contextFlags, TextBuilder trace)
		{
			long expiry;
			int status;
			if (credentials == null)
			{
				SecHandle handle = new SecHandle();
				int use = serverSide ? CredentialsInbound : CredentialsOutbound;
				if (!string.IsNullOrEmpty(user) || !string.IsNullOrEmpty(password))
				{
					AuthIdentity identity = new AuthIdentity();
					identity.User = user ?? "";
					identity.UserLength = identity.User.Length;
					identity.Domain = domain ?? "";
					identity.DomainLength = identity.Domain.Length;
					identity.Password = password ?? "";
					identity.PasswordLength = identity.Password.Length;
					identity.Flags = IdentityUnicode;
					status = AcquireCredentialsHandle(null, package, use, IntPtr.Zero, ref identity, IntPtr.Zero, IntPtr.Zero, handle, out expiry);
				}
				else
				{
					status = AcquireCredentialsHandle(null, package, use, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, handle, out expiry);
				}
				if (status != 0) throw new CryptoException(status, "AcquireCredentialsHandle failed: " + NSSystem.FormatMessage(status));
				credentials = handle;
			}
			SecHandle newContext = context as SecHandle ?? new SecHandle();
			GCHandle tokenPin = GCHandle.Alloc(token ?? CryptoBase.EmptyBytes, GCHandleType.Pinned);
			IntPtr inputBuffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SspiBuffer)));
			IntPtr input = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SspiBufferDesc)));
			IntPtr outputBuffer = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SspiBuffer)));
			try
			{
				SspiBuffer inToken = new SspiBuffer();
				inToken.Size = token == null ? 0 : token.Length;
				inToken.Type = BufferToken;
				inToken.Data = tokenPin.AddrOfPinnedObject();
				Marshal.StructureToPtr(inToken, inputBuffer, false);
				SspiBufferDesc inDesc = new SspiBufferDesc();
				inDesc.Count = 1;
				inDesc.Buffers = inputBuffer;
				Marshal.StructureToPtr(inDesc, input, false);
				SspiBuffer outToken = new SspiBuffer();
				outToken.Type = BufferToken;
				Marshal.StructureToPtr(outToken, outputBuffer, false);
				SspiBufferDesc outDesc = new SspiBufferDesc();
				outDesc.Count = 1;
				outDesc.Buffers = outputBuffer;
				int attributes;
				bool first = token == null || token.Length == 0;
				int flags = contextFlags | AllocateMemory;
				if (serverSide)
				{
					status = AcceptSecurityContext((SecHandle)credentials, context as SecHandle, input, flags, NativeDataRepresentation, newContext, ref outDesc, out attributes, out expiry);
				}
				else
				{
					status = InitializeSecurityContext((SecHandle)credentials, context as SecHandle, target, flags, 0, NativeDataRepresentation, first ? IntPtr.Zero : input, 0, newContext, ref outDesc, out attributes, out expiry);
				}
				if (trace != null) trace.Add("\tSSPI status: ").Add(status.ToString("X8")).Add("\r\n");
				if (status != 0 && status != ContinueNeeded) throw new CryptoException(status, "The security package refused the token: " + NSSystem.FormatMessage(status));
				context = newContext;
				outToken = (SspiBuffer)Marshal.PtrToStructure(outputBuffer, typeof(SspiBuffer));
				byte[] result = new byte[outToken.Size];
				if (outToken.Data != IntPtr.Zero)
				{
					Marshal.Copy(outToken.Data, result, 0, outToken.Size);
					FreeContextBuffer(outToken.Data);
				}
				return result;
			}
			finally
			{
				tokenPin.Free();
				Marshal.FreeHGlobal(inputBuffer);
				Marshal.FreeHGlobal(input);
				Marshal.FreeHGlobal(outputBuffer);
			}
		}

		/// <summary>The user name of the established context, or "".</summary>
		internal static string GetContextUserName(object context, object credentials)
		{
			SecHandle handle = context as SecHandle;
			if (handle == null) return "";
			IntPtr names;
			if (QueryContextAttributes(handle, AttributeNames, out names) != 0 || names == IntPtr.Zero) return "";
			try
			{
				IntPtr name = Marshal.ReadIntPtr(names);
				return name == IntPtr.Zero ? "" : Marshal.PtrToStringUni(name);
			}
			finally
			{
				FreeContextBuffer(names);
			}
		}

		/// <summary>Unseals a message of the context; confidential tells whether it was encrypted.</summary>
		internal static byte[] UnsealMessage(object context, byte[] buffer, int offset, ref bool confidential)
		{
			byte[] stream = new byte[buffer.Length - offset];
			Array.Copy(buffer, offset, stream, 0, stream.Length);
			GCHandle pin = GCHandle.Alloc(stream, GCHandleType.Pinned);
			int size = Marshal.SizeOf(typeof(SspiBuffer));
			IntPtr buffers = Marshal.AllocHGlobal(2 * size);
			try
			{
				SspiBuffer streamBuffer = new SspiBuffer();
				streamBuffer.Size = stream.Length;
				streamBuffer.Type = BufferStream;
				streamBuffer.Data = pin.AddrOfPinnedObject();
				Marshal.StructureToPtr(streamBuffer, buffers, false);
				SspiBuffer dataBuffer = new SspiBuffer();
				dataBuffer.Type = BufferData;
				Marshal.StructureToPtr(dataBuffer, buffers + size, false);
				SspiBufferDesc message = new SspiBufferDesc();
				message.Count = 2;
				message.Buffers = buffers;
				int qop;
				int status = DecryptMessage((SecHandle)context, ref message, 0, out qop);
				if (status != 0) throw new CryptoException(status, "The message could not be unsealed: " + NSSystem.FormatMessage(status));
				confidential = qop != WrapNoEncrypt;
				dataBuffer = (SspiBuffer)Marshal.PtrToStructure(buffers + size, typeof(SspiBuffer));
				byte[] result = new byte[dataBuffer.Size];
				Marshal.Copy(dataBuffer.Data, result, 0, dataBuffer.Size);
				return result;
			}
			finally
			{
				pin.Free();
				Marshal.FreeHGlobal(buffers);
			}
		}
	}
}
