/*
 * Runs certificate verification through CertificateValidator asynchronously.
 * LoadKeyWithOptionsAsync turns the options bits into a revocation-mode value, passes each
 * argument to one validator setter, and returns the uint from VerifyCertificateAsync.
 * LoadKeyWithIndexAsync fills in defaults. The three nested classes drive the same calls through
 * IAsyncStateMachine by hand: ConvertStateMachine goes through LoadKeyWithIndexAsync with options
 * 0, ImportStateMachine calls LoadKeyWithOptionsAsync with the same defaults, and
 * CertificateBuildStateMachine repeats the body of LoadKeyWithOptionsAsync. All three share one
 * protocol: any State other than 0 starts the call, 0 means resuming from an awaiter saved in a
 * field, and -2 marks completion, with the result or exception handed to Builder.
 */
using System;
using System.Runtime.CompilerServices;

namespace CloudStorage2
{
	internal sealed partial class CertificateIssuer
	{
		/// <summary>
		/// Configures a CertificateValidator from the arguments and awaits its verification of the
		/// certificate; certificates and keys receive its texts. Options bits 1 and 2 are
		/// exclusive, as are bits 4 and 8, and the lower bit wins (15 maps to 256 | 1024).
		/// </summary>
		public static async System.Threading.Tasks.Task<uint> LoadKeyWithOptionsAsync(Certificate2 source, string path, string password, string subject, string friendlyName, int keyFlags, string[] certificates, string[] keys, int options, bool persist, string label)
		{
			// Bits 1/2 and bits 4/8 each choose one of two values. For example, options 6 gives
			// 512 | 1024 = 1536, and options 0 gives 0.
			int mappedFlags = 0;
			if ((options & 1) != 0)
				mappedFlags |= 256;
			else if ((options & 2) != 0)
				mappedFlags |= 512;
			if ((options & 4) != 0)
				mappedFlags |= 1024;
			else if ((options & 8) != 0)
				mappedFlags |= 2048;
			// Argument and setter names differ: path feeds SetIntermediateStorePath, password
			// SetTrustedStorePath, subject SetExcludedNames, friendlyName SetSystemStoreName,
			// persist SetIncludeSystemStore and label SetApplicationPolicy.
			CertificateValidator importer = new CertificateValidator();
			importer.SetIntermediateStorePath(path);
			importer.SetTrustedStorePath(password);
			importer.SetExcludedNames(subject);
			importer.SetSystemStoreName(friendlyName);
			importer.SetValidationFlags(keyFlags);
			importer.SetRevocationMode(mappedFlags);
			importer.SetIncludeSystemStore(persist);
			importer.SetApplicationPolicy(label);
			// Native verification follows the process-wide CryptoProviderBase.usePlatformSecurity
			// flag rather than an argument.
			importer.SetUseNativeVerifier(CryptoProviderBase.usePlatformSecurity);
			return await importer.VerifyCertificateAsync(source, certificates, keys);
		}

		/// <summary>LoadKeyWithOptionsAsync with no subject or label and the store included.</summary>
		public static System.Threading.Tasks.Task<uint> LoadKeyWithIndexAsync(Certificate2 source, string path, string password, string name, int flags, string[] certificates, string[] keys, int options)
		{
			return LoadKeyWithOptionsAsync(source, path, password, "", name, flags, certificates, keys, options, true, "");
		}

		private sealed partial class ConvertStateMachine
		{
			public int State;
			public AsyncTaskMethodBuilder<uint> Builder;
			public Certificate2 Source;
			public string Input;
			public string Password;
			public string Alias;
			public int Flags;
			public string[] Certificates;
			public string[] Extras;
			private uint Result;
			private TaskAwaiter<uint> Awaiter;
		}

		private sealed partial class ConvertStateMachine : IAsyncStateMachine
		{
			void IAsyncStateMachine.MoveNext()
			{
				int num = State;
				uint result;
				try
				{
					TaskAwaiter<uint> awaiter;
					if (num != 0)
					{
						// Options is fixed at 0 here, so the mapped revocation value passed to the
						// validator is 0.
						awaiter = CertificateIssuer.LoadKeyWithIndexAsync(Source, Input, Password, this.Alias, Flags, Certificates, Extras, 0).GetAwaiter();
						// If the task is still running, the awaiter is saved and this machine is
						// registered as the continuation. The next MoveNext then enters the State
						// 0 branch.
						if (!awaiter.IsCompleted)
						{
							State = num = 0;
							Awaiter = awaiter;
							CertificateIssuer.ConvertStateMachine stateMachine = this;
							Builder.AwaitUnsafeOnCompleted(ref awaiter, ref stateMachine);
							return;
						}
					}
					else
					{
						// On resume the saved awaiter is taken back and the field reset so it no
						// longer holds the task, and State -1 marks the machine as running.
						awaiter = Awaiter;
						Awaiter = default(TaskAwaiter<uint>);
						State = num = -1;
					}
					Result = awaiter.GetResult();
					result = Result;
				}
				catch (Exception exception)
				{
					// A fault from the call or from GetResult completes the task with that
					// exception, and State -2 marks the machine finished.
					State = -2;
					Builder.SetException(exception);
					return;
				}
				State = -2;
				Builder.SetResult(result);
			}

