/*
 * Opens CNG algorithm handles for SHA-1/256/384/512, in plain and HMAC forms, on first request and
 * reuses them afterwards; the finalizer closes them. Callers ask by exact name.
 * OpenAlgorithmProvider first tries with a reusable-hash flag and falls back without it, and it
 * records that fallback in providerFlagsEnabled for callers to read.
 */
using System;
namespace CloudStorage2 {
internal sealed class HashProviderCache {
    /// <summary>
    /// Runs only at finalization. Each handle that is still non-zero is closed and zeroed, and
    /// handles never requested are skipped.
    /// </summary>
    ~HashProviderCache()
    {
      if (hmacSha1Provider != IntPtr.Zero)
      {
        BCryptNative.CloseAlgorithm(hmacSha1Provider, 0);
        hmacSha1Provider = IntPtr.Zero;
      }
      if (hmacSha256Provider != IntPtr.Zero)
      {
        BCryptNative.CloseAlgorithm(hmacSha256Provider, 0);
        hmacSha256Provider = IntPtr.Zero;
      }
      if (hmacSha384Provider != IntPtr.Zero)
      {
        BCryptNative.CloseAlgorithm(hmacSha384Provider, 0);
        hmacSha384Provider = IntPtr.Zero;
      }
      if (this.hmacSha512Provider != IntPtr.Zero)
      {
        BCryptNative.CloseAlgorithm(this.hmacSha512Provider, 0);
        this.hmacSha512Provider = IntPtr.Zero;
      }
      if (sha1Provider != IntPtr.Zero)
      {
        BCryptNative.CloseAlgorithm(sha1Provider, 0);
        sha1Provider = IntPtr.Zero;
      }
      if (sha256Provider != IntPtr.Zero)
      {
        BCryptNative.CloseAlgorithm(sha256Provider, 0);
        sha256Provider = IntPtr.Zero;
      }
      if (sha384Provider != IntPtr.Zero)
      {
        BCryptNative.CloseAlgorithm(sha384Provider, 0);
        sha384Provider = IntPtr.Zero;
      }
      if (sha512Provider != IntPtr.Zero)
      {
        BCryptNative.CloseAlgorithm(sha512Provider, 0);
        sha512Provider = IntPtr.Zero;
      }
    }

    public bool GetProviderFlagsEnabled() {
      return providerFlagsEnabled;
    }

    /// <summary>
    /// Lets callers reset or override the flag that OpenAlgorithmProvider clears on fallback. It
    /// does not reopen any handle.
    /// </summary>
    public void SetProviderFlagsEnabled(bool a) {
      providerFlagsEnabled = a;
    }

    /// <summary>
    /// Matching is exact and case-sensitive. "SHA256" opens an HMAC handle on the first call and
    /// returns that same handle later, while "sha256" or "MD5" returns IntPtr.Zero without opening
    /// anything, so callers must check for zero.
    /// </summary>
    public IntPtr GetHmacProvider(string a) {
      if (a == "SHA1") {
          if (hmacSha1Provider == IntPtr.Zero) {
              OpenAlgorithmProvider(BCryptNative.Sha1Algorithm, true, out hmacSha1Provider);
          }
          return hmacSha1Provider;
      }
      else if (a == "SHA256") {
          if (hmacSha256Provider == IntPtr.Zero) {
              OpenAlgorithmProvider(BCryptNative.Sha256Algorithm, true, out hmacSha256Provider);
          }
          return hmacSha256Provider;
      }
      else if (a == "SHA384") {
          if (hmacSha384Provider == IntPtr.Zero) {
              OpenAlgorithmProvider(BCryptNative.Sha384Algorithm, true, out hmacSha384Provider);
          }
          return hmacSha384Provider;
      }
      else if (a == "SHA512") {
          if (this.hmacSha512Provider == IntPtr.Zero) {
              OpenAlgorithmProvider(BCryptNative.Sha512Algorithm, true, out this.hmacSha512Provider);
          }
          return this.hmacSha512Provider;
      }
      return IntPtr.Zero;
    }

    /// <summary>
    /// Uses the same lookup as GetHmacProvider but keeps plain hash handles in separate fields, so
    /// an HMAC handle and a plain handle for one algorithm can exist side by side.
    /// </summary>
    public IntPtr GetHashProvider(string a) {
      if (a == "SHA1") {
          if (sha1Provider == IntPtr.Zero) {
              OpenAlgorithmProvider(BCryptNative.Sha1Algorithm, false, out sha1Provider);
          }
          return sha1Provider;
      }
      else if (a == "SHA256") {
          if (sha256Provider == IntPtr.Zero) {
              OpenAlgorithmProvider(BCryptNative.Sha256Algorithm, false, out sha256Provider);
          }
          return sha256Provider;
      }
      else if (a == "SHA384") {
          if (sha384Provider == IntPtr.Zero) {
              OpenAlgorithmProvider(BCryptNative.Sha384Algorithm, false, out sha384Provider);
          }
          return sha384Provider;
      }
      else if (a == "SHA512") {
          if (sha512Provider == IntPtr.Zero) {
              OpenAlgorithmProvider(BCryptNative.Sha512Algorithm, false, out sha512Provider);
          }
          return sha512Provider;
      }
      return IntPtr.Zero;
    }

    void OpenAlgorithmProvider(string a, bool b, out IntPtr c) {
      int d = 0;
      if (b) {
          d |= BCryptNative.HmacFlag;
      }
      // The first attempt adds the reusable-hash flag. If the provider rejects it, the open is
      // retried with only the HMAC bit (or no flags), and success there clears
      // providerFlagsEnabled, which then stays false for every later open too.
      int g = BCryptNative.OpenAlgorithm(out c, a, null, d | BCryptNative.ReusableHashFlag);
      if (g != 0) {
          g = BCryptNative.OpenAlgorithm(out c, a, null, d);
          if (g == 0) {
              providerFlagsEnabled = false;
          }
      }
      if (g != 0) {
          // Both attempts failed. The message carries the algorithm identifier and the native
          // status code, under code 1005.
          throw new CodecException(1005, "Cannot open algorithm provider: " + a + ". Error: " + g);
      }
    }

    private IntPtr hmacSha1Provider = IntPtr.Zero;
    private IntPtr hmacSha256Provider = IntPtr.Zero;
    private IntPtr hmacSha384Provider = IntPtr.Zero;
    private IntPtr hmacSha512Provider = IntPtr.Zero;
    private IntPtr sha1Provider = IntPtr.Zero;
    private IntPtr sha256Provider = IntPtr.Zero;
    private IntPtr sha384Provider = IntPtr.Zero;
    private IntPtr sha512Provider = IntPtr.Zero;

    /// <summary>
    /// Starts true, and within this class it only drops to false after a fallback open.
    /// </summary>
    private bool providerFlagsEnabled = true;
}
}
