namespace nsoftware.async.CloudStorage {
	using System;
	using System.ComponentModel;
	using System.Threading;
	using System.Runtime.CompilerServices;
	using System.Text;
	using CloudStorage2;

	/// <summary>
	///   The AmazonS3 component provides for easy manipulation of the Amazon S3 Cloud Storage Service.
	/// </summary>
	/// <remarks>
	///   AmazonS3 provides a simple interface for common AmazonS3 operations.  Primary among these operations are the listing  and transferring of buckets and objects.
	/// </remarks>
	public partial class AmazonS3
    : System.ComponentModel.Component , ICloudStorageClient, IFragmentListEvents, IObjectListEvents , IProgressEvents, ISslEvents {
		private sealed partial class UploadPartStateMachine : IAsyncStateMachine {
			/// <summary>
			/// Compiler-style async state machine: State 0 means suspended on the guard wait, 1
			/// means suspended on the upload, -1 means running, and -2 means finished.
			/// </summary>
			void IAsyncStateMachine.MoveNext() {
				int state = State;
				try {
					// The runtime check runs only on the first entry, not when resuming after an
					// await.
					if (state != 0 && state != 1) Owner.RTKCheck();
					try {
						try {
							TaskAwaiter uploadAwaiter;
							if (state != 1) {
								if (state == 0) {
									TaskAwaiter guardAwaiter = awaiter;
									awaiter = default(TaskAwaiter);
									// The state is set back to -1 before GetResult, and guardHeld
									// only after it, so a cancelled wait is not released.
									State = state = -1;
									guardAwaiter.GetResult();
									guardHeld = true;
								} else if (!Owner.disposed) {
									// When the owner is disposed, the guard is never awaited, and
									// the finally block does not release it either.
									TaskAwaiter guardAwaiter = Owner.UploadPartGuard.WaitAsync(cancellationToken).GetAwaiter();
									if (!guardAwaiter.IsCompleted) {
										State = state = 0;
										awaiter = guardAwaiter;
										UploadPartStateMachine machine = this;
										// Returning here skips the finally release, because state
										// is 0 and not negative, so the guard stays held across
										// the suspension.
										Builder.AwaitUnsafeOnCompleted(ref guardAwaiter, ref machine);
										return;
									}
									guardAwaiter.GetResult();
									guardHeld = true;
								}
								// The caller's token is attached before the upload starts, and the
								// finally block resets it to None afterwards.
								Owner.obj.UseCancellationToken(cancellationToken);
								uploadAwaiter = Owner.obj.UploadPartAsync(objectName, partNumber, uploadId).GetAwaiter();
								if (!uploadAwaiter.IsCompleted) {
									State = state = 1;
									awaiter = uploadAwaiter;
									UploadPartStateMachine machine = this;
									Builder.AwaitUnsafeOnCompleted(ref uploadAwaiter, ref machine);
									return;
								}
							} else {
								uploadAwaiter = awaiter;
								awaiter = default(TaskAwaiter);
								State = state = -1;
							}
							uploadAwaiter.GetResult();
						} catch (CodecException ex) {
							exception = ex;
							// This may raise a cancellation exception instead, so a cancelled
							// upload does not surface as a CloudStorageException.
							Owner.CheckCancelException(exception);
							throw new CloudStorageException(exception, "AmazonS3");
						}
					} finally {
						// A negative state means the method is finishing rather than suspending.
						// Only then, and only once the wait succeeded, are the token reset and the
						// guard released, so each successful wait is paired with exactly one release.
						if (state < 0 && guardHeld) {
							Owner.obj.UseCancellationToken(CancellationToken.None);
							if (!Owner.disposed) Owner.UploadPartGuard.Release();
						}
					}
				} catch (Exception ex) {
					State = -2;
					Builder.SetException(ex);
					return;
				}
				State = -2;
				Builder.SetResult();
			}

			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine) {
			}
		}
    }

}
namespace nsoftware.async.CloudStorage {
	using System;
	using System.ComponentModel;
	using CloudStorage2;

	/// <summary>
	/// Runtime licensing reads the saved key. Otherwise the key is looked up and saved into the
	/// context.
	/// </summary>
	sealed class AmazonS3ExtraValues : LicenseProvider {
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
			LicenseKey license = null;
			// With no context there is nothing to read or save, so no license is returned.
			if (context == null) return null;

			if (context.UsageMode == LicenseUsageMode.Runtime) {
				string resource = null;


				try {
					// A security exception here leaves resource null, and the method falls through
					// to the lookup below.
					resource = context.GetSavedLicenseKey(type, (System.Reflection.Assembly)null);
				} catch (System.Security.SecurityException) {
					// License resource errors ignored
				}

				if (resource != null) {
					// The appended NUL terminates the key bytes, which are encoded with the system
					// default code page.
					license = new LicenseKey(System.Text.Encoding.Default.GetBytes(resource + "\0"));
					// This assumes the instance is an AmazonS3; any other type throws
					// InvalidCastException.
					AmazonS3 aT = (AmazonS3)instance;
					aT.RuntimeLicense = resource;
				}

				if (license != null) return license;
			}


			if (license == null) {
				var lP = (string)null;

                int tT = 0;
                // Any failure leaves lP null, so nothing is saved into the context.
                try { lP = LicenseHelper.F(16, type, ref tT); } catch (Exception) {}
				if (lP != null) context.SetSavedLicenseKey(type, lP);
			}

			return new LicenseKey(null);
		}
	}
} // end namespace
