/*
 * Drives a connection's start and shutdown handshake and its outbound writes. NegotiateAsync
 * points the engine at the proxy or remote host, marks the state, asks the engine to run the
 * exchange, and for secure calls waits until connectionState changes. The write paths (WriteAsync,
 * CopyStreamAsync, ChunkedWriteAsync) all share connectionState, where 2 is the connected value
 * they require or check. WriteAsync and CopyStreamAsync also share the
 * timeoutSeconds/waitStartTime clock pair, which they briefly start around each send.
 */
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Linq;
using System.Linq.Expressions;
using System;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.IO;

namespace CloudStorage2 {
  #pragma warning disable 1591

  internal partial class ConnectionHandler : ITimeoutSettings, ISslEvents {
    /// <summary>
    /// Secure calls run under a timer: an initiating call may swap in writeTimeout for the
    /// duration, while a non-initiating call starts the wait clock instead.
    /// </summary>
    internal async Task NegotiateAsync(bool initiating, bool isSecure) {
      int savedTimeout = timeoutSeconds;
      long savedFlag = waitStartTime;
      bool restore = false;
      if (initiating & isSecure) {
        if (writeTimeout > 0) {
          timeoutSeconds = writeTimeout;
          restore = true;
        }
        if (timeoutSeconds > 0) {
          StartOperationClock();
        }
      }
      else if (!initiating & isSecure && timeoutSeconds > 0) {
        ((ITimeoutSettings)this).StartWaitClock();
      }

      try {
        if (initiating) {
          UpdateEffectiveMode();
          ValidateSslProtocols();

          // A proxy is set up only when not already connected and credentials are present, with AutoDetect
          // true and UseAuthentication false; a bypassed host clears the proxy through UseFirewallType(0).
          if (!IsConnected2() && (credentials != null) && credentials.AutoDetect() && (!credentials.UseAuthentication())) {
            if (!ProxyAuthenticator.IsProxyBypassed(remoteHost, remotePort, null)) {
              ConfigureProxy();
            }
            else {
              credentials.UseFirewallType(0);
            }
          }

          // Runs even when the proxy block above is skipped, so credentials are enabled or
          // disabled on every initiating call, based on the bypass list.
          bool bypassed = ProxyAuthenticator.MatchesBypassList(GetSessionId(), remoteHost, remotePort, null);
          if (credentials != null) {
            credentials.SwitchEnabled(!bypassed);
          }

          if (HasCredentials()) {
            await engine.SetHostAsync(credentials.Host());
            engine.SetReadLimit(credentials.Port());
          }
          else {
            await engine.SetHostAsync(remoteHost);
            engine.SetReadLimit(remotePort);
          }

          // Resets per-connection fields so that nothing from an earlier session carries into the
          // new one; connectionState 1 marks the connection as in progress.
          clientId = "";
          connectionState = 1;
          firewallStage = 0;

          incomingQueue.Empty();
          o(null);

          await ((SocketConnection)engine).SetUpdatesAsync(true);
        }
        else {
          // With no connection (state 0), a shutdown only closes the engine quietly and skips the
          // wait loop entirely.
          if (connectionState == 0) {
            await engine.CloseConnectionAsync(false, false);
            return;
          }
          connectionState = 3;
        }

        // Secure calls set pendingLength to 1, which enables the wait loop below; for example,
        // DisconnectAsync passes false and so never waits.
        pendingLength = isSecure ? 1 : 2;
        int previousState = connectionState;
        try {
          await engine.CloseConnectionAsync(initiating, isSecure);
        }
        catch (CodecException ex) {
          // A failed initiating call that has already reached state 3 keeps that state; every
          // other failure drops to 0.
          if (!(initiating && connectionState == 3)) {
            connectionState = 0;
          }
          throw ex;
        }

        if (pendingLength == 1) {
          // With one pending item, the loop keeps calling WaitForTimeoutAsync until connectionState moves off the
          // value it had before the engine call.
          while (previousState == connectionState) {
            try {
              await WaitForTimeoutAsync();
            }
            catch (CodecException ex) {
              // Tracks whether the connection was live (state 2) before the reset, so BindAsync is
              // only called for a connection that was actually established.
              bool wasConnected = (connectionState == 2);
              connectionState = 0;
              await engine.CloseConnectionAsync(false, false);
              if (wasConnected) {
                await BindAsync(ex);
              }
              throw ex;
            }
          }
        }

        // An initiating call that returns without reaching state 2 gives pending errors a chance
        // to surface as exceptions.
        if (initiating && connectionState != 2) {
          ((CryptoProviderBase)this).ThrowPendingErrors();
        }
      }
      finally {
        // waitStartTime is restored only when the V setting holds; timeoutSeconds is always put back once it was
        // swapped.
        if (restore) {
          timeoutSeconds = savedTimeout;
          if (((ITimeoutSettings)this).V) {
            waitStartTime = savedFlag;
          }
        }
      }
    }

    internal async Task DisableUpdatesAsync() {
      await NegotiateAsync(false);
    }

    internal async Task EnableUpdatesAsync() {
      await NegotiateAsync(true);
    }

    /// <summary>
    /// Always records the flag, but only forwards it to the engine while connected, so a value set
    /// earlier still applies on the next initiating call, which turns updates on.
    /// </summary>
    internal async Task NegotiateAsync(bool flag) {
      connectedFlag = flag;
      if (connectionState == 2) {
        await ((SocketConnection)engine).SetUpdatesAsync(flag);
      }
    }

    /// <summary>
    /// Updates are turned off while the three settings change, then set back to the value
    /// IsConnected() reported before the call.
    /// </summary>
    internal async Task ApplySettingsAsync(byte[] data, int offset, bool flush) {
      bool wasBlocking = IsConnected();
      await NegotiateAsync(false);
      ReceiveData(data);
      SetTimeout(offset);
      SetEncrypted(flush);
      await NegotiateAsync(wasBlocking);
    }

