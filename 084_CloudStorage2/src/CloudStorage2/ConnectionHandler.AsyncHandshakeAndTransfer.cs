/*
 * Negotiates TLS for a connection and moves outgoing bytes once it is up. CompleteConnectionAsync
 * leads to StartHandshakeAsync, which picks a timeout and, by effectiveSecurityMode, calls
 * TryReadAsync. TryReadAsync builds either the platform or the internal negotiator, configures it
 * from the handler's fields, attaches it to engine and waits until bytesSent reaches 3 or
 * connectionState changes. ProcessErrorAsync and FinishHandshakeAsync log the outcome and pass to
 * DispatchAsync, which sets bytesSent to 3 and so ends that wait. SendBlockAsync buffers outgoing
 * bytes in pendingRecords and sends them in pingCount-sized chunks.
 */
using System;
using System.Threading.Tasks;

namespace CloudStorage2
{
    internal partial class ConnectionHandler : ITimeoutSettings, ISslEvents
    {
        internal async Task<bool> TryReadAsync(int RetryCount)
        {
            ValidateProtocolSupport();
            // When HasStatusFlags returns true the internal TlsClientHandshake is used. When it
            // returns false the PlatformTlsNegotiator is built, and that branch throws on anything
            // but Windows.
            bool UsePlatformApi = HasStatusFlags();
            // Set for the whole negotiation; StartHandshakeAsync clears it in its finally block.
            enableDebugLog = true;
            IAsyncStreamControl Negotiator = null;
            if (!UsePlatformApi)
            {
                if (!CryptoProviderBase.IsWindows())
                {
                    throw new CodecException(702, "Functionality not available on " + PlatformInfo.GetFrameworkName() + ".");
                }
                PlatformTlsNegotiator PlatformNegotiator = new PlatformTlsNegotiator(allowSessionReuse, isServerSide, GetSslCipherStrength(), GetSecurityProvider(), GetVerifyDepth(), isRecording, maxHandshakeRounds, useInsecureFallback);
                PlatformNegotiator.D(cipherOverride);
                PlatformNegotiator.ApplyPolicy(cipherPolicy);
                Negotiator = PlatformNegotiator;
                // A security object left from a previous connection is kept only if its type
                // matches the selected engine: SecureCredentials for the platform path and
                // SessionCacheEntry for the internal path.
                if (currentSecurityObject != null && !(currentSecurityObject is SecureCredentials)) currentSecurityObject = null;
                FireSSLStatus("Using platform security API.");
            }
            else
            {
                TlsClientHandshake InternalNegotiator = new TlsClientHandshake(allowSessionReuse, GetVerifyDepth());
                InternalNegotiator.SetEnableNagle(enableRenegotiation);
                InternalNegotiator.SetSignatureAlgorithms(hashAlgorithmList);
                InternalNegotiator.SetKeyGroups(ecCurveList);
                InternalNegotiator.SetSupportedSignatureSchemes(signatureSchemes);
                InternalNegotiator.SetSupportedKeyGroups(namedGroups);
                InternalNegotiator.SetPreferredKeyGroups(preferredGroups);
                InternalNegotiator.SetApplicationProtocols(cipherOverride);
                InternalNegotiator.SetExtraExtensions(serverRandom);
                InternalNegotiator.SetRequireClientCert(allowResumption);
                InternalNegotiator.SetKeySize(maxPacketSize);
                InternalNegotiator.SetSniHostName(caBundlePaths);
                InternalNegotiator.SetSendHeartbeat(requireCertificate);
                InternalNegotiator.SetKeyFilePath(alpnProtocols);
                InternalNegotiator.SetPolicyConfig(cipherPolicy);
                InternalNegotiator.SetAllowed(isDefaultCaBundle);
                InternalNegotiator.SetKeyPassword(certPolicy);
                InternalNegotiator.SetHashName(sniHostName);
                Negotiator = InternalNegotiator;
                if (currentSecurityObject != null && !(currentSecurityObject is SessionCacheEntry)) currentSecurityObject = null;
                FireSSLStatus("Using internal security API.");
            }
            // Runs after either negotiator is built and before the shared settings below, so both
            // paths get the same cipher-suite check.
            ValidateCipherSuites(UsePlatformApi, cipherSuites);
            // The handler itself, which implements ISslEvents and ITimeoutSettings, is registered
            // as the event sink.
            Negotiator.SetEventSinks(this);
            Negotiator.SetCertificateSource(signingCertificate);
            Negotiator.SetRenegotiating(IsTls13Supported2());
            Negotiator.SetTlsSink(currentSecurityObject);
            Negotiator.SetSessionStore(certificateCallback);
            Negotiator.SetProtocolFlags(enabledProtocols);
            // allowSessionReuse is the client-mode flag ("SSLClientMode", true by default). As a client the
            // server name is proxyUsername, or the remote host when that is empty; in server mode the local host name.
            Negotiator.SetServerName(allowSessionReuse ? StringUtil.IsEmpty(proxyUsername) ? GetRemoteHost() : proxyUsername : GetLocalHost());
            Negotiator.SetVerifyPeer(isRecording);
            // The two paths take different fields here: useSecureFallback when UsePlatformApi is
            // true, useInsecureFallback otherwise.
            Negotiator.SetHandshakeDone(UsePlatformApi ? useSecureFallback : useInsecureFallback);
            Negotiator.SetHostNameFilter(cipherSuites);
            Negotiator.SetUseExtendedMaster(checkHostName);
            Negotiator.SetKeyPassword(certPolicy);
            await engine.AttachProxyAsync(Negotiator);
            // With RetryCount of 0 or less the negotiator is attached and true is returned at
            // once, with no wait and no clientId update.
            if (RetryCount > 0)
            {
                // RetryCount is seconds; for example 20 gives a deadline 20,000 ms after the
                // current monotonic time.
                long Deadline = Clock.MonotonicMilliseconds() + RetryCount * 1000;
                int LastBufferedLength = connectionState;
                // The loop stops once the handshake state bytesSent reaches 3 (OnHandshakeComplete) or connectionState
                // moves away from the value captured before negotiation began, so any state change ends the wait.
                while (bytesSent != 3 && connectionState == LastBufferedLength)
                {
                    // Each pass passes the milliseconds still left before the deadline, so the
                    // budget shrinks as processing goes on.
                    await ProcessAsync((int)(Deadline - Clock.MonotonicMilliseconds()));
                }
                // A connectionState of 0 or 3 after the wait counts as a disconnect. An error kept
                // by the negotiator is thrown in preference to the generic code 32000 message.
                if (connectionState == 0 || connectionState == 3)
                {
                    if (!UsePlatformApi)
                    {
                        PlatformTlsNegotiator PlatformNegotiator = (PlatformTlsNegotiator)Negotiator;
                        if (((CryptoProviderBase)PlatformNegotiator).GetError() != null) throw ((CryptoProviderBase)PlatformNegotiator).GetError();
                    }
                    else
                    {
                        TlsClientHandshake InternalNegotiator = (TlsClientHandshake)Negotiator;
                        if (InternalNegotiator.errorInfo != null) throw InternalNegotiator.errorInfo;
                    }
                    throw new CodecException(32000, "Remote host disconnected during SSL negotiation.");
                }
                // On success clientId takes the protocol reported by whichever negotiator ran.
                if (!UsePlatformApi)
                {
                    clientId = ((PlatformTlsNegotiator)Negotiator).D();
                }
                else
                {
                    clientId = ((TlsClientHandshake)Negotiator).GetAlpnProtocol();
                }
            }
            return true;
        }

