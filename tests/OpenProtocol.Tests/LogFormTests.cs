/*
 * Feeds raw frames to the log window and checks its list, text log, details grid, hex view,
 * keep-alive filter, history depth and clear button in a single pass. Each step builds on the rows
 * left by the one before.
 */
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using OpenProtocolTester;
using Xunit;

namespace OpenProtocol.Tests
{
    public class LogFormTests
    {
        private static byte[] Bytes(string text)
        {
            return Encoding.ASCII.GetBytes(text);
        }

        [Fact]
        public void ListsDecodesAndShowsEveryMessage()
        {
            using (var log = new LogForm())
            {
                log.Show();
                var list = log.Find<ListView>("listViewLog");
                log.LogSend(Bytes("002300180010        002\0"));
                log.LogReceive(Bytes("002400050010        0018\0"), 3.25);
                log.LogReceive(Bytes("002099990010        \0"), 0);
                log.LogReceive(Bytes("002012340010        \0"), 0);

                Assert.Equal(3, list.Items.Count);
                // Sub-item 1 is skipped. The others are the row number, direction, length, MID,
                // revision and decoded type, plus the 3.25 passed in, shown as 3.3.
                Assert.Equal(new[] { "2", "Receive", "24", "5", "1", "OpenProtocol.MID0005_ApplicationAck_Rev1", "3.3" }, list.Items[1].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text).Where((x, i) => i != 1));
                Assert.Equal("-", list.Items[0].SubItems[7].Text);
                Assert.Equal(Color.LightGray, list.Items[2].BackColor);
                Assert.Contains("Seq 3: Unknown MID or revision.", log.Find<TextBox>("txtLog").Text);

                list.Items[1].Selected = true;
                Application.DoEvents();
                var ack = Assert.IsType<MID0005_ApplicationAck_Rev1>(log.Find<PropertyGrid>("pgDetails").SelectedObject);
                Assert.Equal(18, ack.MID);
                Assert.StartsWith("0000  30 30 32 34 30 30 30 35", log.Find<RichTextBox>("rtHexView").Text);

                // Keep-alives are listed only while this box is checked. The earlier one was
                // dropped and took no row number, which is why the unknown MID was Seq 3.
                log.Find<CheckBox>("chkLogKeepAlive").Checked = true;
                log.LogReceive(Bytes("002099990010        \0"), 0);
                Assert.Equal("9999", list.Items[3].SubItems[4].Text);

                log.Find<NumericUpDown>("numHistoryDepth").Value = 10;
                for (int i = 0; i < 12; i++)
                {
                    log.LogSend(Bytes("002300180010        002\0"));
                }
                Assert.Equal(10, list.Items.Count);
                // Four rows plus twelve sends make 16 numbered rows. With a depth of 10 the oldest
                // are dropped and the last row is number 16.
                Assert.Equal("16", list.Items[9].Text);

                log.Press("btnClearMessageLog");
                Assert.Empty(list.Items);
            }
        }
    }
}
