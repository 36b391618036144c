/*
 * The main window. It holds the one SequenceContext that every sequence shares, makes the OpClient
 * on Connect and hands every sent and received message to the LogForm, lists the sequences of a
 * SerializableSequenceCollection and the entries of the selected one, and drives running
 * sequences from a timer. Sequences are saved to and opened from XML files together with the
 * connection settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using OpenProtocol;

namespace OpenProtocolTester
{
    /// <summary>
    /// Main window of the tester.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Receive queue and known I/O states shared by all sequences, and the client they send
        /// with; until the first Connect that client is not connected.
        /// </summary>
        private readonly SequenceContext m_context = new SequenceContext() { Client = new OpClient() };

        /// <summary>
        /// Log window, created with the form and shown on Load; connection changes, every sent and
        /// received message, sequence state changes and entry events are all appended to it.
        /// </summary>
        private readonly LogForm m_logForm = new LogForm();

        /// <summary>
        /// Collection shown in the sequence list. SetCollection replaces it and makes sure its
        /// Sequences list is never null, and the timer runs only the sequences in this list.
        /// </summary>
        private SerializableSequenceCollection m_collection;

        /// <summary>
        /// File the sequences were last opened from or saved to; null for a new collection.
        /// </summary>
        private string m_fileName;

        /// <summary>
        /// Made on first use, since building it takes a while.
        /// </summary>
        private XmlSerializer m_serializer;

        /// <summary>
        /// Fills the entry-type box, then starts with an empty collection, which also clears the
        /// entry list and property grid.
        /// </summary>
        public MainForm()
        {
            this.InitializeComponent();

            foreach (Type type in Sequence.EntryTypes)
            {
                // The box's indexes match Sequence.EntryTypes one to one; btnAddEntry_Click relies
                // on this to pick the type it creates.
                this.cboEntryType.Items.Add(type.Name);
            }
            // This needs at least one entry type, because setting index 0 on an empty combo box
            // throws.
            this.cboEntryType.SelectedIndex = 0;

            this.SetCollection(new SerializableSequenceCollection());
        }

        private Sequence SelectedSequence
        {
            // Null when no sequence is selected, and every caller checks for that.
            get { return this.lstSequences.SelectedItem as Sequence; }
        }

        private int SelectedEntryIndex
        {
            // Gives -1 when no entry is selected; callers treat any negative index as no entry.
            get { return this.lvEntries.SelectedIndices.Count > 0 ? this.lvEntries.SelectedIndices[0] : -1; }
        }

        /// <summary>
        /// Serializer of the sequence file; the entry types and message classes are its extra types.
        /// </summary>
        private XmlSerializer Serializer
        {
            get
            {
                if (this.m_serializer == null)
                {
                    // The extra types are every entry type plus every MicroTorque message class,
                    // so entries and messages held in base-typed members can be written and read
                    // back.
                    Type[] extraTypes = Sequence.EntryTypes.Concat(MicroTorque.MessageTable.Select(x => x.MessageType)).ToArray();
                    this.m_serializer = new XmlSerializer(typeof(SerializableSequenceCollection), extraTypes);
                }
                return this.m_serializer;
            }
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // The log window opens beside the main window as soon as the main window loads.
            this.m_logForm.Show();
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // It is safe to call even if Connect was never pressed, because Disconnect checks the
            // client and timer for null before closing them.
            this.m_context.Client.Disconnect();
        }

        #region Connection

        private void btnConnect_Click(object sender, EventArgs e)
        {
            // A fresh client is made on every Connect and its handlers are wired before it
            // connects. If the attempt fails, the previous client and its link stay in use.
            var client = new OpClient();
            client.OnMessageSent += (s, args) => this.m_logForm.LogSend(args.Data);
            client.OnMessageReceived += this.Client_OnMessageReceived;
            client.OnConnectionError += this.Client_OnConnectionError;
            try
            {
                // Failures such as a refused connection or an unknown host throw here; the new
                // client is then dropped without being stored.
                client.Connect(this.txtHost.Text, (int)this.numPort.Value);
            }
            catch (Exception ex)
            {
                this.ReportConnection(LogForm.Severity.Error, "Connect failed: " + ex.Message);
                return;
            }

            // The old link is closed only after the new one is up. Its reader raises no
            // OnConnectionError for this close, because Disconnect clears the stream that
            // ReportError compares against.
            this.m_context.Client.Disconnect();
            this.m_context.Client = client;
            // The shared context is reset after the swap, so sequences work against the new client
            // from here on.
            this.m_context.Reset();
            this.ReportConnection(LogForm.Severity.Info, string.Format("Connected to {0}:{1}", this.txtHost.Text, this.numPort.Value));
        }

        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            // Acts only on an open link, so a second press logs nothing.
            if (this.m_context.Client.Connected)
            {
                this.m_context.Client.Disconnect();
                this.ReportConnection(LogForm.Severity.Info, "Disconnected");
            }
        }

        /// <summary>
        /// Shows the state of the connection in the window and writes it to the log.
        /// </summary>
        private void ReportConnection(LogForm.Severity severity, string text)
        {
            this.lblConnection.Text = text;
            this.m_logForm.AppendLine(severity, text);
        }

        /// <summary>
        /// Runs on the client's reader thread; the message is logged and queued on the UI thread,
        /// where the sequences read the queue.
        /// </summary>
        private void Client_OnMessageReceived(object sender, OpClient.MessageEventArgs e)
        {
            // BeginInvoke returns at once, so the reader thread is never held up by the UI. The
            // calls are posted in the order the messages arrived.
            this.BeginInvoke(new Action(() =>
            {
                this.m_logForm.LogReceive(e.Data, e.RoundtripMs);
                this.m_context.ProcessRxMessage(e.Message);
            }));
        }

        private void Client_OnConnectionError(object sender, ErrorEventArgs e)
        {
            // This comes from the reader or keep-alive thread. It is marshalled because
            // lblConnection may only be set on the UI thread.
            this.BeginInvoke(new Action(() => this.ReportConnection(LogForm.Severity.Error, "Connection lost: " + e.GetException().Message)));
        }

        #endregion

        #region Sequences and entries

        /// <summary>
        /// Shows a collection's sequences, each stopped and joined to the shared context and the log.
        /// </summary>
        private void SetCollection(SerializableSequenceCollection collection)
        {
            if (collection.Sequences == null)
            {
                // A null list is replaced here so that adding a sequence and the timer's loop need
                // no null checks.
                collection.Sequences = new List<Sequence>();
            }
            this.m_collection = collection;

            this.lstSequences.Items.Clear();
            foreach (Sequence sequence in collection.Sequences)
            {
                sequence.Reset();
                // Only sequences of the new collection get handlers. Those of the replaced
                // collection are no longer run, since the timer walks only m_collection.
                this.AttachSequence(sequence);
                this.lstSequences.Items.Add(sequence);
            }

            if (this.lstSequences.Items.Count > 0)
            {
                // Selecting the first sequence raises SelectedIndexChanged, which fills the name
                // box, the Repeat box and the entry list.
                this.lstSequences.SelectedIndex = 0;
            }
            else
            {
                // With no sequences no selection change fires, so the handler is called directly
                // to clear the name, the Repeat box, the entries and the property grid.
                this.lstSequences_SelectedIndexChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Called once for each sequence that is shown, from SetCollection or btnNewSequence_Click,
        /// so each of its events is logged once.
        /// </summary>
        private void AttachSequence(Sequence sequence)
        {
            sequence.Context = this.m_context;
            sequence.OnEntryEvent += this.Sequence_OnEntryEvent;
            sequence.OnStatusChanged += this.Sequence_OnStatusChanged;
            sequence.OnSequenceRestart += this.Sequence_OnSequenceRestart;
        }

        private void btnNewSequence_Click(object sender, EventArgs e)
        {
            // The number is the count plus one: with two sequences the new one is Sequence 3.
            // After a delete a name can repeat; with three sequences, deleting one and adding
            // another gives a second Sequence 3.
            var sequence = new Sequence() { Name = "Sequence " + (this.m_collection.Sequences.Count + 1) };
            this.m_collection.Sequences.Add(sequence);
            this.AttachSequence(sequence);
            this.lstSequences.Items.Add(sequence);
            // Selecting the new sequence raises SelectedIndexChanged, which shows its empty entry
            // list.
            this.lstSequences.SelectedItem = sequence;
        }

        private void btnDeleteSequence_Click(object sender, EventArgs e)
        {
            Sequence sequence = this.SelectedSequence;
            if (sequence != null)
            {
                sequence.Stop();
                this.m_collection.Sequences.Remove(sequence);
                this.lstSequences.Items.Remove(sequence);
                // Called directly so the views are cleared whether or not removing the selected
                // item raised the event.
                this.lstSequences_SelectedIndexChanged(this, EventArgs.Empty);
            }
        }

        private void lstSequences_SelectedIndexChanged(object sender, EventArgs e)
        {
            Sequence sequence = this.SelectedSequence;
            this.txtSequenceName.Text = sequence != null ? sequence.Name : string.Empty;
            // Only the Repeat bit is tested; any other option bits do not affect the box.
            this.chkRepeat.Checked = sequence != null && (sequence.Options & Sequence.ExecutionOptions.Repeat) == Sequence.ExecutionOptions.Repeat;
            this.lvEntries.AssignSequence(sequence);
            if (sequence == null)
            {
                // With no sequence, the virtual list is set to zero rows so that it asks for no
                // items.
                this.lvEntries.VirtualListSize = 0;
            }
            this.SelectEntry(-1);
        }

        private void txtSequenceName_TextChanged(object sender, EventArgs e)
        {
            Sequence sequence = this.SelectedSequence;
            // Changing the selection writes the name into this box, which raises TextChanged with
            // the same name; the comparison skips that case.
            if (sequence != null && sequence.Name != this.txtSequenceName.Text)
            {
                sequence.Name = this.txtSequenceName.Text;
                // Setting the item again makes the list show the new name.
                this.lstSequences.Items[this.lstSequences.SelectedIndex] = sequence;
            }
        }

        private void btnAddEntry_Click(object sender, EventArgs e)
        {
            Sequence sequence = this.SelectedSequence;
            if (sequence != null)
            {
                // The box index selects the type. That type needs a public parameterless
                // constructor and must derive from SequenceEntry, or this line throws.
                var entry = (SequenceEntry)Activator.CreateInstance(Sequence.EntryTypes[this.cboEntryType.SelectedIndex]);
                // A new entry goes after the selected one, otherwise at the end. With five entries
                // and index 2 selected it lands at 3; with none selected it lands at 5.
                int index = this.SelectedEntryIndex >= 0 ? this.SelectedEntryIndex + 1 : sequence.Entries.Count;
                sequence.Entries.Insert(index, entry);
                this.SelectEntry(index);
            }
        }

        private void btnRemoveEntry_Click(object sender, EventArgs e)
        {
            Sequence sequence = this.SelectedSequence;
            int index = this.SelectedEntryIndex;
            if (sequence != null && index >= 0)
            {
                sequence.Entries.RemoveAt(index);
                // The selection moves to the entry that took the removed one's place, or to the
                // new last entry. Removing index 2 of three selects 1; removing the only entry
                // gives Min(0, -1) = -1, so nothing is selected.
                this.SelectEntry(Math.Min(index, sequence.Entries.Count - 1));
            }
        }

        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            this.MoveEntry(-1);
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            this.MoveEntry(1);
        }

        private void MoveEntry(int offset)
        {
            Sequence sequence = this.SelectedSequence;
            int index = this.SelectedEntryIndex;
            // Moving the first entry up gives a target of -1, and moving the last one down gives a
            // target equal to Count; the check below ignores both.
            int target = index + offset;
            if (sequence != null && index >= 0 && target >= 0 && target < sequence.Entries.Count)
            {
                SequenceEntry entry = sequence.Entries[index];
                sequence.Entries.RemoveAt(index);
                // Because the target is next to the index, inserting after the removal lands the
                // entry there. Moving index 1 down in four entries removes it, leaving three, then
                // inserts it at 2.
                sequence.Entries.Insert(target, entry);
                this.SelectEntry(target);
            }
        }

        /// <summary>
        /// Brings the list in line with the entries and selects one, -1 for none.
        /// </summary>
        private void SelectEntry(int index)
        {
            // The list is updated before the selection is set, so it knows the entries as they are
            // after an insert, removal or move.
            this.lvEntries.UpdateSequence();
            this.lvEntries.SelectedIndices.Clear();
            if (index >= 0)
            {
                this.lvEntries.SelectedIndices.Add(index);
            }
            // Rows of the virtual list are drawn from the entries on demand, so they are redrawn
            // to show the new order.
            this.lvEntries.Invalidate();
            this.ShowSelectedEntry();
        }

        private void ShowSelectedEntry()
        {
            Sequence sequence = this.SelectedSequence;
            int index = this.SelectedEntryIndex;
            // The range check keeps a selection that no longer matches the entries from indexing
            // past the end.
            this.pgEntry.SelectedObject = (sequence != null && index >= 0 && index < sequence.Entries.Count) ? sequence.Entries[index] : null;
        }

        private void lvEntries_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ShowSelectedEntry();
        }

        private void pgEntry_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // The grid edits the entry in place; redrawing makes its row show the new values.
            this.lvEntries.Invalidate();
        }

        #endregion

        #region Running

        /// <summary>
        /// Resumes a paused sequence; any other starts again from its first entry.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            Sequence sequence = this.SelectedSequence;
            if (sequence != null)
            {
                if (sequence.State != Sequence.SequenceStates.Paused)
                {
                    // A running sequence is not Paused either, so pressing Start on it also
                    // restarts it from its first entry.
                    sequence.Reset();
                }
                sequence.Start();
            }
        }

        private void btnPause_Click(object sender, EventArgs e)
        {
            if (this.SelectedSequence != null)
            {
                this.SelectedSequence.Pause();
            }
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            if (this.SelectedSequence != null)
            {
                this.SelectedSequence.Stop();
            }
        }

        private void chkRepeat_CheckedChanged(object sender, EventArgs e)
        {
            if (this.SelectedSequence != null)
            {
                // Options is replaced as a whole, so any option other than Repeat is cleared by
                // this box.
                this.SelectedSequence.Options = this.chkRepeat.Checked ? Sequence.ExecutionOptions.Repeat : Sequence.ExecutionOptions.None;
            }
        }

        /// <summary>
        /// Runs one cycle of every running sequence; paused ones are left alone, since
        /// ExecuteCycle would run them too.
        /// </summary>
        private void timerExecute_Tick(object sender, EventArgs e)
        {
            foreach (Sequence sequence in this.m_collection.Sequences)
            {
                if (sequence.State == Sequence.SequenceStates.Running)
                {
                    try
                    {
                        // A failing sequence is logged and stopped on its own; the loop goes on
                        // with the others.
                        sequence.ExecuteCycle();
                    }
                    catch (Exception ex)
                    {
                        // Such as a send while not connected.
                        this.m_logForm.AppendLine(LogForm.Severity.Error, string.Format("{0}: {1}", sequence.Name, ex.Message));
                        sequence.Stop();
                    }
                }
            }

            // Refreshed on every tick so that the entry list follows the progress of running
            // sequences. The label shows "State: -" when no sequence is selected.
            this.lvEntries.UpdateSequence();
            this.lblState.Text = "State: " + (this.SelectedSequence != null ? this.SelectedSequence.State.ToString() : "-");
        }

        private void Sequence_OnEntryEvent(object sender, Sequence.EntryEventArgs e)
        {
            // Entry events are logged as errors, as "name: entry 3: text".
            this.m_logForm.AppendLine(LogForm.Severity.Error, string.Format("{0}: entry {1}: {2}", ((Sequence)sender).Name, e.EntryIndex, e.Message));
        }

        private void Sequence_OnStatusChanged(object sender, Sequence.StatusChangedEventArgs e)
        {
            // Written as, for example, "Sequence 1: Running -> Paused".
            this.m_logForm.AppendLine(LogForm.Severity.Info, string.Format("{0}: {1} -> {2}", ((Sequence)sender).Name, e.PreviousState, e.State));
        }

        private void Sequence_OnSequenceRestart(object sender, EventArgs e)
        {
            this.m_logForm.AppendLine(LogForm.Severity.Info, string.Format("{0}: restarted", ((Sequence)sender).Name));
        }

        #endregion

        #region Files

        /// <summary>
        /// Saves the sequences with the connection settings; a failure is written to the log.
        /// </summary>
        internal bool SaveFile(string fileName)
        {
            // Revision, protocol type and settings are written on every save. The settings list is
            // rebuilt, so the file holds the host and port shown at that moment.
            this.m_collection.Revision = 1;
            this.m_collection.OpType = OpenProtocolType.MicroTorque;
            this.m_collection.Settings = new List<SerializableSetting>
            {
                new SerializableSetting("Host", this.txtHost.Text),
                new SerializableSetting("Port", this.numPort.Value.ToString())
            };
            try
            {
                // An existing file is overwritten, not appended to.
                using (var writer = new StreamWriter(fileName, false, Encoding.UTF8))
                {
                    this.Serializer.Serialize(writer, this.m_collection);
                }
            }
            catch (Exception ex)
            {
                // XmlSerializer wraps the cause of a failure in an InvalidOperationException, so
                // the inner exception's message is logged when there is one.
                this.m_logForm.AppendLine(LogForm.Severity.Error, string.Format("Cannot save {0}: {1}", fileName, (ex.InnerException ?? ex).Message));
                return false;
            }
            // The file name is kept only after a successful save, so a failed Save As leaves Save
            // writing to the previous file.
            this.m_fileName = fileName;
            return true;
        }

        /// <summary>
        /// Opens sequences and connection settings; a file that does not parse is written to the
        /// log and the sequences shown stay as they were.
        /// </summary>
        internal bool OpenFile(string fileName)
        {
            SerializableSequenceCollection collection;
            try
            {
                using (var reader = new StreamReader(fileName))
                {
                    collection = (SerializableSequenceCollection)this.Serializer.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                // Returning here leaves the host, port, sequences and file name unchanged.
                this.m_logForm.AppendLine(LogForm.Severity.Error, string.Format("Cannot open {0}: {1}", fileName, (ex.InnerException ?? ex).Message));
                return false;
            }

            // A file without settings counts as having none. Unknown keys are ignored, and a
            // repeated key overrides the earlier one.
            foreach (SerializableSetting setting in collection.Settings ?? new List<SerializableSetting>())
            {
                if (setting.Key == "Host")
                {
                    this.txtHost.Text = setting.Value;
                }
                else if (setting.Key == "Port")
                {
                    // Text that is not a number, or a value outside the box's range, throws here.
                    // That is not caught, and the sequences are then not replaced.
                    this.numPort.Value = decimal.Parse(setting.Value);
                }
            }

            // The connection settings are applied before the sequences are shown.
            this.SetCollection(collection);
            this.m_fileName = fileName;
            return true;
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SetCollection(new SerializableSequenceCollection());
            // Forgetting the file name makes the next Save ask for one.
            this.m_fileName = null;
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // The result is not needed here; a failure is already written to the log.
                this.OpenFile(this.openFileDialog.FileName);
            }
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.m_fileName == null)
            {
                // A collection that was never saved or opened goes through the Save As dialog.
                this.saveAsToolStripMenuItem_Click(sender, e);
            }
            else
            {
                this.SaveFile(this.m_fileName);
            }
        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                this.SaveFile(this.saveFileDialog.FileName);
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closing the window raises FormClosed, which disconnects the client.
            this.Close();
        }

        /// <summary>
        /// Brings the log window back; closing it only minimizes it.
        /// </summary>
        private void logToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The state is set to Normal first so that a minimized log window is restored;
            // Activate then brings it to the front.
            this.m_logForm.WindowState = FormWindowState.Normal;
            this.m_logForm.Show();
            this.m_logForm.Activate();
        }

        #endregion
    }
}