    /// <summary>
    /// Sets hasCachedValue so CopyStreamAsync adds each chunk's length to cachedValue; for example,
    /// reading 65536 and then 1000 bytes leaves 66536. IOExceptions raised while building the
    /// reader become error 303.
    /// </summary>
    internal async Task OpenFileAsync(string filePath) {
      try {
        hasCachedValue = true;
        cachedValue = 0;
        await CopyStreamAsync((ContentStream)(Stream)new ContentStreamAdapter(new FileChunkReader(filePath)), true);
      }
      catch (IOException ioError) {
        string errorMessage = "Could not open file: " + CodecException.FormatMessage(ioError);
        throw new CodecException(303, errorMessage);
      }
    }

    /// <summary>
    /// Turns counting off and leaves closing the source up to noDelay.
    /// </summary>
    internal async Task SetCertificateAsync(ContentStream stream) {
      hasCachedValue = false;
      await CopyStreamAsync(stream, noDelay);
    }

    internal async Task CopyStreamAsync(ContentStream source, bool closeSource) {
      try {
        try {
          // Can't perform non-blocking operation in blocking mode.
          if (!engine.IsBlockingMode() && ((ITimeoutSettings)this).M() == 0) {
            throw new CodecException(702, "This operation cannot be performed in a non-blocking manner.");
          }

          // We will need an exclusive control over the connection.
          // Therefore, switch to normal internally in order to have the actions
          // under the timeout timer.
          // Then back to non-blocking if needed.
          bool pausedKeepAlive = (timeoutSeconds > 0) && (waitStartTime == 0);
          if (pausedKeepAlive) {
            StartOperationClock();
          }

          try {
            // An OutBufferSize of 0 means the default 64 KiB buffer; any other value sets the
            // buffer size.
            byte[] buffer = new byte[GetOutBufferSize() == 0 ? 65536 : GetOutBufferSize()];
            int bytesRead;
            // Reads until the source returns zero or less; each chunk is sent with mode 1 before
            // the next read.
            while ((bytesRead = await source.ReadIntoAsync(buffer, 0, buffer.Length)) > 0) {
              await SendPacketAsync(buffer, 0, bytesRead, 1);
              if (hasCachedValue) {
                cachedValue += bytesRead;
              }
            }
          }
          finally {
            // waitStartTime is reset to 0, not to a saved value, since pausing only happens when it was 0.
            if (pausedKeepAlive) {
              waitStartTime = 0;
              if (boo) {
                StopWaitClock();
              }
            }
          }
        }
        catch (IOException readError) {
          // Read failures become error 305, and the outer finally still closes the source.
          throw new CodecException(305, "Cannot read from stream: " + CodecException.FormatMessage(readError));
        }
      }
      finally {
        try {
          // Close errors are swallowed so that they cannot hide the outcome of the copy.
          if (closeSource && source != null) source.CloseContent();
        }
        catch (IOException) {
        }
      }
    }

    internal async Task AssignStreamAsync(ContentStream stream) {
      certificateChain = stream;
    }

    /// <summary>
    /// Best-effort shutdown: with isSecure false there is no wait loop, and CodecExceptions are
    /// discarded.
    /// </summary>
    internal async Task DisconnectAsync() {
      try {
        await NegotiateAsync(false, false);
      }
      catch (CodecException) {
      }
    }

    internal async Task WriteBufferAsync(byte[] buffer) {
      if (buffer != null && buffer.Length != 0) {
        await WriteAsync(buffer, 0, buffer.Length);
      }
    }

    /// <summary>
    /// Any call clears hasCachedValue; a null buffer or zero count does nothing, even when
    /// disconnected.
    /// </summary>
    internal async Task WriteAsync(byte[] buffer, int offset, int count) {
      hasCachedValue = false;
      if (buffer != null && count != 0) {
        if (connectionState == 2) {
          // We will need an exclusive control over the connection.
          // Therefore, switch to normal internally in order to have the actions
          // under the timeout timer.
          // Then back to non-blocking if needed.
          bool restorePaused = (timeoutSeconds > 0) && (waitStartTime == 0);
          if (restorePaused) {
            StartOperationClock();
          }

          try {
            await engine.SendSpanAsync(buffer, offset, count);
          } finally {
            if (restorePaused) {
              waitStartTime = 0;
              if (boo) {
                StopWaitClock();
              }
            }
          }
        }
        else {
          throw new CodecException(1117, "Action impossible while not connected.");
        }
      }
    }

    /// <summary>
    /// The whole buffer is sent from index 0; the second argument is passed on as the transmit mode
    /// and the third as the largest chunk size.
    /// </summary>
    internal async Task SendChunkAsync(byte[] buffer, int offset, int count) {
      await ChunkedWriteAsync(buffer, 0, buffer.Length, offset, count);
    }

    /// <summary>
    /// The connection is checked before each chunk, so a drop partway through throws after earlier
    /// chunks were sent. For example, remaining 10 with maxChunk 4 sends chunks of 4, 4 and 2.
    /// </summary>
    internal async Task ChunkedWriteAsync(byte[] buffer, int offset, int remaining, int mode, int maxChunk) {
      while (remaining > 0)
      {
        if (connectionState != 2)
          throw new CodecException(1117, "Action impossible while not connected.");

        int chunkSize = (remaining > maxChunk) ? maxChunk : remaining;
        await engine.TransmitRangeAsync(buffer, offset, chunkSize, mode);
        offset += chunkSize;
        remaining -= chunkSize;
      }
    }
  }
}
