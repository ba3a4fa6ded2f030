/*
 * Wraps a native security credentials handle so it is freed at most once, either by an explicit
 * Dispose or by the finalizer. Configure stores the settings the handle was made for, and Matches
 * compares a requested set of settings against them, so a caller can tell whether an existing
 * handle fits a new request.
 */
using System;
using CloudStorage2;
namespace CloudStorage2 {
    internal sealed class CredentialHandle : IDisposable {

    private int          protocols;
    private bool         isServer;
    private bool         useMachineStore;
    private bool         manualValidation;
    private int          cipherStrength;
    private string       certStore;
    private string       certSubject;
    private nint         certContext;
    /// <summary>
    /// Owned by this object. It becomes null once freed.
    /// </summary>
    private nsoftware.Sys.Internal.Public.SecHandle handle = null;

    /// <summary>
    /// Initializes a new object.
    /// </summary>
    public CredentialHandle(nsoftware.Sys.Internal.Public.SecHandle credentials) {
      handle = credentials;
    }

    ~CredentialHandle() {
      Dispose(false);
    }

    public nsoftware.Sys.Internal.Public.SecHandle GetHandle() {
        return handle;
    }

    private bool disposed = false;

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// The disposed flag makes later calls do nothing. Errors from FreeCredentialsHandle are
    /// swallowed, and the finally block still nulls the handle, so a failed release is never
    /// retried.
    /// </summary>
    private void Dispose(bool disposing) {
      if (!disposed) {
          // Release the native data to avoid possible native memory leaks
          if (handle != null) {
              try {
                  nsoftware.Sys.Internal.Public.SecurityBase.FreeCredentialsHandle(handle);
              } catch {}
              finally {
                  handle = null;
              }
          }
      }
      disposed = true;
    }

    /// <summary>
    /// Two wrappers are equal only when both still hold handles with the same dwLower and dwUpper
    /// pair. Once its handle has been freed, an object equals nothing, not even itself.
    /// </summary>
    public override bool Equals(object oLhs) {
      if (oLhs == null || !(oLhs is CredentialHandle)) {
        return false;
      }
      else {
        CredentialHandle oRhs = (CredentialHandle) oLhs;
        if ((handle == null) || (oRhs.GetHandle() == null)) {
          return false;
        }
        else {
          return handle.dwLower == oRhs.GetHandle().dwLower &&
                 handle.dwUpper == oRhs.GetHandle().dwUpper;
        }
      }
    }

    public override int GetHashCode() {
      return base.GetHashCode();
    }

    /// <summary>
    /// Only records the settings for Matches and leaves the native handle unchanged.
    /// </summary>
    public void Configure(int protocolValue, bool server, bool machineStore, bool manual, int strength, string store, string subject, nint context) {
      protocols = protocolValue;
      isServer = server;
      useMachineStore = machineStore;
      manualValidation = manual;
      cipherStrength = strength;
      certStore = store;
      certSubject = subject;
      certContext = context;
    }

    public bool Matches(int protocolValue, bool server, bool machineStore, bool manual, int strength, string store, string subject, IntPtr context) {
      return protocols == protocolValue      &&
             isServer == server              &&
             useMachineStore == machineStore &&
             manualValidation == manual      &&
             cipherStrength == strength      &&
           ((certStore == null && store == null) || (certStore != null && certStore.Equals(store))) &&
           ((certSubject == null && subject == null) || (certSubject != null && certSubject.Equals(subject))) &&
             certContext == context;
    }
  }
}
