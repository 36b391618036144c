/*
 * Drives the main window through its controls: sequences and entries are added, edited, run,
 * paused and saved by setting controls and pressing buttons. Results are read from the selected
 * Sequence and from the text of the log window held in the private m_logForm field. Each test gets
 * a fresh window, shown in the constructor; Dispose closes it and disposes the log window on its
 * own. Runs against a controller use a local TcpListener that plays the controller's side of the
 * socket.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using OpenProtocolTester;
using OpenProtocolTester.Entries;
using Xunit;

namespace OpenProtocol.Tests
{
    /// <summary>
    /// The main window as a user drives it.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        private readonly MainForm m_form = new MainForm();

        public MainFormTests()
        {
            this.m_form.Show();
        }

        public void Dispose()
        {
            this.m_form.Close();
            this.m_form.Field<LogForm>("m_logForm").Dispose();
            this.m_form.Dispose();
        }

        private ListBox Sequences
        {
            get { return this.m_form.Find<ListBox>("lstSequences"); }
        }

        private Sequence Selected
        {
            get { return (Sequence)this.Sequences.SelectedItem; }
        }

        private string LogText
        {
            get { return this.m_form.Field<LogForm>("m_logForm").Find<TextBox>("txtLog").Text; }
        }

        /// <summary>
        /// Picks the entry type by its position in Sequence.EntryTypes, which the combo box lists
        /// in the same order. It then adds that entry to the selected sequence and returns the new
        /// entry, which the grid has selected.
        /// </summary>
        private object AddEntry(Type type)
        {
            this.m_form.Find<ComboBox>("cboEntryType").SelectedIndex = Array.IndexOf(Sequence.EntryTypes, type);
            this.m_form.Press("btnAddEntry");
            return this.m_form.Find<PropertyGrid>("pgEntry").SelectedObject;
        }

        private T AddEntry<T>() where T : SequenceEntry
        {
            return (T)this.AddEntry(typeof(T));
        }

        [Fact]
        public void StartsWithItsLogWindow()
        {
            Assert.True(this.m_form.Field<LogForm>("m_logForm").Visible);
            Assert.Equal(Sequence.EntryTypes.Length, this.m_form.Find<ComboBox>("cboEntryType").Items.Count);
            Assert.Equal(4545, this.m_form.Find<NumericUpDown>("numPort").Value);
        }

        [Fact]
        public void SequencesAndTheirEntriesAreEditedInTheWindow()
        {
            this.m_form.Press("btnNewSequence");
            this.m_form.Press("btnNewSequence");
            // Typing a name renames the selected sequence, the second one, at once. Delete then
            // removes it, leaving only the first.
            this.m_form.Find<TextBox>("txtSequenceName").Text = "Second";
            Assert.Equal("Second", this.Sequences.GetItemText(this.Sequences.Items[1]));
            this.m_form.Press("btnDeleteSequence");
            Assert.Equal(new[] { "Sequence 1" }, this.Sequences.Items.Cast<Sequence>().Select(x => x.Name));
            this.Sequences.SelectedIndex = 0;

            foreach (Type type in Sequence.EntryTypes)
            {
                this.AddEntry(type);
            }
            Assert.Equal(Sequence.EntryTypes, this.Selected.Entries.Select(x => x.GetType()));

            // The last added (Delay) is selected: move it up twice, then down once, then remove it.
            this.m_form.Press("btnMoveUp");
            // With six entries, Delay starts at index 5. Moving it up twice puts it at 3, and
            // moving it down once puts it at 4.
            this.m_form.Press("btnMoveUp");
            this.m_form.Press("btnMoveDown");
            Assert.IsType<Delay>(this.Selected.Entries[4]);
            var grid = this.m_form.Find<PropertyGrid>("pgEntry");
            Assert.Same(this.Selected.Entries[4], grid.SelectedObject);
            this.m_form.Press("btnRemoveEntry");
            Assert.DoesNotContain(this.Selected.Entries, x => x is Delay);

            // The entry after the removed one is selected and edited in the grid; the list shows it.
            System.ComponentModel.TypeDescriptor.GetProperties(grid.SelectedObject)["Comment"].SetValue(grid.SelectedObject, "check relay");
            var list = this.m_form.Find<SequenceListView>("lvEntries");
            // Sub-item 3 holds the comment, and sub-item 2 holds the entry's own description with
            // the values it was added with.
            Assert.Equal("check relay", list.Items[4].SubItems[3].Text);
            Assert.Equal("Wait relay state: Ready=LOW", list.Items[4].SubItems[2].Text);
        }

        [Fact]
        public void RunsASequenceAgainstTheController()
        {
            this.m_form.Press("btnNewSequence");
            this.AddEntry<SendMessage>().Message = new MID0018_SelectParameterSet_Rev1() { ParameterSetId = 1 };
            this.AddEntry<ExpectAcknowledge>().AcknowledgeMID = 18;
            this.m_form.Press("btnStart");
            // With no connection the send fails, which stops the sequence and logs the error under
            // the sequence's name.
            Assert.True(Gui.PumpUntil(() => this.Selected.State == Sequence.SequenceStates.Stopped));
            Assert.Contains("Sequence 1: Cannot send MID 0018: not connected to a controller.", this.LogText);

            // Port 0 lets the system pick a free port, which is then typed into the window. The
            // listener stops after one accept, and the accepted socket stays open.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            this.m_form.Find<TextBox>("txtHost").Text = "127.0.0.1";
            this.m_form.Find<NumericUpDown>("numPort").Value = ((IPEndPoint)listener.LocalEndpoint).Port;
            this.m_form.Press("btnConnect");
            using (TcpClient controller = listener.AcceptTcpClient())
            {
                listener.Stop();

                // The first answer acknowledges MID 0018, and that run finishes. The second answer
                // is a MID 0004 frame for 0018, which the ExpectAcknowledge entry refuses with an
                // error.
                foreach (string answer in new[] { "002400050010        0018\0", "002600040010        001802\0" })
                {
                    this.m_form.Press("btnStart");
                    // Each Start sends the 24-byte MID 0018 frame for parameter set 1. Pumping
                    // lets the window's messages and timers send it, and the reply is written only
                    // after the request has been read and checked.
                    Assert.True(Gui.PumpUntil(() => controller.Available >= 24));
                    var request = new byte[24];
                    controller.GetStream().Read(request, 0, request.Length);
                    Assert.Equal("002300180010        001\0", Encoding.ASCII.GetString(request));
                    byte[] reply = Encoding.ASCII.GetBytes(answer);
                    controller.GetStream().Write(reply, 0, reply.Length);
                    Assert.True(Gui.PumpUntil(() => this.Selected.State != Sequence.SequenceStates.Running));
                }
            }

            Assert.Equal(Sequence.SequenceStates.Error, this.Selected.State);
            Assert.Contains("Sequence 1: entry 1: Negative acknowledge not allowed.", this.LogText);
            Assert.Contains("Sequence 1: Running -> Finished", this.LogText);
            // Leaving the using block closed the controller's socket, and the window reports this
            // once its messages run.
            Assert.True(Gui.PumpUntil(() => this.LogText.Contains("Connection lost")));
        }

        [Fact]
        public void PausesResumesStopsAndRepeats()
        {
            this.m_form.Press("btnNewSequence");
            this.AddEntry<Delay>().Duration = 0;
            this.m_form.Find<CheckBox>("chkRepeat").Checked = true;
            this.m_form.Press("btnStart");
            // With a zero delay and Repeat set, each pass restarts the sequence. Seeing more than
            // two cycles shows that the restarts are logged.
            Assert.True(Gui.PumpUntil(() => this.Selected.SequenceCycles > 2));
            Assert.Contains("Sequence 1: restarted", this.LogText);

            this.m_form.Press("btnPause");
            int cycles = this.Selected.TotalExecutionCycles;
            // The condition is never true, so this pumps for the full 200 ms. A paused sequence
            // must not add a cycle in that time.
            Gui.PumpUntil(() => false, 200);
            Assert.Equal(cycles, this.Selected.TotalExecutionCycles);
            Assert.Equal("State: Paused", this.m_form.Find<System.Windows.Forms.Label>("lblState").Text);

            this.m_form.Press("btnStart");
            Assert.True(Gui.PumpUntil(() => this.Selected.TotalExecutionCycles > cycles + 2));
            this.m_form.Press("btnStop");
            Assert.Equal(Sequence.SequenceStates.Stopped, this.Selected.State);
        }

        [Fact]
        public void SavesAndOpensSequencesWithTheConnectionSettings()
        {
            string file = Path.GetTempFileName();
            string again = Path.GetTempFileName();
            this.m_form.Press("btnNewSequence");
            foreach (Type type in Sequence.EntryTypes)
            {
                this.AddEntry(type);
            }
            ((SendMessage)this.Selected.Entries[0]).Message = new MicroTorque.MID0224_SetDigitalInputFunction_Rev1() { DigitalInputFunction = MicroTorque.InputFunctions.ExternalMonitored2 };
            ((WaitRelayState)this.Selected.Entries[4]).WaitFunction = MicroTorque.RelayFunctions.ExternalMonitored10;
            this.m_form.Find<TextBox>("txtHost").Text = "localhost";
            this.m_form.Find<NumericUpDown>("numPort").Value = 4600;
            // The file then carries one entry of each type, a MID 0224 message, a relay function
            // other than the one the entry was added with, and the host and port.
            Assert.True(this.m_form.SaveFile(file));

            using (var other = new MainForm())
            {
                Assert.True(other.OpenFile(file));
                Assert.Equal("localhost", other.Find<TextBox>("txtHost").Text);
                Assert.Equal(4600, other.Find<NumericUpDown>("numPort").Value);
                var sequence = (Sequence)other.Find<ListBox>("lstSequences").SelectedItem;
                Assert.Equal(Sequence.EntryTypes, sequence.Entries.Select(x => x.GetType()));
                var message = Assert.IsType<MicroTorque.MID0224_SetDigitalInputFunction_Rev1>(((SendMessage)sequence.Entries[0]).Message);
                Assert.Equal(MicroTorque.InputFunctions.ExternalMonitored2, message.DigitalInputFunction);
                Assert.True(other.SaveFile(again));
                other.Field<LogForm>("m_logForm").Dispose();
            }
            // Saving what was opened gives the same text, so opening and saving lose nothing.
            Assert.Equal(File.ReadAllText(file), File.ReadAllText(again));

            // A file that does not parse is reported and the sequences shown stay.
            File.WriteAllText(again, "<SerializableSequenceCollection><Sequences>");
            Assert.False(this.m_form.OpenFile(again));
            Assert.Contains("Cannot open", this.LogText);
            Assert.Equal(6, this.Selected.Entries.Count);
            File.Delete(file);
            File.Delete(again);
        }

        [Fact]
        public void ValidationsNeedThisMachinesName()
        {
            // Main is private and static, so it is found by reflection. The Idle handler closes
            // the windows as soon as the message loop goes idle, so each Main call returns. The
            // forms are copied with ToArray first because closing and disposing them changes
            // Application.OpenForms.
            MethodInfo main = typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            EventHandler close = (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (form is LogForm)
                    {
                        form.Dispose();
                    }
                    else if (form is MainForm)
                    {
                        form.Close();
                    }
                }
            };
            Application.Idle += close;
            try
            {
                // In this call the -ev value matches the machine name exactly. In the next it is
                // lowercased with an extra character, and EnableValidations follows the match.
                main.Invoke(null, new object[] { new[] { "-ev", Environment.MachineName } });
                Assert.True(Program.EnableValidations);
                main.Invoke(null, new object[] { new[] { "-ev", Environment.MachineName.ToLowerInvariant() + "x" } });
                Assert.False(Program.EnableValidations);
            }
            finally
            {
                // Removing the handler keeps it from closing windows in later tests.
                Application.Idle -= close;
            }
        }
    }
}
