/*
 * Sequence steps that either act on the connection or check what has been received. Each step's
 * Execute returns true when its condition is met and false when it is not met yet. It throws
 * EntryExecutionException when the step has failed outright. Steps read and consume state held in
 * sequence.Context: its receive queue, known input and relay states, and the client used for
 * sending.
 */
using System.ComponentModel;
using System.Drawing.Design;
using OpenProtocol;
using OpenProtocolTester.Exceptions;

namespace OpenProtocolTester.Entries
{
    /// <summary>
    /// The base for executable entries: a per-run Setup hook, a Timeout and an Execute that reports
    /// completion.
    /// </summary>
    public abstract class Instruction : SequenceEntry, IExecutableSequenceEntry
    {
        [Browsable(false)]
        public override string Content { get; }

        [Description("Timeout in milliseconds")]
        public virtual long Timeout { get; set; }

        public override SequenceEntryTypes EntryType
        {
            get { return SequenceEntryTypes.Instruction; }
        }

        public Instruction()
        {
            // Default 5000 ms applies to every instruction unless a subclass or the user changes
            // it.
            Timeout = 5000;
        }

        public virtual void Setup() { }

        public abstract bool Execute(Sequence sequence);
    }



    public class SendMessage : Instruction
    {
        public override string Content
        {
            get
            {
                if (Message != null)
                    return string.Format("Send message: MID {0:D4}", Message.Header.MID);
                else
                    return "Send message:";
            }
        }

        [Editor(typeof(OpMessagePropertyEditor), typeof(UITypeEditor))]
        public OpMessage Message { get; set; }

        [Description("Clear queue of received messages before sending 'Message'.")]
        public bool ClearReceiveQueueOnSend { get; set; }

        public SendMessage()
        {
            ClearReceiveQueueOnSend = true;
        }

        /// <summary>
        /// Always returns true in a single call, because sending needs no wait; a null Message
        /// sends nothing but still completes.
        /// </summary>
        public override bool Execute(Sequence sequence)
        {
            if (Message != null)
            {
                if (ClearReceiveQueueOnSend)
                {
                    // Emptying the queue first means later expect steps only see messages that
                    // arrive after this send.
                    sequence.Context.ReceiveQueue.Clear();
                }
                sequence.Context.Client.SendMessage(Message);
            }
            return true;
        }
    }

    public class ExpectAcknowledge : Instruction
    {
        public override string Content
        {
            get { return string.Format("Expect ack of MID {0:D4}", AcknowledgeMID); }
        }

        /// <summary>
        /// Defaults to 0 because the constructor leaves it unset.
        /// </summary>
        public int AcknowledgeMID { get; set; }

        [Description("Set to true to allow and accept positive acknowledge of 'AcknowledgeMID'.")]
        public bool AllowPositiveAck { get; set; }

        [Description("Set to true to allow and accept negative acknowledge of 'AcknowledgeMID'.")]
        public bool AllowNegativeAck { get; set; }

        public ExpectAcknowledge()
        {
            AllowPositiveAck = true;
            AllowNegativeAck = false;
        }

        public override bool Execute(Sequence sequence)
        {
            OpMessage message;
            // The loop body always returns, so at most one acknowledge is examined per call; false
            // means none has arrived yet.
            while ((message = sequence.Context.GetAcknowledgeForMID(AcknowledgeMID)) != null) 
            {
                // A MID other than 0004 or 0005 matches no case and is accepted. Example: with
                // AcknowledgeMID 18, a MID 0004 reply throws when AllowNegativeAck is false, and a
                // MID 0005 reply returns true.
                switch ((MessageId)message.Header.MID)
                {
                    case MessageId.MID0004_ApplicationNegativeAcknowledge:
                        if (!AllowNegativeAck)
                            throw new EntryExecutionException("Negative acknowledge not allowed.");
                        break;
                    case MessageId.MID0005_ApplicationPositiveAcknowledge:
                        if (!AllowPositiveAck)
                            throw new EntryExecutionException("Positive acknowledge not allowed.");
                        break;
                }
                return true;
            }
            return false;
        }
    }

    public class WaitInputState : Instruction
    {
        public override string Content
        {
            get { return string.Format("Wait input state: {0}={1}", WaitFunction.ToString(), (WaitState ? "HIGH" : "LOW")); }
        }

        [Description("Specifies which input function to wait for.")]
        public MicroTorque.InputFunctions WaitFunction { get; set; }

        [Description("Specifies which state of 'WaitFunction' to wait for, true = HIGH, false = LOW.")]
        public bool WaitState { get; set; }

        /// <summary>
        /// Starts from a defined function, so that a new entry can be saved.
        /// </summary>
        public WaitInputState()
        {
            // Without this the enum would default to its zero member.
            WaitFunction = MicroTorque.InputFunctions.StartTightening;
        }

        public override bool Execute(Sequence sequence)
        {
            // Matching is by the numeric function code, because IoState stores Function as an int.
            SequenceContext.IoState inputState = sequence.Context.KnownInputStates.Find((x) => { return x.Function == (int)WaitFunction; });
            // A known state that differs from WaitState returns false, leaving the step unfinished
            // rather than failed.
            if (inputState != null)
                return inputState.State == WaitState;
            else
                throw new EntryExecutionException(string.Format("Input state of {0} ({1}) is not known, subscription needed.", WaitFunction, (int)WaitFunction));
        }
    }

    public class WaitRelayState : Instruction
    {
        public override string Content
        {
            get { return string.Format("Wait relay state: {0}={1}", WaitFunction.ToString(), (WaitState ? "HIGH" : "LOW")); }
        }

        [Description("Specifies which relay function to wait for.")]
        public MicroTorque.RelayFunctions WaitFunction { get; set; }

        [Description("Specifies which state of 'WaitFunction' to wait for, true = HIGH, false = LOW.")]
        public bool WaitState { get; set; }

        public WaitRelayState()
        {
            // Gives new entries a defined relay function, as WaitInputState does for inputs.
            WaitFunction = MicroTorque.RelayFunctions.Ready;
        }

        public override bool Execute(Sequence sequence)
        {
            // Works the same way as the input lookup, but against the relay state list.
            SequenceContext.IoState relayState = sequence.Context.KnownRelayStates.Find((x) => { return x.Function == (int)WaitFunction; });
            if (relayState != null)
                return relayState.State == WaitState;
            else
                throw new EntryExecutionException(string.Format("Relay state of {0} ({1}) is not known, subscription needed.", WaitFunction, (int)WaitFunction));
        }
    }

    public class ExpectMessage : Instruction
    {
        public override string Content
        {
            get { return string.Format("Expect message: MID {0:D4}", ExpectMID); }
        }

        [Description("Specifies which MID to expect.")]
        public int ExpectMID { get; set; }

        [Description("Stop execution if another MID is received before 'ExpectMID'.")]
        public bool StopOnWrongMID { get; set; }

        public override bool Execute(Sequence sequence)
        {
            OpMessage message;
            // Each message read is consumed, so non-matching messages are lost to later steps even
            // when they are skipped. Example: a queue holding MID 0005 then 0015 with ExpectMID 15
            // discards 0005 and returns true on 0015.
            while ((message = sequence.Context.GetNextMessage()) != null)
            {
                if (message.Header.MID == ExpectMID)
                    return true;
                else if (StopOnWrongMID)
                    throw new EntryExecutionException(string.Format("Expected MID {0:D4}, received MID {1:D4}.", ExpectMID, message.Header.MID));
            }
            // The queue ran out before the expected MID appeared.
            return false;
        }
    }
}
