/*
 * STAND-IN: a plain stand-in for an Open Protocol torque controller, which is a device these
 * machines lack. It is not the controller's software. It listens on 127.0.0.1 at the port given as
 * its argument (4545 by default), serves one client after another, prints a line for every
 * message it receives and sends, and answers the messages the tester offers from its own state.
 */
namespace Controller
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;

    using OpenProtocol;

    internal class Controller
    {
        private const int ErrorInvalidData = 1;
        private const int ErrorParameterSetNotPresent = 2;
        private const int ErrorJobNotPresent = 30;
        private const int ErrorUnknownMid = 99;

        private readonly int[] m_psetIds = { 1, 2, 3, 10 };
        private readonly int[] m_jobIds = { 1, 2 };

        /// <summary>
        /// Input functions that are set; all others are reset.
        /// </summary>
        private readonly HashSet<int> m_inputs = new HashSet<int>();

        /// <summary>
        /// States of relays 1 to 10, the relay functions ExternalMonitored1 to ExternalMonitored10.
        /// </summary>
        private readonly bool[] m_relays = new bool[10];

        /// <summary>
        /// Subscribed pairs of MID (217 or 221) and function number.
        /// </summary>
        private readonly HashSet<Tuple<int, int>> m_subscriptions = new HashSet<Tuple<int, int>>();

        /// <summary>
        /// Difference between the controller's clock and this machine's.
        /// </summary>
        private TimeSpan m_clockOffset = TimeSpan.Zero;

        private NetworkStream m_stream;

        private static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 4545;
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Stand-in controller listening on 127.0.0.1:{0}", port);
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    client.NoDelay = true;
                    Console.WriteLine("Client connected");
                    try
                    {
                        // A new Controller is built for each connection, so inputs, relays,
                        // subscriptions and the clock offset start over whenever a client
                        // reconnects, unlike a real controller, which keeps its state between
                        // connections.
                        new Controller().Serve(client.GetStream());
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Link error: " + ex.Message);
                    }
                    Console.WriteLine("Client disconnected");
                }
            }
        }

        /// <summary>
        /// Reads messages, cut by the four-digit length that starts each, until the client leaves.
        /// </summary>
        private void Serve(NetworkStream stream)
        {
            this.m_stream = stream;
            var pending = new List<byte>();
            var chunk = new byte[4096];
            int count;
            while ((count = stream.Read(chunk, 0, chunk.Length)) > 0)
            {
                pending.AddRange(chunk.Take(count));
                while (true)
                {
                    while (pending.Count > 0 && pending[0] == 0)
                    {
                        pending.RemoveAt(0);
                    }
                    if (pending.Count < 4)
                    {
                        break;
                    }
                    int length = int.Parse(Encoding.ASCII.GetString(pending.Take(4).ToArray()));
                    if (pending.Count < length)
                    {
                        break;
                    }
                    if (pending.Count > length && pending[length] == 0)
                    {
                        length++;
                    }
                    byte[] data = pending.Take(length).ToArray();
                    pending.RemoveRange(0, length);
                    Console.WriteLine("RX " + Encoding.ASCII.GetString(data).TrimEnd('\0'));
                    OpMessage request = OpMessageFactory.DecodeMessage(data, typeof(OpMessage));
                    try
                    {
                        request = Decode(data);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("Invalid data: " + ex.Message);
                        this.Nack(request.Header.MID, ErrorInvalidData);
                        continue;
                    }
                    this.Answer(request);
                }
            }
        }

        private static OpMessage Decode(byte[] data)
        {
            OpMessage message = OpMessageFactory.DecodeMessage(data, typeof(OpMessage));
            var entry = OpMessageFactory.GetMessageTableEntry(OpenProtocolType.MicroTorque, message.Header.MID, message.Header.Revision);
            return entry != null ? OpMessageFactory.DecodeMessage(data, entry.MessageType) : message;
        }

        private void Send(OpMessage message)
        {
            byte[] data = OpMessageFactory.EncodeMessage(message);
            Console.WriteLine("TX " + Encoding.ASCII.GetString(data).TrimEnd('\0'));
            this.m_stream.Write(data, 0, data.Length);
        }

        private void Ack(int mid)
        {
            this.Send(new MID0005_ApplicationAck_Rev1() { MID = mid });
        }

        private void Nack(int mid, int errorCode)
        {
            this.Send(new MID0004_ApplicationNack_Rev1() { MID = mid, ErrorCode = errorCode });
        }

        private void Answer(OpMessage request)
        {
            int mid = request.Header.MID;
            switch (mid)
            {
                case 1:
                    this.Send(new MID0002_CommunicationStartAck_Rev6() { CellId = "1", ChannelId = "1", ControllerName = "Stand-in controller" });
                    break;
                case 3:
                case 78:
                case 150:
                case 157:
                case 2500:
                    this.Ack(mid);
                    break;
                case 9999:
                    this.Send(new MID9999_KeepAlive_Rev1());
                    break;
                case 6:
                    var dataRequest = (MID0006_ApplicationDataMessageRequest_Rev1)request;
                    if (!this.SendData(dataRequest.RequestedMID))
                    {
                        this.Nack(mid, ErrorInvalidData);
                    }
                    break;
                case 10:
                case 30:
                case 40:
                case 80:
                    this.SendData(mid + 1);
                    break;
                case 18:
                    this.AckIf(mid, this.m_psetIds.Contains(((MID0018_SelectParameterSet_Rev1)request).ParameterSetId), ErrorParameterSetNotPresent);
                    break;
                case 38:
                    this.AckIf(mid, this.m_jobIds.Contains(((MID0038_SelectJob_Rev2)request).JobId), ErrorJobNotPresent);
                    break;
                case 82:
                    DateTime time;
                    bool valid = DateTime.TryParseExact(((MID0082_SetTime_Rev1)request).Time, "yyyy-MM-dd:HH:mm:ss", null, System.Globalization.DateTimeStyles.None, out time);
                    if (valid)
                    {
                        // Setting the time only stores an offset from this machine's clock, which
                        // later MID 81 replies add back. No real clock is changed.
                        this.m_clockOffset = time - DateTime.Now;
                    }
                    this.AckIf(mid, valid, ErrorInvalidData);
                    break;
                case 8:
                    this.Subscribe((MID0008_ApplicationDataMessageSubscribe_Rev1)request);
                    break;
                case 9:
                    var unsubscribe = (MID0009_ApplicationDataMessageUnsubscribe_Rev1)request;
                    int function;
                    int.TryParse(unsubscribe.ExtraData, out function);
                    this.m_subscriptions.Remove(Tuple.Create(unsubscribe.UnsubscriptionMID, function));
                    this.Ack(mid);
                    break;
                case 224:
                    this.SetInput(mid, (int)((MicroTorque.MID0224_SetDigitalInputFunction_Rev1)request).DigitalInputFunction, true);
                    break;
                case 225:
                    this.SetInput(mid, (int)((MicroTorque.MID0225_ResetDigitalInputFunction_Rev1)request).DigitalInputFunction, false);
                    break;
                case 200:
                    this.SetRelays((MID0200_SetExternallyMonitoredRelays_Rev1)request);
                    break;
                default:
                    this.Nack(mid, ErrorUnknownMid);
                    break;
            }
        }

        private void AckIf(int mid, bool accepted, int errorCode)
        {
            if (accepted)
            {
                this.Ack(mid);
            }
            else
            {
                this.Nack(mid, errorCode);
            }
        }

        /// <summary>
        /// Subscribes to MID 217 or 221 for the function number in ExtraData and sends its state now.
        /// </summary>
        private void Subscribe(MID0008_ApplicationDataMessageSubscribe_Rev1 request)
        {
            int function;
            bool valid = int.TryParse(request.ExtraData, out function) && (request.SubscriptionMID == 217 || request.SubscriptionMID == 221);
            this.AckIf(request.Header.MID, valid, ErrorInvalidData);
            if (valid)
            {
                this.m_subscriptions.Add(Tuple.Create(request.SubscriptionMID, function));
                this.SendState(request.SubscriptionMID, function);
            }
        }

        private void SetInput(int mid, int function, bool state)
        {
            if (state)
            {
                this.m_inputs.Add(function);
            }
            else
            {
                this.m_inputs.Remove(function);
            }
            this.Ack(mid);
            this.SendState(221, function);
        }

        /// <summary>
        /// Sets or resets relays 1 to 10 (0 = reset, 1 = set, other values keep the state).
        /// </summary>
        private void SetRelays(MID0200_SetExternallyMonitoredRelays_Rev1 request)
        {
            int[] status = { request.StatusRelay01, request.StatusRelay02, request.StatusRelay03, request.StatusRelay04, request.StatusRelay05,
                             request.StatusRelay06, request.StatusRelay07, request.StatusRelay08, request.StatusRelay09, request.StatusRelay10 };
            var changed = new List<int>();
            for (int i = 0; i < status.Length; i++)
            {
                if ((status[i] == 0 || status[i] == 1) && this.m_relays[i] != (status[i] == 1))
                {
                    this.m_relays[i] = status[i] == 1;
                    changed.Add((int)MicroTorque.RelayFunctions.ExternalMonitored1 + i);
                }
            }
            this.Ack(request.Header.MID);
            changed.ForEach(function => this.SendState(217, function));
        }

        /// <summary>
        /// Sends MID 217 or 221 with a function's state now, if it is subscribed to.
        /// </summary>
        private void SendState(int mid, int function)
        {
            if (!this.m_subscriptions.Contains(Tuple.Create(mid, function)))
            {
                return;
            }
            if (mid == 221)
            {
                this.Send(new MicroTorque.MID0221_DigitalInputFunction_Rev1() { DigitalInputFunction = (MicroTorque.InputFunctions)function, DigitalInputFunctionStatus = this.m_inputs.Contains(function) ? 1 : 0 });
            }
            else
            {
                int relay = function - (int)MicroTorque.RelayFunctions.ExternalMonitored1;
                bool state = relay >= 0 && relay < this.m_relays.Length && this.m_relays[relay];
                this.Send(new MicroTorque.MID0217_RelayFunction_Rev1() { RelayFunction = (MicroTorque.RelayFunctions)function, RelayFunctionStatus = state ? 1 : 0 });
            }
        }

        /// <summary>
        /// Sends the reply that carries the given data MID; false for one it does not keep.
        /// </summary>
        private bool SendData(int mid)
        {
            // Only MIDs 11, 31, 41 and 81 can be requested as data here. Any other requested MID
            // returns false, and the caller NACKs it.
            switch (mid)
            {
                case 11:
                    this.Send(new MID0011_ParameterSetIdReply_Rev1() { PsetCount = this.m_psetIds.Length, PsetIdList = this.m_psetIds });
                    return true;
                case 31:
                    this.Send(new MID0031_JobIdReply_Rev2() { JobCount = this.m_jobIds.Length, JobIdList = this.m_jobIds });
                    return true;
                case 41:
                    // The tool data is fixed placeholder text with zero tightenings, not values
                    // read from a connected tool as a real controller would report.
                    this.Send(new MID0041_ToolDataReply_Rev5() { ToolSerialNumber = "STANDIN0001", ToolModel = "STANDIN", ControllerSerialNumber = "STANDIN", NumberOfTightenings = 0 });
                    return true;
                case 81:
                    this.Send(new MID0081_ReadTimeReply_Rev1() { Time = (DateTime.Now + this.m_clockOffset).ToString("yyyy-MM-dd:HH:mm:ss") });
                    return true;
                default:
                    return false;
            }
        }
    }
}
