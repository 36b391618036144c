namespace OpenProtocolTester
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Drawing.Design;
    using System.Windows.Forms;

    using OpenProtocol;

    using Timer = System.Threading.Timer;

    #endregion

    /// <summary>
    /// Holds receive state shared by every running sequence, so one sequence consuming a message
    /// removes it for all others.
    /// </summary>
    public class SequenceContext
    {
        public SequenceContext()
        {
            ReceiveQueue = new List<OpMessage>();
            KnownInputStates = new List<IoState>();
            KnownRelayStates = new List<IoState>();
        }
        public OpClient Client { get; set; }

        /// <summary>
        /// Gets queue of messages waiting to be processed.
        /// </summary>
        public List<OpMessage> ReceiveQueue { get; private set; }

        /// <summary>
        /// Gets the queue capacity
        /// </summary>
        public readonly int ReceiveQueueCapacity = 20;

        public List<IoState> KnownInputStates { get; private set; }

        public List<IoState> KnownRelayStates { get; private set; }

        /// <summary>
        /// Updates the known relay and input states before queuing, so a wait entry can see the new
        /// state even after the message itself has been dropped from the queue.
        /// </summary>
        public void ProcessRxMessage(OpMessage message)
        {
            switch ((MessageId)message.Header.MID)
            {
                case MessageId.MID0217_RelayFunction:
                    OpenProtocol.MicroTorque.MID0217_RelayFunction_Rev1 relayMsg = message as OpenProtocol.MicroTorque.MID0217_RelayFunction_Rev1;
                    if (relayMsg != null)
                    {
                        // Relay states are keyed by function number: a repeated MID0217 for the
                        // same function overwrites the stored state instead of adding a duplicate.
                        var ix = KnownRelayStates.FindIndex(x => x.Function == (int)relayMsg.RelayFunction);
                        if (ix >= 0)
                        {
                            // Any non-zero status counts as active; only zero is treated as off.
                            KnownRelayStates[ix].State = relayMsg.RelayFunctionStatus != 0;
                        }
                        else
                        {
                            KnownRelayStates.Add(new IoState() { Function = (int)relayMsg.RelayFunction, State = relayMsg.RelayFunctionStatus != 0 });
                        }
                    }
                    break;
                case MessageId.MID0221_DigitalInputFunction:
                    {
                        OpenProtocol.MicroTorque.MID0221_DigitalInputFunction_Rev1 inputMsg = message as OpenProtocol.MicroTorque.MID0221_DigitalInputFunction_Rev1;
                        if (inputMsg != null)
                        {
                            var ix = KnownInputStates.FindIndex(x => x.Function == (int)inputMsg.DigitalInputFunction);
                            if (ix >= 0)
                            {
                                KnownInputStates[ix].State = inputMsg.DigitalInputFunctionStatus != 0;
                            }
                            else
                            {
                                KnownInputStates.Add(new IoState() { Function = (int)inputMsg.DigitalInputFunction, State = inputMsg.DigitalInputFunctionStatus != 0 });
                            }
                        }
                        break;
                    }
                // Keep-alive messages return early so they neither fill the queue nor push out
                // messages a sequence is waiting for.
                case MessageId.MID9999_KeepAlive: // never push into receive queue
                    return;
                default:
                    break;
            }
            
            // Bounded queue: once 20 messages are held, the oldest is dropped before adding, so
            // the count never exceeds ReceiveQueueCapacity and unread messages can be lost.
            if (ReceiveQueue.Count >= ReceiveQueueCapacity)
            {
                // Remove first item
                ReceiveQueue.RemoveAt(0);
            }

            ReceiveQueue.Add(message);
        }

        public OpMessage GetAcknowledgeForMID(int mid)
        {
            OpMessage response = null;
            // Matches either an ACK or a NACK whose referenced MID equals the requested one; the
            // earliest match wins and is removed, so each acknowledgement is consumed only once.
            int index = ReceiveQueue.FindIndex(x => ((x is MID0004_ApplicationNack_Rev1) && ((x as MID0004_ApplicationNack_Rev1).MID == mid)) || ((x is MID0005_ApplicationAck_Rev1) && ((x as MID0005_ApplicationAck_Rev1).MID == mid)));
            if (index >= 0)
            {
                response = ReceiveQueue[index];
                ReceiveQueue.RemoveAt(index);
            }

            return response;
        }
        /// <summary>
        /// Returns and removes the oldest message, or null when the queue is empty.
        /// </summary>
        public OpMessage GetNextMessage()
        {
            OpMessage response = null;
            if (ReceiveQueue.Count > 0)
            {
                response = ReceiveQueue[0];
                ReceiveQueue.RemoveAt(0);
            }

            return response;
        }

        public void Reset()
        {
            ReceiveQueue.Clear();
            KnownInputStates.Clear();
            KnownRelayStates.Clear();
        }

        public class IoState
        {
            public int Function { get; set; }
            public bool State { get; set; }
        }
    }

    /// <summary>
    /// Runs its entries one cycle at a time; the caller drives execution by calling ExecuteCycle
    /// repeatedly.
    /// </summary>
    public class Sequence
    {
        /// <summary>
        /// Defines the different signal to be emitted when an entry is executed.
        /// </summary>
        public enum EntryEventTypes
        {
            /// <summary>
            /// Timeout waiting for response or state change occured.
            /// </summary>
            Timeout,

            /// <summary>
            /// Error occured on entry execution.
            /// </summary>
            Error
        }

        /// <summary>
        /// Execution options used when starting sequence.
        /// </summary>
        [Flags]
        public enum ExecutionOptions
        {
            /// <summary>
            /// Only execute the sequence once.
            /// </summary>
            None = 0,

            /// <summary>
            /// Repeat sequence execution (endlessly)
            /// </summary>
            Repeat = 1
        }

        /// <summary>
        /// State of the sequence.
        /// </summary>
        public enum SequenceStates
        {
            /// <summary>
            /// Sequence is inactive (not running).
            /// </summary>
            Stopped,

            /// <summary>
            /// Sequence is paused.
            /// </summary>
            Paused,

            /// <summary>
            /// Sequence is running
            /// </summary>
            Running,

            /// <summary>
            /// Sequence has finished execution (only used when Repeat flag is not used)
            /// </summary>
            Finished,

            /// <summary>
            /// Error occured (sequence execution aborted)
            /// </summary>
            Error
        }

        #region

        /// <summary>
        /// Gets the types of entries that always will be available irrespcetive of application being run in DEVELOP mode.
        /// </summary>
        private static readonly Type[] m_entryTypes = new Type[] { typeof(Entries.SendMessage), typeof(Entries.ExpectAcknowledge), typeof(Entries.ExpectMessage), typeof(Entries.WaitInputState), typeof(Entries.WaitRelayState), typeof(Entries.Delay) };

        /// <summary>
        /// Gets the types of entries that is only available when validations are enabled, i.e. when -ev switch is used.
        /// </summary>
        private static readonly Type[] m_entryTypesWithValidation = new Type[] { typeof(Entries.SendMessage), typeof(Entries.ExpectAcknowledge), typeof(Entries.ExpectMessage), typeof(Entries.WaitInputState), typeof(Entries.WaitRelayState), typeof(Entries.Delay) };
        #endregion

        private List<SequenceEntry> m_entries = new List<SequenceEntry>();

        /// <summary>
        /// Gets or sets timer used to keep track of time while executing an entry.
        /// </summary>
        private System.Diagnostics.Stopwatch m_entryTimer;

        /// <summary>
        /// Defines the entry event that is emitted when an event occurs, 
        /// </summary>
        public class EntryEventArgs : EventArgs
        {
            /// <summary>
            /// Gets the type of event
            /// </summary>
            public EntryEventTypes EventType { get; internal set; }

            /// <summary>
            /// Gets the index of the event.
            /// </summary>
            public int EntryIndex { get; internal set; }

            /// <summary>
            /// Gets the nessage of the event.
            /// </summary>
            public string Message { get; internal set; }

            /// <summary>
            /// Gets or sets a value indicating whether to abort sequence execution.
            /// </summary>
            public bool AbortExecution { get; set; }
        }

        /// <summary>
        /// Defines the event that is emitted when the state of the sequence changes.
        /// </summary>
        public class StatusChangedEventArgs : EventArgs
        {
            /// <summary>
            /// Gets or sets the previous state
            /// </summary>
            public SequenceStates PreviousState { get; set; }

            /// <summary>
            /// Gets or sets the new state.
            /// </summary>
            public SequenceStates State { get; set; }
        }

        /// <summary>
        /// Occurs when an event is detected while executing an entry
        /// </summary>
        public event EventHandler<EntryEventArgs> OnEntryEvent; 


        /// <summary>
        /// Gets types of available entry types
        /// </summary>
        public static Type[] EntryTypes
        {
            // Both lists currently hold the same types, so the validation switch changes nothing
            // about which entries are offered.
            get { return Program.EnableValidations == false ? m_entryTypes : m_entryTypesWithValidation; }
        }

        /// <summary>
        /// Gets or sets name of the sequence.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the context to be used for entry execution (shared instance between all sequences running)
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public SequenceContext Context { get; set; }

        /// <summary>
        /// Gets the list containing the entries defining the sequence.
        /// </summary>
        public List<SequenceEntry> Entries
        {
            get 
            { 
                return this.m_entries; 
            } 
        }

        /// <summary>
        /// Gets or sets the index of the current entry.
        /// </summary>
        public int EntryIndex { get; set; }

        /// <summary>
        /// Gets or sets the number of cycles total that has been executed since start of sequence.
        /// </summary>
        public int TotalExecutionCycles { get; set; }

        /// <summary>
        /// Gets or sets number of cycles executed for current entry.
        /// </summary>
        public int EntryExecutionCycles { get; set; }

        /// <summary>
        /// Gets or sets number of sequence cycles completed.
        /// </summary>
        public int SequenceCycles { get; set; }

        /// <summary>
        /// Gets or sets the execution options to use when running this sequence.
        /// </summary>
        public ExecutionOptions Options { get; set; }

        /// <summary>
        /// Gets or sets the state of the sequence. Defaults to stopped.
        /// </summary>
        public SequenceStates State { get; set; }

        /// <summary>
        /// Gets a value indicating whether the sequence is active (i.e. currently executed)
        /// </summary>
        public bool IsActive 
        { 
            get 
            { 
                return (this.State == SequenceStates.Paused) || (this.State == SequenceStates.Running); 
            } 
        }

        public event EventHandler<StatusChangedEventArgs> OnStatusChanged;

        public Sequence()
        {
            this.m_entryTimer = new System.Diagnostics.Stopwatch();
            // Reset calls SetStatus, which compares against State, so the stopwatch must be
            // created first because Reset also uses it.
            this.Reset();
        }

        /// <summary>
        /// Sets state of the sequence, check State property for default value (stopped).
        /// </summary>
        /// <param name="newStatus">
        /// The new status.
        /// </param>
        /// <returns>
        /// <c>true</c> when state changed, <c>false</c> when state was already set.
        /// </returns>
        private bool SetStatus(SequenceStates newStatus)
        {
            // The event fires only on a real change, so repeated Start or Stop calls never raise
            // OnStatusChanged twice.
            if (newStatus != this.State)
            {
                var args = new StatusChangedEventArgs() { PreviousState = State, State = newStatus };
                this.State = newStatus;

                if (this.OnStatusChanged != null)
                {
                    this.OnStatusChanged(this, args);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Resets status counters.
        /// </summary>
        public void Reset()
        {
            this.EntryIndex = 0;
            this.TotalExecutionCycles = 0;
            this.EntryExecutionCycles = 0;
            this.SequenceCycles = 0;

            this.m_entryTimer.Reset();

            this.SetStatus(SequenceStates.Stopped);
        }

        /// <summary>
        /// Starts sequence execution.
        /// </summary>
        /// <returns>
        /// <c>true</c> when state changed, <c>false</c> when already running.
        /// </returns>
        public bool Start()
        {
            // The timer restarts only when coming from Stopped, Finished or Error; resuming from
            // Paused keeps the elapsed time, so a pause does not reset an entry's timeout.
            if (!this.IsActive)
            {
                this.m_entryTimer.Restart();
            }
            return SetStatus(SequenceStates.Running);
        }

        /// <summary>
        /// Stops sequence execution.
        /// </summary>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        public bool Stop()
        {
            return this.SetStatus(SequenceStates.Stopped);
        }

        /// <summary>
        /// Pauses sequence execution. Calling <see cref="Start"/> will resume the sequence.
        /// </summary>
        /// <returns>
        /// <c>true</c> when state changed, <c>false</c> when already paused.
        /// </returns>
        public bool Pause()
        {
            // Pausing an already running sequence leaves the timer running, so time spent paused
            // still counts toward the current entry's timeout.
            if (!this.IsActive)
            {
                this.m_entryTimer.Restart();
            }

            return SetStatus(SequenceStates.Paused);
        }

        /// <summary>
        /// Executes a single cycle in the current entry.
        /// </summary>
        /// <returns>
        /// Returns <c>true</c> when end of sequence is reached, otherwise false.
        /// </returns>
        public bool ExecuteCycle()
        {
            // Set to true whenever the entry changes, the sequence ends, or execution aborts; this
            // also suppresses the timeout check for this cycle.
            bool reset = false;
            var index = this.EntryIndex;
        
            if (this.IsActive)
            {
                // Search for first entry to execute
                var found = false;
                // Non-executable entries such as comments are skipped; at most one executable
                // entry runs per cycle.
                while ((!found) && (this.m_entries.Count > index))
                {
                    ISequenceEntry entry = this.m_entries[index];
                    if (entry is IExecutableSequenceEntry)
                    {
                        var exec = entry as IExecutableSequenceEntry;

                        // Setup and the timer restart happen only on an entry's first cycle, so
                        // Execute may be called many times for the same entry without being set up
                        // again.
                        if (this.EntryExecutionCycles == 0)
                        {
                            m_entryTimer.Restart();
                            exec.Setup();
                        }

                        try
                        {
                            if (exec.Execute(this))
                            {
                                index = index + 1;
                            }
                        }
                        catch (OpenProtocolTester.Exceptions.EntryExecutionException ex)
                        {
                            // AbortExecution defaults to true, so with no handler attached an
                            // execution error always puts the sequence into Error.
                            EntryEventArgs args = new EntryEventArgs() { EventType = EntryEventTypes.Error, Message = ex.Message, EntryIndex = index, AbortExecution = true };

                            // a exception ocurred, emit event so used can act on this
                            if (OnEntryEvent != null)
                            {
                                OnEntryEvent(this, args);
                            }

                            if (args.AbortExecution)
                            {
                                this.SetStatus(SequenceStates.Error);
                                reset = true;
                            }
                            else
                            {
                                index = index + 1;
                            }
                        }

                        found = true; // always execute one entry
                    }
                    else
                    {
                        index = index + 1;
                    }
                }

                this.EntryExecutionCycles++;
                this.TotalExecutionCycles++;

                // Search for next "executable" sequence entry
                if ((index != this.EntryIndex) && (index < this.m_entries.Count))
                {
                    // Comment entries are skipped when advancing. FindIndex returns -1 if only
                    // comments remain, which the end-of-sequence check below treats as finished.
                    index = this.m_entries.FindIndex(index, x => x.EntryType != SequenceEntryTypes.Comment);
                    if (index != this.EntryIndex)
                    {
                        this.EntryIndex = index;
                        this.EntryExecutionCycles = 0;
                        reset = true;
                    }
                }

                // Handle end of sequence
                if ((index < 0) || (index >= this.m_entries.Count))
                {
                    // Counted for every pass, whether the sequence repeats or finishes.
                    this.SequenceCycles++;

                    // Check if sequence should be stop or restart
                    if ((this.Options & ExecutionOptions.Repeat) != ExecutionOptions.Repeat)
                    {
                        this.SetStatus(SequenceStates.Finished);
                    }

                    // Reset all counters
                    this.EntryIndex = 0;
                    this.EntryExecutionCycles = 0;
                    reset = true;

                    // Repeat
                    if ((this.Options & ExecutionOptions.Repeat) == ExecutionOptions.Repeat)
                    {
                        if (this.OnSequenceRestart != null)
                        {
                            this.OnSequenceRestart(this, EventArgs.Empty);
                        }
                    }

                    // Stale messages from the previous pass are cleared so they cannot satisfy
                    // expectations in the next pass. Context must be set before running, or this
                    // throws.
                    this.Context.ReceiveQueue.Clear();
                }
            }

            // Check for timeout
            if (!reset && (index >= 0) && (index < this.m_entries.Count))
            {
                // Check for timeout
                var entry = this.m_entries[index] as IExecutableSequenceEntry;
                // A timeout of zero or less disables the check. The timer measures time since the
                // entry started, for example Timeout 5000 fires on the first cycle after 5000 ms
                // have elapsed.
                if ((entry != null) && (entry.Timeout > 0) && (this.m_entryTimer.IsRunning) && (this.m_entryTimer.ElapsedMilliseconds > entry.Timeout))
                {
                    EntryEventArgs args = new EntryEventArgs() { EventType = EntryEventTypes.Timeout, Message = "Timeout", EntryIndex = index, AbortExecution = true };
                    if (OnEntryEvent != null)
                    {
                        OnEntryEvent(this, args);
                    }
                    if (args.AbortExecution)
                    {
                        this.SetStatus(SequenceStates.Error);
                        reset = true;
                    }
                    else
                    {
                        // If the handler clears AbortExecution, the timer restarts and the same
                        // entry gets another full timeout period.
                        this.m_entryTimer.Restart();
                    }
                }
            }

            return reset;
        }


        #region event handlers

        /// <summary>
        /// Defines the event emitted when <see cref="Sequence"/> is restarted when setup for continous execution.
        /// </summary>
        public event EventHandler OnSequenceRestart;
        #endregion
    }

    public class SerializableSetting
    {
        #region Constructors and Destructors

        public SerializableSetting()
        {
        }

        public SerializableSetting(string key, string value)
        {
            this.Key = key;
            this.Value = value;
        }

        #endregion

        #region Properties

        public string Key { get; set; }

        public string Value { get; set; }

        #endregion
    }

    public class SerializableSequenceCollection
    {
        #region Constructors and Destructors

        public SerializableSequenceCollection()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the collection revision.
        /// </summary>
        public int Revision { get; set; }

        /// <summary>
        /// Gets or sets the type of openprotocol type these sequences are defined for
        /// </summary>
        public OpenProtocol.OpenProtocolType OpType { get; set; }

        public List<SerializableSetting> Settings { get; set; }

        public List<Sequence> Sequences { get; set; }

        #endregion
    }

    public abstract class SequenceEntry : ISequenceEntry
    {
        #region Constructors and Destructors

        protected SequenceEntry()
        {
        }

        #endregion

        #region Properties

        public string Comment { get; set; }

        public abstract string Content { get; }

        public abstract SequenceEntryTypes EntryType { get; }

        #endregion
    }
}
