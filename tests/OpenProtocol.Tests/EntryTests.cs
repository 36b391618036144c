/*
 * Runs sequences one cycle at a time against a SequenceContext, feeding it frames decoded as the
 * link decodes them and recording every OnEntryEvent. xUnit makes a new instance for each test, so
 * the context and event list are shared only by the sequences of one test. States, queued messages
 * and events from an earlier sequence are still there for a later one.
 */
using System.Collections.Generic;
using System.Text;
using System.Threading;
using OpenProtocolTester;
using OpenProtocolTester.Entries;
using Xunit;

namespace OpenProtocol.Tests
{
    /// <summary>
    /// Each entry as a running sequence executes it, with received messages decoded as the link
    /// decodes them.
    /// </summary>
    public class EntryTests
    {
        private readonly SequenceContext m_context = new SequenceContext();
        private readonly List<Sequence.EntryEventArgs> m_events = new List<Sequence.EntryEventArgs>();

        /// <summary>
        /// Context must be set before Start. Events go into the shared list so that a test can read
        /// them after any cycle.
        /// </summary>
        private Sequence Start(params SequenceEntry[] entries)
        {
            var sequence = new Sequence() { Context = this.m_context };
            sequence.Entries.AddRange(entries);
            sequence.OnEntryEvent += (s, e) => this.m_events.Add(e);
            sequence.Start();
            return sequence;
        }

        /// <summary>
        /// Decodes once as a bare OpMessage to read the MID and revision from the header. It then
        /// decodes again as the type the MicroTorque table gives for them and passes that to the
        /// context as a received message.
        /// </summary>
        private void Receive(string text)
        {
            byte[] data = Encoding.ASCII.GetBytes(text);
            OpMessage header = OpMessageFactory.DecodeMessage(data, typeof(OpMessage));
            var entry = OpMessageFactory.GetMessageTableEntry(OpenProtocolType.MicroTorque, header.Header.MID, header.Header.Revision);
            this.m_context.ProcessRxMessage(OpMessageFactory.DecodeMessage(data, entry.MessageType));
        }

        [Fact]
        public void WaitEntriesNeedAReportedStateAndEndOnTheWantedOne()
        {
            Sequence sequence = this.Start(new WaitInputState() { WaitFunction = MicroTorque.InputFunctions.ExternalMonitored1, WaitState = true });
            sequence.ExecuteCycle();
            Assert.Equal(Sequence.SequenceStates.Error, sequence.State);
            // No input state has been reported yet, so the first cycle ends in Error. This is the
            // only event of the test, as the later single-event assert shows.
            Assert.Equal("Input state of ExternalMonitored1 (50) is not known, subscription needed.", this.m_events[0].Message);

            sequence = this.Start(
                new WaitInputState() { WaitFunction = MicroTorque.InputFunctions.ExternalMonitored1, WaitState = true },
                new WaitRelayState() { WaitFunction = MicroTorque.RelayFunctions.ExternalMonitored1, WaitState = false });
            // These frames differ from the later pair only in their last character. With them
            // neither wait is met, so the cycle stays on entry 0.
            this.Receive("002802210010        01050020");
            this.Receive("002802170010        01030021");
            sequence.ExecuteCycle();
            Assert.Equal(0, sequence.EntryIndex);

            this.Receive("002802210010        01050021");
            this.Receive("002802170010        01030020");
            sequence.ExecuteCycle();
            sequence.ExecuteCycle();
            Assert.Equal(Sequence.SequenceStates.Finished, sequence.State);
            Assert.Single(this.m_events);
            // Two reports each of the same input and the same relay leave a single known state of
            // each kind.
            Assert.Single(this.m_context.KnownInputStates);
            Assert.Single(this.m_context.KnownRelayStates);
        }

