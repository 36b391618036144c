namespace OpenProtocolTester
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;

    using OpenProtocol;

    #endregion

    /// <summary>
    /// TCP link to an Open Protocol controller. Messages are written as OpMessageFactory encodes
    /// them; a reader thread cuts the incoming stream into messages by the four-digit length at the
    /// start of each and decodes them with the MicroTorque message table. Its events come from the
    /// reader or keep-alive thread, so a form must marshal them to its own thread.
    /// </summary>
    public class OpClient
    {
        /// <summary>
        /// Milliseconds without a sent message after which a keep-alive is sent.
        /// </summary>
        public const int KeepAliveInterval = 10000;

        private readonly object m_sendLock = new object();

        private readonly Stopwatch m_roundTripTimer = new Stopwatch();

        private TcpClient m_client;

        private NetworkStream m_stream;

        private Timer m_keepAliveTimer;

        private bool m_awaitingReply;

        /// <summary>
        /// Defines the event emitted for every message sent or received.
        /// </summary>
        public class MessageEventArgs : EventArgs
        {
            /// <summary>
            /// Gets the bytes of the message as they crossed the link.
            /// </summary>
            public byte[] Data { get; internal set; }

            /// <summary>
            /// Gets the decoded message.
            /// </summary>
            public OpMessage Message { get; internal set; }

            /// <summary>
            /// Gets the ms from the last send to this message, 0 unless it is the first to arrive
            /// after that send.
            /// </summary>
            public double RoundtripMs { get; internal set; }
        }

        /// <summary>
        /// Occurs when a message has been written to the link.
        /// </summary>
        public event EventHandler<MessageEventArgs> OnMessageSent;

        /// <summary>
        /// Occurs when a message has been read from the link.
        /// </summary>
        public event EventHandler<MessageEventArgs> OnMessageReceived;

        /// <summary>
        /// Occurs when the link is lost; the exception tells why.
        /// </summary>
        public event ErrorEventHandler OnConnectionError;

        /// <summary>
        /// Gets a value indicating whether the link is open.
        /// </summary>
        public bool Connected
        {
            get { return this.m_client != null && this.m_client.Connected; }
        }

        /// <summary>
        /// Opens the link; a refused connection throws its SocketException to the caller.
        /// </summary>
        public void Connect(string host, int port)
        {
            this.Disconnect();
            this.m_client = new TcpClient();
            this.m_client.Connect(host, port);
            this.m_stream = this.m_client.GetStream();
            this.m_keepAliveTimer = new Timer(x => this.SendKeepAlive(), null, KeepAliveInterval, Timeout.Infinite);

            var reader = new Thread(this.ReadLoop) { IsBackground = true, Name = "OpClient reader" };
            reader.Start(this.m_stream);
        }

        /// <summary>
        /// Closes the link; no error is reported for a close asked for here.
        /// </summary>
        public void Disconnect()
        {
            lock (this.m_sendLock)
            {
                this.m_stream = null;
                if (this.m_keepAliveTimer != null)
                {
                    this.m_keepAliveTimer.Dispose();
                    this.m_keepAliveTimer = null;
                }

                if (this.m_client != null)
                {
                    this.m_client.Close();
                    this.m_client = null;
                }
            }
        }

        /// <summary>
        /// Encodes and writes a message, then hands its bytes on through OnMessageSent.
        /// </summary>
        public void SendMessage(OpMessage message)
        {
            byte[] data = OpMessageFactory.EncodeMessage(message);
            lock (this.m_sendLock)
            {
                if (!this.Connected)
                {
                    throw new InvalidOperationException(string.Format("Cannot send MID {0:D4}: not connected to a controller.", message.Header.MID));
                }

                this.m_roundTripTimer.Restart();
                this.m_awaitingReply = true;
                this.m_stream.Write(data, 0, data.Length);
                this.m_keepAliveTimer.Change(KeepAliveInterval, Timeout.Infinite);
            }

            if (this.OnMessageSent != null)
            {
                this.OnMessageSent(this, new MessageEventArgs() { Data = data, Message = message });
            }
        }

        private void SendKeepAlive()
        {
            NetworkStream stream = this.m_stream;
            try
            {
                this.SendMessage(new MID9999_KeepAlive_Rev1());
            }
            catch (Exception ex)
            {
                this.ReportError(ex, stream);
            }
        }

        /// <summary>
        /// Reports a failure of the link that is open now; one that Disconnect closed, or that a
        /// new Connect replaced, is not reported.
        /// </summary>
        private void ReportError(Exception ex, NetworkStream stream)
        {
            if (stream != null && stream == this.m_stream)
            {
                this.Disconnect();
                if (this.OnConnectionError != null)
                {
                    this.OnConnectionError(this, new ErrorEventArgs(ex));
                }
            }
        }

        /// <summary>
        /// Reads until the link closes and hands on each whole message it finds.
        /// </summary>
        private void ReadLoop(object state)
        {
            var stream = (NetworkStream)state;
            var pending = new List<byte>();
            var chunk = new byte[4096];
            try
            {
                int count;
                while ((count = stream.Read(chunk, 0, chunk.Length)) > 0)
                {
                    pending.AddRange(new ArraySegment<byte>(chunk, 0, count));
                    this.CutMessages(pending);
                }

                this.ReportError(new IOException("The controller closed the connection."), stream);
            }
            catch (Exception ex)
            {
                this.ReportError(ex, stream);
            }
        }

        /// <summary>
        /// Removes every whole message from the front of the pending bytes, with the NUL that ends
        /// it where that has arrived.
        /// </summary>
        private void CutMessages(List<byte> pending)
        {
            while (true)
            {
                // A NUL that arrived after its message was cut belongs to that message; drop it.
                while (pending.Count > 0 && pending[0] == 0)
                {
                    pending.RemoveAt(0);
                }

                if (pending.Count < 4)
                {
                    return;
                }

                int length = int.Parse(Encoding.ASCII.GetString(pending.GetRange(0, 4).ToArray()));
                if (length < 20)
                {
                    throw new InvalidDataException(string.Format("Invalid message length {0}.", length));
                }

                if (pending.Count < length)
                {
                    return;
                }

                if (pending.Count > length && pending[length] == 0)
                {
                    length++;
                }

                byte[] data = pending.GetRange(0, length).ToArray();
                pending.RemoveRange(0, length);
                this.HandOn(data);
            }
        }

        private void HandOn(byte[] data)
        {
            OpMessage message = OpMessageFactory.DecodeMessage(data, typeof(OpMessage));
            try
            {
                var entry = OpMessageFactory.GetMessageTableEntry(OpenProtocolType.MicroTorque, message.Header.MID, message.Header.Revision);
                if (entry != null)
                {
                    message = OpMessageFactory.DecodeMessage(data, entry.MessageType);
                }
            }
            catch (Exception)
            {
                // The header-only message is handed on; the log window reports the decode error.
            }

            double roundtripMs = 0;
            if (this.m_awaitingReply)
            {
                this.m_awaitingReply = false;
                roundtripMs = this.m_roundTripTimer.Elapsed.TotalMilliseconds;
            }

            if (this.OnMessageReceived != null)
            {
                this.OnMessageReceived(this, new MessageEventArgs() { Data = data, Message = message, RoundtripMs = roundtripMs });
            }
        }
    }
}
