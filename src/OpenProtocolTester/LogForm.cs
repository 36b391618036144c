/*
 * Keeps a capped list of sent and received protocol messages next to a timestamped text log, and
 * both can be fed from background threads because their entry points re-post themselves to the UI
 * thread with BeginInvoke. Each logged byte array is decoded first as a plain OpMessage to read
 * its header, then again as the class the message table maps that MID and revision to, and the
 * result is stored in the list row's Tag. Selecting a row hands that Tag to the property grid; a
 * change of grid object rebuilds the hex dump, and a change of grid item highlights that field's
 * bytes in it. The save buttons write the selected row's Tag as raw bytes or as XML.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using OpenProtocol;

namespace OpenProtocolTester
{
    /// <summary>
    /// Form for displaying application message logs..
    /// </summary>
    public partial class LogForm : Form
    {
        /// <summary>
        /// Output type for visual cues.
        /// </summary>
        public enum Severity
        {
            Info, Warning, Error
        };
        /// <summary>
        /// Number given to the next logged row. It starts at 1 and is raised once per row actually
        /// added, so hidden keep-alives leave no gap, while rows that fail to decode still use a
        /// number.
        /// </summary>
        public int NextSequenceNo { get; set; }
        /// <summary>
        /// Most rows kept in the list. The constructor sets 500, and Load copies it into
        /// numHistoryDepth, whose range is 10 to 10000, so a value set before Load must lie in that
        /// range.
        /// </summary>
        public int HistoryDepth { get; set; }

        public LogForm()
        {
            this.InitializeComponent();
            this.NextSequenceNo = 1;
            this.HistoryDepth = 500;

            // Runs after InitializeComponent because the controls exist only from then on.
            this.EnableDoubleBuffer(this.pgDetails);
            this.EnableDoubleBuffer(this.listViewLog);
            this.EnableDoubleBuffer(this.rtHexView);
            this.EnableDoubleBuffer(this.txtLog);
        }

        /// <summary>
        /// Show the configured history depth.
        /// </summary>
        private void LogForm_Load(object sender, EventArgs e)
        {
            // Setting Value raises numHistoryDepth_ValueChanged, but HistoryDepth already equals
            // the new value, so no rows are trimmed here.
            this.numHistoryDepth.Value = this.HistoryDepth;
        }

        /// <summary>
        /// Minimize instead of closing when the user closes the form.
        /// </summary>
        private void FormLog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close is cancelled; application exit or shutdown still closes the form.
            // While minimized, the form goes on receiving log calls.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                this.WindowState = FormWindowState.Minimized;
            }
        }

        /// <summary>
        /// Force double buffering on a control. This is in the System.Windows.Forms.Control class but is not public!
        /// </summary>
        private void EnableDoubleBuffer(Control control)
        {
            // DoubleBuffered is protected on Control, so it is reached through reflection with
            // NonPublic | Instance; if the lookup finds nothing, the control is left as it was.
            PropertyInfo prop = control.GetType().GetProperty("DoubleBuffered", BindingFlags.NonPublic | BindingFlags.Instance);
            if (prop != null)
                prop.SetValue(control, true, null);
        }

        /// <summary>
        /// Clear log message button handler.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // NextSequenceNo is not reset, so numbering goes on after a clear.
            this.listViewLog.Items.Clear();
        }

        /// <summary>
        /// Clear text log button handler.
        /// </summary>
        private void btnClearTextLog_Click(object sender, EventArgs e)
        {
            this.txtLog.Clear();
        }

        /// <summary>
        /// Append a line of text to the Log window.
        /// </summary>
        public void AppendLine(Severity severity, string text)
        {
            // Handle calls from threads.
            if (InvokeRequired)
            {
                // The call is posted without waiting, so the caller never blocks on the UI thread
                // and lines appear in the order they were posted.
                BeginInvoke(new Action<Severity, string>(AppendLine), severity, text);
                return;
            }

            // The timestamp is taken when the posted call runs on the UI thread, not when a
            // background thread asked for it.
            string textToWrite = DateTime.Now.ToString("H:mm:ss.fff");

            switch (severity)
            {
                case Severity.Info:
                    textToWrite += " | Info | ";
                    break;

                case Severity.Warning:
                    textToWrite += " | Warning | ";
                    break;

                case Severity.Error:
                    textToWrite += " | Error | ";
                    break;
            }

            this.txtLog.AppendText(textToWrite + text + Environment.NewLine);
        }

        /// <summary>
        /// Append a row to the messages log with raw data.
        /// </summary>
        private void LogEntry(string direction, byte[] messageData, double roundtripMs)
        {
            // Same re-posting as AppendLine; the byte array is handed over as it is and read later
            // on the UI thread.
            if (this.listViewLog.InvokeRequired)
            {
                // This ensures its executed in the main UI thread instead of a 3rd thread which would cause a cross-threading exception.
                this.listViewLog.BeginInvoke(new Action<string, byte[], double>(LogEntry), direction, messageData, roundtripMs);
                return;
            }

            // Update the message log window.
            int seqNo = this.NextSequenceNo;
            ListViewItem li = new ListViewItem(seqNo.ToString());

            OpMessage message;
            try
            {
                // Try to interpret the message by converting bytes in to an Open Protocol message so the header can be inspected.
                message = OpMessageFactory.DecodeMessage(messageData, typeof(OpMessage));

                // Skip all Keep Alive (MID 9999) messages if desired.
                if (message.Header.MID == (int)MessageId.MID9999_KeepAlive && !this.chkLogKeepAlive.Checked)
                    return;

                // Stored now so the row keeps the header-level object even if the typed decode
                // below throws.
                li.Tag = message;

                try
                {
                    // Get the entry defining this MID/Revision from the message table.
                    OpMessageFactory.OpMessageTableEntry entry = OpMessageFactory.GetMessageTableEntry(OpenProtocolType.MicroTorque, message.Header.MID, message.Header.Revision);
                    if (entry != null)
                    {
                        int bytesDecoded;

                        // Now that we know the kind of message, convert by using that class.
                        message = OpMessageFactory.DecodeMessage(messageData, entry.MessageType, out bytesDecoded);

                        // Confirm the message length is as expected.
                        if (message.Header.Length != bytesDecoded)
                        {
                            li.BackColor = Color.Orange;
                            AppendLine(Severity.Warning, String.Format("Seq {0}: Parsed byte count doesn't match length specified in header.", seqNo));
                        }

                        // Messages with no data are padded with a single trailing \0, so we want to allow for a single byte of length diff if the value of that extra byte is zero.
                        if (messageData.Length == bytesDecoded+1 && messageData[bytesDecoded] == 0)
                            bytesDecoded++;

                        // Check for trailing bytes.
                        if (bytesDecoded < messageData.Length)
                        {
                            li.BackColor = Color.Orange;
                            AppendLine(Severity.Warning, String.Format("Seq {0}: Message contains {1} trailing byte(s).", seqNo, messageData.Length - bytesDecoded));
                        }

                        // Update the tag.
                        li.Tag = message;
                    }
                    else
                    {
                        // Unknown pairs keep the base OpMessage in Tag, so the grid shows header
                        // fields only.
                        li.BackColor = Color.LightGray;
                        AppendLine(Severity.Warning, String.Format("Seq {0}: Unknown MID or revision.", seqNo));
                    }
                }
                catch (Exception ex)
                {
                    // Display any exceptions in interpreting this.
                    AppendLine(Severity.Error, String.Format("Seq {0}: {1}", seqNo, ex.Message));
                    // If the lookup or typed decode threw, message still holds the base object
                    // from the first pass, so the finally block can still fill the columns.
                    li.BackColor = Color.Orange;
                }
                finally
                {
                    // Increment.
                    this.NextSequenceNo++;

                    // Runs after the typed decode whether it worked or threw, so every row that
                    // got this far gets all eight columns; RT shows "-" unless the round trip is
                    // positive.
                    li.SubItems.AddRange(new string[] { DateTime.Now.ToString("H:mm:ss.fff"), direction, message.Header.Length.ToString(), message.Header.MID.ToString(), message.Header.Revision.ToString(), message.ToString(), roundtripMs > 0 ? String.Format("{0:0.0}", roundtripMs) : "-" });
                }
            }
            catch (Exception ex)
            {
                // Reached when even the header could not be decoded; the row is red and has a null
                // Tag, so the grid stays empty and the save handlers skip it.
                AppendLine(Severity.Error, String.Format("Seq {0}: {1}.", seqNo, ex.Message));

                this.NextSequenceNo++;
                li.SubItems.AddRange(new string[] { DateTime.Now.ToString("H:mm:ss.fff"), direction, "ERROR", "ERROR", "ERROR", "-", "-" });
                li.BackColor = Color.Red;
                li.Tag = null;
            }

            // The check runs before the add, so the list never holds more than HistoryDepth rows:
            // with a depth of 100 and 100 rows, the oldest is dropped and the count stays 100.
            this.listViewLog.BeginUpdate();

            // If we're beyond the configured max log entries, then remove the top/first.
            if (this.listViewLog.Items.Count >= this.HistoryDepth)
                this.listViewLog.Items.RemoveAt(0);

            this.listViewLog.Items.Add(li);

            // Scroll to it.
            li.EnsureVisible();

            this.listViewLog.EndUpdate();
        }

        /// <summary>
        /// Log an outbound message.
        /// </summary>
        public void LogSend(byte[] messageData)
        {
            // Sends always pass 0, which the RT column shows as "-".
            LogEntry("Send", messageData, 0);
        }

        /// <summary>
        /// Log an inbound message.
        /// </summary>
        public void LogReceive(byte[] messageData, double roundtripMs)
        {
            LogEntry("Receive", messageData, roundtripMs);
        }

        /// <summary>
        /// MultiSelect is off, so at most one row is selected and SelectedItems[0] is that row.
        /// </summary>
        private void listViewLog_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.listViewLog.SelectedItems.Count == 0)
            {
                this.pgDetails.SelectedObject = null;
                this.btnSaveMessage.Enabled = false;
                this.btnSaveMessageXML.Enabled = false;
            }
            else
            {
                // The save buttons are enabled even for red rows with a null Tag; their click
                // handlers check the Tag type before opening a dialog.
                this.pgDetails.SelectedObject = this.listViewLog.SelectedItems[0].Tag;
                this.btnSaveMessage.Enabled = true;
                this.btnSaveMessageXML.Enabled = true;
            }
        }

        private void pgDetails_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
            // Clears all old highlighting first, then colors only the field now selected in the
            // grid.
            OpMessage message = this.pgDetails.SelectedObject as OpMessage;

            // Reset any highlighting.
            this.rtHexView.SelectAll();
            this.rtHexView.SelectionBackColor = this.rtHexView.BackColor;

            if (message != null && e.NewSelection != null && e.NewSelection.PropertyDescriptor != null)
            {
                string description = e.NewSelection.PropertyDescriptor.Description;
                // Only fields whose description holds a "Bytes: n (first - last)" range can be
                // mapped onto the dump; the two captured numbers are inclusive byte offsets.
                if (description.Contains("Bytes:"))
                {
                    // Fields that failed to parse are shown in gray.
                    Color highlight = description.Contains("Exception") ? Color.LightGray : Color.LightGreen;

                    // Find the byte range of the selected field.
                    Match match = Regex.Match(description, @"Bytes: \d+ \((\d+) - (\d+)\)");
                    if (match.Groups.Count == 3)
                    {
                        int firstByte = int.Parse(match.Groups[1].Value);
                        int lastByte = int.Parse(match.Groups[2].Value);
                        int firstRow = firstByte / 16;
                        int lastRow = lastByte / 16;

                        for (int row = firstRow; row <= lastRow; row++)
                        {
                            int lineStart = this.rtHexView.GetFirstCharIndexFromLine(row);
                            int rowFirstByte = row * 16;
                            int rowLastByte = rowFirstByte + 15;

                            // The hex values start after the address, three characters per byte.
                            int hexStart = 6;
                            // The line layout is a 4-digit address and a space, then " XX" per
                            // byte, so byte k's digits begin at column 6 + 3k, and 47 columns run
                            // from byte 0's first digit to byte 15's last.
                            int hexLength = 47;
                            if (firstByte > rowFirstByte)
                            {
                                hexStart += (firstByte - rowFirstByte) * 3;
                                hexLength -= (firstByte - rowFirstByte) * 3;
                            }
                            if (lastByte < rowLastByte)
                                hexLength -= (rowLastByte - lastByte) * 3;

                            this.rtHexView.Select(lineStart + hexStart, hexLength);
                            this.rtHexView.SelectionBackColor = highlight;

                            // And the matching ASCII characters.
                            int asciiStart = (hexStart - 6) / 3 + 48 + 7;
                            int asciiLength = (hexLength + 1) / 3;
                            this.rtHexView.Select(lineStart + asciiStart, asciiLength);
                            this.rtHexView.SelectionBackColor = highlight;
                        }

                        // Scroll to the field if it isn't fully visible.
                        int firstVisibleLine = this.rtHexView.GetLineFromCharIndex(this.rtHexView.GetCharIndexFromPosition(new Point(0, 0)));
                        // Finds the first and last visible lines from the character at the
                        // top-left and bottom-left corners of the box.
                        int lastVisibleLine = this.rtHexView.GetLineFromCharIndex(this.rtHexView.GetCharIndexFromPosition(new Point(0, this.rtHexView.Size.Height)));
                        if (firstRow < firstVisibleLine || lastRow >= lastVisibleLine)
                        {
                            this.rtHexView.SelectionStart = this.rtHexView.GetFirstCharIndexFromLine(firstRow);
                            this.rtHexView.ScrollToCaret();
                        }
                    }
                }
            }

            // Leaves no text selected, so the selection color does not hide the highlight.
            this.rtHexView.DeselectAll();
        }

        private void pgDetails_SelectedObjectsChanged(object sender, EventArgs e)
        {
            // When the grid has no OpMessage or the message has no DataBuffer, the dump is left as
            // it was.
            OpMessage message = this.pgDetails.SelectedObject as OpMessage;
            if (message != null && message.DataBuffer != null)
            {
                // Convert the data buffer to a hex editor format.
                byte[] data = message.DataBuffer;

                StringBuilder sb = new StringBuilder();

                // Draw a row for every 16 bytes.
                for (int i = 0; i < data.Length; i += 16)
                {
                    // Number of bytes in this row.
                    int bytesInRow = Math.Min(16, data.Length - i);

                    // Write the address of this data.
                    sb.AppendFormat("{0:X4} ", i);

                    // Write the hex values.
                    for (int j = 0; j < bytesInRow; j++)
                        sb.AppendFormat(" {0:X2}", data[i + j]);

                    // Add padding.
                    if (bytesInRow < 16)
                        sb.Append(String.Empty.PadLeft((16 - bytesInRow) * 3));

                    // And the next part, in ASCII.
                    sb.Append("  ");
                    for (int j = 0; j < bytesInRow; j++)
                    {
                        byte ch = data[i + j];
                        // Bytes below 32 or from 127 up show as spaces, so each byte keeps exactly
                        // one ASCII column.
                        sb.Append(ch < 32 || ch >= 127 ? (char)32 : (char)ch);
                    }

                    sb.AppendLine();

                }
                
                // The handle returned here must be passed back to EndUpdate once the text and
                // colors are done.
                IntPtr ptrUpdate = this.rtHexView.BeginUpdate();
                this.rtHexView.Clear();
                this.rtHexView.Text = sb.ToString();

                // Color the addresses.
                for (int i = 0; i < this.rtHexView.Lines.Length; i++)
                {
                    // Colors the first four characters of each line, the hex offset of that line's
                    // first byte.
                    int start = this.rtHexView.GetFirstCharIndexFromLine(i);
                    this.rtHexView.Select(start, 4);
                    this.rtHexView.SelectionColor = Color.Blue;
                }

                // Reset any highlighting.
                this.rtHexView.DeselectAll();
                
                this.rtHexView.EndUpdate(ptrUpdate);
                
                
            }
        }

        private void btnSaveMessage_Click(object sender, EventArgs e)
        {
            // The button is enabled only while a row is selected; rows with a null Tag open no
            // dialog.
            if (this.listViewLog.SelectedItems[0].Tag is OpMessage)
                this.saveFileDialog.ShowDialog();
        }

        private void saveFileDialog_FileOk(object sender, CancelEventArgs e)
        {
            try
            {
                byte[] data = ((OpMessage)this.listViewLog.SelectedItems[0].Tag).DataBuffer;

                // FileOk fires only when the user confirms; FileMode.Create overwrites an existing
                // file. Errors are shown in a message box and the dialog still closes.
                using (System.IO.FileStream stream = System.IO.File.Open(this.saveFileDialog.FileName, System.IO.FileMode.Create))
                {
                    stream.Write(data, 0, data.Length);
                    stream.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Change the number of history entries to keep in the live view.
        /// </summary>
        private void numHistoryDepth_ValueChanged(object sender, EventArgs e)
        {
            // Both this handler and LogEntry trim the list against HistoryDepth.
            if (this.HistoryDepth != (int)this.numHistoryDepth.Value)
            {
                // Set the depth.
                this.HistoryDepth = (int)this.numHistoryDepth.Value;

                // Forcibly remove entries.
                this.listViewLog.BeginUpdate();
                while (listViewLog.Items.Count > HistoryDepth)
                    this.listViewLog.Items.RemoveAt(0);
                this.listViewLog.EndUpdate();
            }            
        }

        private void saveFileDialogXML_FileOk(object sender, CancelEventArgs e)
        {
            try
            {
                OpMessage msg = (OpMessage)this.listViewLog.SelectedItems[0].Tag;

                // The serializer is built for the runtime type, so the fields of the specific
                // message class are written and not only the base OpMessage ones.
                XmlSerializer serializer = new XmlSerializer(msg.GetType());

                // The false argument overwrites any existing file; the text is written as UTF-8.
                using (var writer = new System.IO.StreamWriter(saveFileDialogXML.FileName, false, Encoding.UTF8))
                using (var xmlWriter = XmlWriter.Create(writer))
                    serializer.Serialize(xmlWriter, msg);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void btnSaveMessageXML_Click(object sender, EventArgs e)
        {
            // Same guard as btnSaveMessage_Click: the XML dialog opens only when the row holds a
            // decoded message.
            if (this.listViewLog.SelectedItems[0].Tag is OpMessage)
                this.saveFileDialogXML.ShowDialog();
        }
    }
}