        internal async Task CompleteConnectionAsync()
        {
            // The idle clock restarts before the firewall and remote-host status lines are logged
            // and the handshake begins.
            RestartIdleClock();
            if (HasCredentials())
            {
                LogStatus("Firewall connection complete.", (CodecException)null);
            }
            LogStatus("Remote host connection complete.", (CodecException)null);
            await StartHandshakeAsync();
        }

        internal async Task StartHandshakeAsync()
        {
            try
            {
                // Updates on the socket are turned off during negotiation; on success they are set
                // from connectedFlag.
                await ((SocketConnection)engine).SetUpdatesAsync(false);
                bool IsHandshaking = true;
                // The timeout defaults to 20 unless waitStartTime is set, and a positive write timeout
                // overrides both. TryReadAsync reads this value as seconds.
                int Timeout = waitStartTime != 0L ? timeoutSeconds : 20;
                // Example: waitStartTime 0 and write timeout 0 give 20; write timeout 45 gives 45
                // in either case.
                if (GetWriteTimeout() > 0)
                {
                    Timeout = GetWriteTimeout();
                }
                // Any other mode leaves IsHandshaking true, so settings are applied and
                // ConnectAsync runs with no negotiation. The same happens in mode 2 when bytesSent
                // is neither 1 nor 2.
                switch (effectiveSecurityMode)
                {
                    case 1:
                        IsHandshaking = await TryReadAsync(Timeout);
                        break;
                    case 2:
                        // In mode 2 the first pass, with bytesSent at 1, only moves to state 2 and
                        // switches to CRLF-terminated input, then returns without negotiating. A
                        // later call with bytesSent at 2 performs the handshake.
                        switch (bytesSent)
                        {
                            case 2:
                                IsHandshaking = await TryReadAsync(Timeout);
                                break;
                            case 1:
                                bytesSent = 2;
                                engine.SetTerminator(CryptoProviderBase.crLfBytes);
                                await ((SocketConnection)engine).SetUpdatesAsync(true);
                                return;
                        }
                        break;
                }
                // TryReadAsync returns only true or throws, so the failure path is the catch
                // block, not this test.
                if (IsHandshaking)
                {
                    ApplySettings();
                    await ConnectAsync(null);
                    await ((SocketConnection)engine).SetUpdatesAsync(connectedFlag);
                }
            }
            catch (Exception CaughtError)
            {
                // Failure is recorded, reported to ConnectAsync with that error, and the engine is
                // closed. A CodecException from the close is dropped so the original error stays
                // the one reported.
                SetError(CaughtError);
                await ConnectAsync(GetError());
                try
                {
                    await engine.CloseAsync(false, false);
                }
                catch (CodecException)
                {
                }
            }
            finally
            {
                enableDebugLog = false;
            }
        }