			/// <summary>
			/// Left empty because the machine is a class. This method matters only for struct state
			/// machines.
			/// </summary>
			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
			{
			}
		}

		/// <summary>
		/// Follows the same flow as ConvertStateMachine, but passes the caller's Options through,
		/// with empty subject and label and the system store included.
		/// </summary>
		private sealed class ImportStateMachine : IAsyncStateMachine
		{
			public int State;

			public AsyncTaskMethodBuilder<uint> Builder;
			public Certificate2 Source;
			public string Path;
			public string Password;
			public string Name;
			public int Flags;
			public string[] Certificates;
			public string[] Keys;
			public int Options;
			private uint Result;
			private TaskAwaiter<uint> Awaiter;

			
			public ImportStateMachine()
			{
			}

			void IAsyncStateMachine.MoveNext()
			{
				int num = State;
				uint result;
				try
				{
					TaskAwaiter<uint> awaiter;
					if (num != 0)
					{
						awaiter = CertificateIssuer.LoadKeyWithOptionsAsync(this.Source, Path, Password, "", Name, Flags, this.Certificates, this.Keys, Options, true, "").GetAwaiter();
						if (!awaiter.IsCompleted)
						{
							State = num = 0;
							Awaiter = awaiter;
							CertificateIssuer.ImportStateMachine stateMachine = this;
							Builder.AwaitUnsafeOnCompleted(ref awaiter, ref stateMachine);
							return;
						}
					}
					else
					{
						awaiter = Awaiter;
						Awaiter = default(TaskAwaiter<uint>);
						State = num = -1;
					}
					Result = awaiter.GetResult();
					result = Result;
				}
				catch (Exception exception)
				{
					State = -2;
					Builder.SetException(exception);
					return;
				}
				State = -2;
				Builder.SetResult(result);
			}

			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
			{
			}
		}

		/// <summary>
		/// Performs LoadKeyWithOptionsAsync's work inline. MappedFlags and Importer are fields so
		/// they survive a suspension.
		/// </summary>
		private sealed class CertificateBuildStateMachine : IAsyncStateMachine
		{
			public int State;

			public AsyncTaskMethodBuilder<uint> Builder;
			public Certificate2 Source;
			public string Path;
			public string Password;
			public string Subject;
			public string FriendlyName;
			public int KeyFlags;
			public string[] Certificates;
			public string[] Keys;
			public int Options;
			public bool Persist;
			public string Label;
			
			private int MappedFlags;
			private CertificateValidator Importer;
			private uint Result;
			private TaskAwaiter<uint> Awaiter;
			
			public CertificateBuildStateMachine()
			{
			}

			void IAsyncStateMachine.MoveNext()
			{
				int num = State;
				uint result;
				try
				{
					TaskAwaiter<uint> awaiter;
					if (num != 0)
					{
						// Uses the same mapping. For example, options 10 sets 512 from bit 2 and
						// 2048 from bit 8, giving 2560.
						MappedFlags = 0;
						if ((Options & 1) != 0)
						{
							MappedFlags |= 256;
						}
						else if ((Options & 2) != 0)
						{
							MappedFlags |= 512;
						}
						if ((Options & 4) != 0)
						{
							MappedFlags |= 1024;
						}
						else if ((Options & 8) != 0)
						{
							MappedFlags |= 2048;
						}
						Importer = new CertificateValidator();
						Importer.SetIntermediateStorePath(this.Path);
						Importer.SetTrustedStorePath(Password);
						Importer.SetExcludedNames(this.Subject);
						Importer.SetSystemStoreName(FriendlyName);
						Importer.SetValidationFlags(KeyFlags);
						Importer.SetRevocationMode(MappedFlags);
						Importer.SetIncludeSystemStore(Persist);
						Importer.SetApplicationPolicy(Label);
						Importer.SetUseNativeVerifier(CryptoProviderBase.usePlatformSecurity);
						awaiter = Importer.VerifyCertificateAsync(Source, Certificates, Keys).GetAwaiter();
						if (!awaiter.IsCompleted)
						{
							State = num = 0;
							Awaiter = awaiter;
							CertificateIssuer.CertificateBuildStateMachine stateMachine = this;
							Builder.AwaitUnsafeOnCompleted(ref awaiter, ref stateMachine);
							return;
						}
					}
					else
					{
						awaiter = Awaiter;
						Awaiter = default(TaskAwaiter<uint>);
						State = num = -1;
					}
					Result = awaiter.GetResult();
					result = Result;
				}
				catch (Exception exception)
				{
					State = -2;
					// Importer is dropped on both completion paths so the finished machine no
					// longer references the validator.
					Importer = null;
					Builder.SetException(exception);
					return;
				}
				State = -2;
				Importer = null;
				Builder.SetResult(result);
			}

			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
			{
			}
		}
	}
}
