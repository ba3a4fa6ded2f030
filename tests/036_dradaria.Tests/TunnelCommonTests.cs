using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using dradaria.agent.module.tunnel_common;
using dradaria.agent.module.tunnel_common.ack;
using dradaria.agent.module.tunnel_common.encryption;
using dradaria.agent.module.tunnel_common.io;
using dradaria.agent.module.tunnel_common.session;
using dradaria.agent.module.tunnel_target.https;
using dradaria.agent.module.tunnel_target.setup;
using Xunit;

namespace dradaria.tunnel.Tests
{
    [Collection("remote control")]
    public class TunnelCommonTests
    {
        private static sbyte[] Bytes(string text)
        {
            return SupportClass.ToSByteArray(Encoding.ASCII.GetBytes(text));
        }

        [Fact]
        public void TunnelIdNamesTheApplicationTypeAndRefusesTaskIdsBelowOne()
        {
            Assert.Equal(TunnelID.RemoteControlType.RemoteDesktop, TunnelID.GetApplicationType("TerminalServices"));
            Assert.Equal(TunnelID.RemoteControlType.RemoteDesktop, TunnelID.GetApplicationType("RemoteDesktop2"));
            Assert.Equal(TunnelID.RemoteControlType.Other, TunnelID.GetApplicationType("Web"));
            Assert.Throws<Exception>(() => new TunnelID(0, TunnelID.TunnelType.SSH, TunnelID.RemoteControlType.Other));
        }

        [Fact]
        public void SessionTableKeepsSessionsByTheirIdAndListsASnapshot()
        {
            SessionManager sessions = SessionManager.Instance;
            Session session = new Session("client:target:" + Guid.NewGuid());
            sessions.putSession(session);
            Session[] listed = sessions.SessionList;
            Assert.Same(session, sessions.getSession(session.SessionUUID));
            Assert.True(sessions.sessionExists(session));
            sessions.removeSession(session);
            Assert.False(sessions.sessionExists(session.SessionUUID));
            Assert.Contains(session, listed);
            Assert.Throws<ArgumentNullException>(() => sessions.sessionExists(""));
        }

        [Fact]
        public void PacketsKeepTheirHeaderOnTheWireAndReachTheApplicationInOrder()
        {
            Session session = new Session("c:t:" + Guid.NewGuid());
            TunnelDataUtil util = new TunnelDataUtil();
            TunnelData first = util.createSendTunnelData(Bytes("first!!"), 5, session);
            TunnelData second = util.createSendTunnelData(Bytes("second"), 6, session);
            TunnelData parsed = new TunnelData(second.toByteArray());
            Assert.Equal(new object[] { session.SessionUUID, 1, TunnelData.SEND, "second", second.getTunnelDataUUID, "c", "t" },
                new object[] { parsed.CompleteSessionUUID, parsed.Sequence, parsed.Method, StringUtilityText(parsed.Buffer), parsed.getTunnelDataUUID, parsed.ClientUUID, parsed.TargetUUID });
            Assert.Equal("first", StringUtilityText(first.Buffer));

            session.putData(parsed);
            Assert.False(session.hasNextTunnelData());
            session.putData(first);
            Assert.Equal(new[] { "first", "second" }, new[] { session.NextTunnelData, session.NextTunnelData }.Select(d => StringUtilityText(d.Buffer)));

            TunnelData noop = new TunnelData(util.createNOOPTunnelData(session).toByteArray());
            Assert.Equal(session.SessionUUID, noop.SessionUUID);
            Assert.Throws<Exception>(() => util.createCloseTunnelData(new Session("two:parts")));
        }

        private static string StringUtilityText(sbyte[] buffer)
        {
            return dradaria.agent.module.tunnel_common.util.StringUtility.byteArrayToString(buffer);
        }

        [Fact]
        public void PayloadIsEncryptedInWholeBlocksAndOnlyItsKeyRestoresIt()
        {
            TunnelDataEncryptor encryptor = new Encryption(SupportClass.ToByteArray("0123456789abcdef"), EcncryptionConstants.NUMBER_OF_BITS_FOR_ENC).TunnelDataEncryptor;
            TunnelData data = new TunnelData { Buffer = Bytes("seventeen bytes!!") };
            encryptor.encrypt(data);
            Assert.Equal(32, data.Buffer.Length);
            Assert.Equal(15, data.NumberOfPaddedBits);
            TunnelData received = new TunnelData(data.toByteArray());
            TunnelData copy = new TunnelData(data.toByteArray());
            encryptor.decrypt(received);
            Assert.Equal("seventeen bytes!!", StringUtilityText(received.Buffer));
            new Encryption(SupportClass.ToByteArray("fedcba9876543210"), EcncryptionConstants.NUMBER_OF_BITS_FOR_ENC).TunnelDataEncryptor.decrypt(copy);
            Assert.NotEqual("seventeen bytes!!", StringUtilityText(copy.Buffer));
        }

        [Fact]
        public void AckReportListsPacketIdsWithinOnePacket()
        {
            Report report = new Report();
            report.addRecord("a");
            report.addRecord("b");
            Assert.Equal(new[] { "a", "b" }, Report.parseReport(report.toByteArray()).Records.Cast<string>());
            Report full = new Report();
            for (int i = 0; i < 27; i++)
                full.addRecord(Guid.NewGuid().ToString());
            Assert.False(full.canAddRecord(Guid.NewGuid().ToString()));
            full.addRecord(Guid.NewGuid().ToString());
            Assert.Throws<Exception>(() => full.toByteArray());
        }

        [Fact]
        public void FailedPostIsRetriedAfterABackOff()
        {
            TunnelProperties properties = new TunnelProperties { ServerURLSecure = "http://127.0.0.1:" + Loopback.FreePort() + "/tunnel/" };
            TargetHttps target = new TargetHttps(properties);
            TargetDataSubmitter submitter = new TargetDataSubmitter(TunnelDataUtil.createKeepAliveTunnelData(), target);
            Stopwatch watch = Stopwatch.StartNew();
            submitter.execute();
            Assert.Equal(1, submitter.State);
            Assert.True(watch.ElapsedMilliseconds >= 1000, "no back-off: " + watch.ElapsedMilliseconds);
            target.stop();
        }

        [Fact]
        public void SetupOffersHttpsToTheUiAndStartsItOnlyWhenTheUiHasItToo()
        {
            TunnelSetup setup = new TunnelSetup();
            XMLDocumentParser offered = new XMLDocumentParser(setup.Logger);
            offered.parseMessage(setup.Message("", "127.0.0.1"));
            Assert.True(offered.ActiveTunnelsOnTheUISide.isHTTPSAvailable);

            setup.processMessage("<TunnelSetup><ActiveTunnels SSH=\"false\" HTTPS=\"false\"/><HttpInfo ClientUUID=\"c\" TargetUUID=\"t\"/></TunnelSetup>", new TunnelProperties());
            Assert.Null(setup.TargetHttps);
            TunnelSetup unparsable = new TunnelSetup();
            unparsable.processMessage("<TunnelSetup>", new TunnelProperties());
            Assert.Null(unparsable.TargetHttps);
            Assert.False(TunnelManager.Instance.ConnectionsInProgress);
        }
    }
}