        internal async Task SendBlockAsync(byte[] Buffer, int Offset, int Count, bool FlushFlag)
        {
            // Set for the duration of the send and cleared in finally, even when SendDataAsync
            // throws.
            useProxyAuth = true;
            try
            {
                if (Buffer != null && Count > 0) pendingRecords.Write(Buffer, Offset, Offset + Count);
                // With pingCount 4 and 10 bytes buffered, two 4-byte chunks are sent and 2 bytes
                // stay for a later call. Chunks are always sent without flush. With pingCount 0
                // the loop runs once and sends everything with FlushFlag.
                while (pendingRecords.Size() >= pingCount && pendingRecords.Size() > 0)
                {
                    if (pingCount > 0)
                    {
                        byte[] Chunk = pendingRecords.BytesAt(0, pingCount);
                        pendingRecords = pendingRecords.Remove(0, pingCount);
                        // When allowInsecure is set, maxRetries tracks the length of the block
                        // about to be sent.
                        if (allowInsecure) maxRetries = Chunk.Length;
                        await SendDataAsync(Chunk, false);
                    }
                    else
                    {
                        Buffer = pendingRecords.ToBytes();
                        pendingRecords.Empty();
                        if (allowInsecure) maxRetries = Buffer.Length;
                        await SendDataAsync(Buffer, FlushFlag);
                    }
                }
            }
            finally
            {
                useProxyAuth = false;
            }
        }

        internal async Task DrainAsync()
        {
            // PendingTask is taken before negotiation and awaited afterwards.
            // CodecException from negotiation is ignored so that PendingTask is still
            // awaited.
            Task PendingTask = LT();
            try
            {
                await NegotiateAsync(false, false);
            }
            catch (CodecException)
            {
            }
            await PendingTask;
        }

        /// <summary>
        /// Shares its logging with FinishHandshakeAsync but passes false as DispatchAsync's last
        /// argument, where FinishHandshakeAsync passes true.
        /// </summary>
        internal async Task ProcessErrorAsync(CodecException Error, object Context, object Data)
        {
            // When called from a thread other than eventThread, the event is queued for that thread and
            // not handled here.
            if (eventThread != null && !ReferenceEquals(NetHelpers.GetCurrentThread(), eventThread))
            {
                eventQueue.QueueHandshakeEnd(Error, Context, Data);
                WaitForEvents();
                return;
            }
            if (Error != null)
            {
                // The error is recorded first, and lastError is passed with the status line.
                SetError(Error);
                LogStatus("SSL connection broken.", lastError);
            }
            else
            {
                LogStatus("SSL handshake complete.", lastError);
            }
            await DispatchAsync(Error, Context, Data, false);
        }

        internal async Task FinishHandshakeAsync(CodecException Error, object Context, object Data)
        {
            if (Error != null)
            {
                SetError(Error);
                LogStatus("SSL connection broken.", lastError);
            }
            else
            {
                LogStatus("SSL handshake complete.", lastError);
            }
            await DispatchAsync(Error, Context, Data, true);
        }

        internal async Task DispatchAsync(CodecException Error, object Data, object Context, bool IsClientMode)
        {
            // With no recorded error the engine is marked flushed and told of the disconnect.
            // Otherwise NegotiateAsync runs and any CodecException from it is dropped, so the
            // steps below still run.
            if (lastError == null)
            {
                engine.SetFlushed(true);
                await engine.OnDisconnectAsync();
            }
            else
            {
                try
                {
                    await NegotiateAsync(false, false);
                }
                catch (CodecException)
                {
                }
            }
            if (lastError == null)
            {
                engine.SetFlushed(true);
                await engine.OnDisconnectAsync();
            }
            else
            {
                try
                {
                    await NegotiateAsync(false, false);
                }
                catch (CodecException)
                {
                }
            }
            // ConnectAsync is told of the outcome when connectionState is 2 or an error was passed
            // in.
            if (connectionState == 2 || Error != null)
            {
                await ConnectAsync(Error);
            }
            // Setting bytesSent to 3 marks the handshake as ended and stops the wait loop in
            // TryReadAsync.
            bytesSent = 3;
        }

        internal async Task CompleteShutdownAsync()
        {
            // isReady is set before DisconnectAsync2 runs.
            isReady = true;
            await DisconnectAsync2();
        }
    }
}
