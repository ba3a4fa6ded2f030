/*
 * Tunnels the connection through an HTTP proxy with CONNECT requests, then checks the proxy's
 * reply before completing the connection. One of three request builders sends the CONNECT: with
 * Basic credentials, with a computed token, or with no credentials. The last two set firewallStage
 * to 1 so that replies go to ProcessProxyResponseAsync. That method is a state machine over
 * firewallStage: it reads the status line, collects headers, skips the body by Content-Length or
 * chunk sizes, resends CONNECT with a digest header, and on 2xx sets stage 6 and calls
 * CompleteConnectionAsync. ReadFirewallReplyAsync instead keeps the first reply line in
 * firewallAddress and decides when the headers end.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;

namespace CloudStorage2 {
  internal partial class ConnectionHandler : ITimeoutSettings, ISslEvents {
    private async System.Threading.Tasks.Task ProcessRecordAsync(byte[] data, int count) {
      await ChunkedWriteAsync(data, 0, data.Length, count, 65536);
    }

    private async System.Threading.Tasks.Task SendPacketAsync(byte[] data, int offset, int length, int total) {
      await ChunkedWriteAsync(data, offset, length, total, 65536);
    }

    private async System.Threading.Tasks.Task ProcessPendingAsync(int index) {
      await SetProtocolAsync(index);
      if (!useProxyAuth) await SendBlockAsync(CryptoProviderBase.emptyBytes, 0, 0, false);
    }

    private async System.Threading.Tasks.Task ResetPingCountAsync(int count) {
      pingCount = count;
      if (!useProxyAuth) await SendBlockAsync(CryptoProviderBase.emptyBytes, 0, 0, false);
    }

    private async System.Threading.Tasks.Task SendBasicConnectAsync() {
      string request = "CONNECT " + remoteHost + ":" + remotePort.ToString() + " HTTP/1.0\r\n";
      string proxyAuth = credentials.Authorization();
      if (proxyAuth.Length > 0) {
        request = request + "Proxy-Authorization: Basic " + proxyAuth + "\r\n";
      }
      request += BuildUserAgentHeader();
      // sendBuffer goes out after the headers built so far but before the closing CRLF, so its
      // bytes land inside the request's header block.
      await ProcessIncomingAsync(StringUtil.EncodeUtf8(request));
      if (sendBuffer.Length != 0) await ProcessIncomingAsync(sendBuffer);
      await ProcessIncomingAsync(CryptoProviderBase.crLfBytes);
    }

    /// <summary>
    /// Until firewallAddress is set, pieces gather in outgoingQueue; the piece flagged stripLineEnd
    /// completes the first reply line, which is stored without a trailing CR (byte 13) and passed
    /// to OnDataArrived one byte shorter.
    /// </summary>
    private async System.Threading.Tasks.Task ReadFirewallReplyAsync(byte[] data, bool stripLineEnd) {
      int length = data.Length;
      if (firewallAddress == null) {
        if (stripLineEnd) {
          outgoingQueue.Write(data, 0, data.Length);
          int position = outgoingQueue.Size();
          if (outgoingQueue.ByteAt(position - 1) == 13) {
            position--;
            length--;
          }
          firewallAddress = outgoingQueue.BytesAt(0, position);
        } else {
          outgoingQueue.AddBytes(data);
        }
      } else if (stripLineEnd && (data.Length == 0 || data[0] == 13)) {
        try {
          if (firewallAddress[9] == 50) {
            await CompleteConnectionAsync();
          } else if (firewallAddress[9] == 52 || firewallAddress[9] == 53) {
            throw new CodecException(118, "Firewall error. " + StringUtil.DecodeWith(firewallAddress, textEncoding) + ".");
          }
        } catch (Exception) {
          throw new CodecException(118, "Firewall error. " + StringUtil.DecodeWith(firewallAddress, textEncoding) + ".");
        }
      }
      if (length == data.Length) {
        OnDataArrived(data);
      } else {
        OnDataArrived(StringUtil.SliceBytes(data, 0, length));
      }
    }

    private async System.Threading.Tasks.Task ProcessIncomingAsync(byte[] data) {
      await engine.SendAsync(data);
    }

    private async System.Threading.Tasks.Task SendAuthConnectAsync() {
      string digest = ComputeAuthToken(GetAuthMethod(), credentials.User(), credentials.Password(), GetRemoteHost(), "");
      FireLog(2, GetAuthenticatorName(), "Info");
      string request = "CONNECT " + remoteHost + ":" + remotePort.ToString() + " HTTP/1.0\r\nProxy-Authorization: " + GetAuthMethod() + " " + digest + "\r\nProxy-Connection: Keep-Alive\r\n" + BuildUserAgentHeader() + "\r\n";
      await ProcessIncomingAsync(StringUtil.EncodeUtf8(request));
      if (sendBuffer.Length != 0) await ProcessIncomingAsync(sendBuffer);
      // Unlike the Basic request, the header block is already closed before sendBuffer is written;
      // stage 1 makes the next reply be parsed as a status line.
      firewallStage = 1;
    }

    private async System.Threading.Tasks.Task SendPlainConnectAsync() {
      string request = "CONNECT " + remoteHost + ":" + remotePort.ToString() + " HTTP/1.0\r\nHost: " + remoteHost + ":" + remotePort.ToString() + "\r\nContent-Length: 0\r\nProxy-Connection: Keep-Alive\r\nPragma: no-cache\r\n" + BuildUserAgentHeader() + "\r\n";
      await ProcessIncomingAsync(StringUtil.EncodeUtf8(request));
      if (sendBuffer.Length != 0) await ProcessIncomingAsync(sendBuffer);
      // With no credentials sent, a 401 or 407 reply leads on to header parsing and the later
      // digest retry.
      firewallStage = 1;
    }

    private async System.Threading.Tasks.Task ProcessProxyResponseAsync(byte[] data, bool skipRead) {
      incomingQueue.AddBytes(data);
      // While the engine is suspended and skipRead is false, the data stays queued for a later
      // call; every other path clears incomingQueue at the end.
      if (!skipRead && engine.IsSuspended()) return;
      string statusLine = "";
      int spaceIndex = 0;
      int secondSpaceIndex = 0;
      string statusCode = "";
      string statusText = "";
      int mode = firewallStage;
      switch (mode) {
      case 1: {
          statusLine = incomingQueue.GetText();
          spaceIndex = statusLine.IndexOf(" ", StringComparison.Ordinal);
          // For "HTTP/1.0 407 Proxy Authentication Required" the spaces sit at 8 and 12, giving
          // code "407" and the text after it.
          secondSpaceIndex = statusLine.IndexOf(" ", spaceIndex + 1, StringComparison.Ordinal);
          statusCode = StringUtil.Slice(statusLine, spaceIndex + 1, secondSpaceIndex);
          statusText = StringUtil.TextFrom(statusLine, secondSpaceIndex + 1);
          int status = int.Parse(statusCode.Trim());
          // Only 401, 407 and 2xx are accepted; any other code calls NegotiateAsync, reports error
          // 118 and throws.
          if (status != 401 && status != 407 && statusCode[0] != '2') {
            await NegotiateAsync(false, false);
            FireError(118, statusLine);
            string errorMessage = "Firewall error while attempting digest authentication. Expected 401 or 407 but got: " + status.ToString() + " " + statusText;
            throw new CodecException(118, errorMessage);
          }
          incomingQueue.Empty();
          // A 2xx here means the tunnel opened without a challenge, so the digest steps are
          // skipped.
          if (statusCode[0] == '2') {
            firewallStage = 6;
            ((SocketConnection)engine).SetSuspended(isInitialized);
            engine.SetTerminator(recordBuffer);
            await CompleteConnectionAsync();
          } else {
            firewallStage = 2;
          }
          break;
        }
      case 2: {
          statusLine = incomingQueue.GetText();
          // The empty line ends the headers: chunked replies go to stage 7 to read a chunk size,
          // others to stage 3 with suspension off and an empty terminator. The empty line still
          // passes through the header checks below.
          if (statusLine.Length == 0) {
            if (isRenegotiating) {
              firewallStage = 7;
              break;
            }
            firewallStage = 3;
            ((SocketConnection)engine).SetSuspended(false);
            engine.SetTerminator(CryptoProviderBase.emptyBytes);
          }
          string headerName = HeaderParser.GetName(statusLine);
          string headerValue = HeaderParser.GetValue(statusLine);
          if (StringUtil.EqualsNoCase(headerName, "Content-Length")) {
            // handshakeStage holds the expected body byte count and sequenceNumber the bytes
            // counted so far; a Content-Length header also turns chunked mode off.
            handshakeStage = int.Parse(headerValue.Trim());
            sequenceNumber = 0;
            isRenegotiating = false;
          } else if (StringUtil.EqualsNoCase(headerName, "Proxy-Authenticate")) {
            if (headerValue.ToLower(CultureInfo.InvariantCulture).Trim().StartsWith("digest", StringComparison.Ordinal)) {
              buffer.ParseChallenge(headerValue);
            }
          } else if (StringUtil.EqualsNoCase(headerName, "Transfer-Encoding")) {
            if (headerValue.Length > 0 && StringUtil.EqualsNoCase(headerValue, "Chunked")) {
              isRenegotiating = true;
            }
          }
          break;
        }
      case 7:
        try {
          // The chunk-size line is hex, so "1a" gives 26; a size of 0 marks the last chunk and
          // moves to stage 4, which sends the digest request on the next call.
          handshakeStage = int.Parse(incomingQueue.GetText().Trim(), NumberStyles.HexNumber);
          sequenceNumber = 0;
          if (handshakeStage == 0) {
            ((SocketConnection)engine).SetSuspended(false);
            engine.SetTerminator(CryptoProviderBase.emptyBytes);
            firewallStage = 4;
          } else {
            firewallStage = 3;
          }
        } catch (Exception e) {
          throw new CodecException(118, "Failed to parse trunked length: " + CodecException.FormatMessage(e));
        }
        break;
      case 3:
      case 4: {
          if (mode == 3) {
            sequenceNumber = sequenceNumber + data.Length;
            // Without chunking the body is counted up to Content-Length: with 120, pieces of 80
            // and 40 wait after the first and send the request after the second.
            if (!isRenegotiating && sequenceNumber < handshakeStage) break;
            // In chunked mode, 2 is added while the count is below the chunk size, and reaching it
            // returns to stage 7 for the next size line.
            if (isRenegotiating) {
              if (sequenceNumber < handshakeStage) {
                sequenceNumber = sequenceNumber + 2;
              } else {
                firewallStage = 7;
              }
              break;
            }
            firewallStage = 4;
          }
          string target;
          // A non-empty Description() value from the credentials replaces host:port as the digest target.
          if (!StringUtil.IsEmpty(credentials.Description())) target = credentials.Description();
          else {
            target = GetRemoteHost() + ":" + GetRemotePort().ToString();
          }
          // The digest state parsed from the Proxy-Authenticate challenge gets the user, password
          // and a CONNECT request with an empty body, and builds the Authorization value from
          // them.
          buffer.SetCredentials(credentials.User(), credentials.Password());
          buffer.SetRequest("CONNECT", target, CryptoProviderBase.emptyBytes);
          string authorization = buffer.BuildAuthorizationHeader();
          string connectRequest = "CONNECT " + GetRemoteHost() + ":" + GetRemotePort().ToString() + " HTTP/1.0\r\nContent-Length: 0\r\nProxy-Connection: Keep-Alive\r\nPragma: no-cache\r\nProxy-Authorization: " + authorization + "\r\n" + BuildUserAgentHeader() + "\r\n";
          await ProcessIncomingAsync(StringUtil.EncodeUtf8(connectRequest));
          firewallStage = 5;
          break;
        }
      case 5: {
          statusLine = incomingQueue.GetText();
          spaceIndex = statusLine.IndexOf(" ", StringComparison.Ordinal);
          secondSpaceIndex = statusLine.IndexOf(" ", spaceIndex + 1, StringComparison.Ordinal);
          statusCode = StringUtil.Slice(statusLine, spaceIndex + 1, secondSpaceIndex);
          statusText = StringUtil.TextFrom(statusLine, secondSpaceIndex + 1);
          if (statusCode[0] != '2') {
            await NegotiateAsync(false, false);
            // The error event quotes outgoingQueue text, while the exception uses the status code
            // and text from this reply.
            FireError(118, outgoingQueue.GetText());
            string firewallMessage = "Firewall error after digest authentication. Expected a status code beginning with 2 but got: " + statusCode + " " + statusText;
            throw new CodecException(118, firewallMessage);
          }
          incomingQueue.Empty();
          // After stage 6 this method ignores further data; suspension follows isInitialized and
          // recordBuffer becomes the terminator before the connection completes.
          firewallStage = 6;
          ((SocketConnection)engine).SetSuspended(isInitialized);
          engine.SetTerminator(recordBuffer);
          await CompleteConnectionAsync();
          break;
        }
      case 6:
        break;
      default:
        break;
      }
      incomingQueue.Empty();
    }

  }
}
