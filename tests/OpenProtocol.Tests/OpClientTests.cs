/*
 * Drives OpClient over a real loopback TCP link, with the test playing the controller. The
 * constructor opens a listener on a free port, connects the client and accepts the peer socket.
 * Each test then writes raw frames from the peer or reads what the client sent. Received messages
 * and errors pass from the client's events into blocking collections, which the tests drain with
 * timeouts so that a missing event fails the test rather than hanging it.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using OpenProtocol;
using OpenProtocolTester;
using Xunit;

namespace OpenProtocol.Tests
{
    /// <summary>
    /// The tester's link, against a controller played by the test on 127.0.0.1.
    /// </summary>
    public class OpClientTests : IDisposable
    {
        /// <summary>
        /// Port 0 lets the operating system choose a free port, which is read back from
        /// LocalEndpoint.
        /// </summary>
        private readonly TcpListener m_listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly OpClient m_client = new OpClient();
        private readonly BlockingCollection<OpClient.MessageEventArgs> m_received = new BlockingCollection<OpClient.MessageEventArgs>();
        private readonly BlockingCollection<Exception> m_errors = new BlockingCollection<Exception>();
        private readonly TcpClient m_peer;

        public OpClientTests()
        {
            this.m_listener.Start();
            // The handlers are attached before Connect so that nothing raised right after
            // connecting is missed.
            this.m_client.OnMessageReceived += (s, e) => this.m_received.Add(e);
            this.m_client.OnConnectionError += (s, e) => this.m_errors.Add(e.GetException());
            this.m_client.Connect("127.0.0.1", ((IPEndPoint)this.m_listener.LocalEndpoint).Port);
            this.m_peer = this.m_listener.AcceptTcpClient();
            // This bounds PeerRead, so a frame that never comes ends in an IOException rather than
            // blocking.
            this.m_peer.ReceiveTimeout = 15000;
        }

        public void Dispose()
        {
            this.m_client.Disconnect();
            this.m_peer.Close();
            this.m_listener.Stop();
        }

        private void PeerWrite(string text)
        {
            byte[] data = Encoding.ASCII.GetBytes(text);
            this.m_peer.GetStream().Write(data, 0, data.Length);
        }

        private string PeerRead(int count)
        {
            var data = new byte[count];
            int read = 0;
            // Read may return fewer bytes than asked for, so it repeats until count bytes have
            // arrived.
            while (read < count)
            {
                read += this.m_peer.GetStream().Read(data, read, count - read);
            }
            return Encoding.ASCII.GetString(data);
        }

        private OpClient.MessageEventArgs Next()
        {
            OpClient.MessageEventArgs e;
            Assert.True(this.m_received.TryTake(out e, 5000), "no message arrived");
            return e;
        }

        [Fact]
        public void SendsEncodedMessagesAndHandsThemOn()
        {
            byte[] sent = null;
            this.m_client.OnMessageSent += (s, e) => sent = e.Data;
            this.m_client.SendMessage(new MID0018_SelectParameterSet_Rev1() { ParameterSetId = 2 });

            Assert.Equal("002300180010        002\0", this.PeerRead(24));
            Assert.Equal("002300180010        002\0", Encoding.ASCII.GetString(sent));
        }

        [Fact]
        public void CutsTheStreamIntoTypedMessages()
        {
            // Sending MID 18 first gives the ack a request to answer, which shows as a positive
            // RoundtripMs.
            this.m_client.SendMessage(new MID0018_SelectParameterSet_Rev1());
            // Four frames are sent: an ack for MID 0018, an ack whose one-character body cannot be
            // decoded, a MID 221 frame whose NUL arrives in the next write, and an unknown MID
            // 1234. The client must join the split frame and keep the order.
            this.PeerWrite("002400050010        0018\0" + "002100050010        0\0" + "002802210010        01050021");
            this.PeerWrite("\0" + "002012340010        \0");

            var ack = this.Next();
            Assert.Equal(18, Assert.IsType<MID0005_ApplicationAck_Rev1>(ack.Message).MID);
            Assert.Equal("002400050010        0018\0", Encoding.ASCII.GetString(ack.Data));
            Assert.True(ack.RoundtripMs > 0);

            // A frame that fails to decode still arrives, as a plain OpMessage with no round trip.
            var undecodable = this.Next();
            Assert.Equal(typeof(OpMessage), undecodable.Message.GetType());
            Assert.Equal(0, undecodable.RoundtripMs);

            var input = Assert.IsType<MicroTorque.MID0221_DigitalInputFunction_Rev1>(this.Next().Message);
            Assert.Equal(MicroTorque.InputFunctions.ExternalMonitored1, input.DigitalInputFunction);
            Assert.Equal(1, input.DigitalInputFunctionStatus);

            var unknown = this.Next();
            Assert.Equal(typeof(OpMessage), unknown.Message.GetType());
            Assert.Equal(1234, unknown.Message.Header.MID);
        }

        [Fact]
        public void KeepsTheLinkAliveWhenNothingIsSent()
        {
            // With nothing sent, the client emits this header-only MID 9999 frame on its own.
            Assert.Equal("002099990010        \0", this.PeerRead(21));
        }

        [Fact]
        public void ReportsRefusedAndLostLinks()
        {
            // Stopping the listener leaves a loopback port with nothing listening, so Connect is
            // refused.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Assert.Throws<SocketException>(() => new OpClient().Connect("127.0.0.1", port));

            // Closing the peer's end breaks the client's link.
            this.m_peer.Close();
            Exception error;
            Assert.True(this.m_errors.TryTake(out error, 5000), "no error reported");
            Assert.False(this.m_client.Connected);
            var ex = Assert.Throws<InvalidOperationException>(() => this.m_client.SendMessage(new MID0003_CommunicationStop_Rev1()));
            Assert.Contains("not connected", ex.Message);

            // A link closed on purpose is not reported as lost.
            this.m_client.Disconnect();
            Assert.False(this.m_errors.TryTake(out error, 300));
        }
    }
}