        [Fact]
        public void ExpectEntriesConsumeTheMessagesTheyWaitFor()
        {
            Sequence sequence = this.Start(
                new ExpectAcknowledge() { AcknowledgeMID = 18 },
                new ExpectMessage() { ExpectMID = 11 },
                new ExpectMessage() { ExpectMID = 31, StopOnWrongMID = true });

            // An acknowledge of another MID does not count; other messages are skipped while waiting.
            this.Receive("002400050010        0038\0");
            this.Receive("002400050010        0018\0");
            sequence.ExecuteCycle();
            Assert.Equal(1, sequence.EntryIndex);
            this.Receive("002300110010        000\0");
            sequence.ExecuteCycle();
            Assert.Equal(2, sequence.EntryIndex);

            this.Receive("002400050010        0030\0");
            sequence.ExecuteCycle();
            Assert.Equal(Sequence.SequenceStates.Error, sequence.State);
            // MID 0005 is not 0031, and because StopOnWrongMID is set the third entry fails
            // instead of skipping it. The event names that entry by index 2.
            Assert.Equal("Expected MID 0031, received MID 0005.", this.m_events[0].Message);
            Assert.Equal(2, this.m_events[0].EntryIndex);
        }

        [Fact]
        public void EntriesThatDoNotExecuteAreSkippedOnce()
        {
            this.Receive("002400050010        0018\0");
            Sequence sequence = this.Start(new Label(), new Label(), new ExpectAcknowledge() { AcknowledgeMID = 18 });
            // If a cycle never returned, the join would fail after five seconds instead of
            // blocking the run. One cycle passes both labels and takes the queued ack.
            var cycle = new Thread(() => sequence.ExecuteCycle()) { IsBackground = true };
            cycle.Start();
            Assert.True(cycle.Join(5000));
            Assert.Equal(Sequence.SequenceStates.Finished, sequence.State);
        }

        [Fact]
        public void DelaysWaitTheirDurationAndOtherEntriesTimeOut()
        {
            Sequence sequence = this.Start(new Delay() { Duration = 100 }, new ExpectMessage() { ExpectMID = 11, Timeout = 100 });
            // The first cycle starts the 100 ms delay and stays on entry 0. After 150 ms the next
            // cycle moves on.
            sequence.ExecuteCycle();
            Assert.Equal(0, sequence.EntryIndex);
            Thread.Sleep(150);
            sequence.ExecuteCycle();
            Assert.Equal(1, sequence.EntryIndex);

            // No MID 0011 is queued, and the second cycle comes 150 ms after the first, past the
            // 100 ms timeout. The sequence therefore ends with a Timeout event.
            sequence.ExecuteCycle();
            Thread.Sleep(150);
            sequence.ExecuteCycle();
            Assert.Equal(Sequence.SequenceStates.Error, sequence.State);
            Assert.Equal(Sequence.EntryEventTypes.Timeout, this.m_events[0].EventType);
        }

        [Fact]
        public void TheReceiveQueueHoldsTheNewestTwentyButNoKeepAlives()
        {
            for (int i = 0; i < 25; i++)
            {
                this.Receive(string.Format("002400050010        {0:D4}\0", i));
            }
            // After acks for MIDs 0 to 24 and a keep-alive, the queue holds the last twenty acks,
            // for 5 to 24. The ack for 4 is gone and the oldest is the ack for 5. Finding the ack
            // for 24 removes it, leaving 18.
            this.Receive("002099990010        \0");
            Assert.Equal(20, this.m_context.ReceiveQueue.Count);
            Assert.Null(this.m_context.GetAcknowledgeForMID(4));
            Assert.Equal(5, ((MID0005_ApplicationAck_Rev1)this.m_context.GetNextMessage()).MID);
            Assert.NotNull(this.m_context.GetAcknowledgeForMID(24));
            Assert.Equal(18, this.m_context.ReceiveQueue.Count);
        }

        [Fact]
        public void SendMessageClearsTheQueueBeforeItSends()
        {
            this.Receive("002400050010        0018\0");
            this.m_context.Client = new OpClient();
            // The client was never connected. The entry without a message leaves the queued ack
            // alone, while the second entry clears the queue before its send throws.
            Sequence sequence = this.Start(new SendMessage() { Message = null }, new SendMessage() { Message = new MID0003_CommunicationStop_Rev1() });
            sequence.ExecuteCycle();
            Assert.Single(this.m_context.ReceiveQueue);

            var ex = Assert.Throws<System.InvalidOperationException>(() => sequence.ExecuteCycle());
            Assert.Equal("Cannot send MID 0003: not connected to a controller.", ex.Message);
            Assert.Empty(this.m_context.ReceiveQueue);
        }
    }
}
