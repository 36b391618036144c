/*
 * Shows the entries of an assigned sequence in a virtual, owner-drawn list and highlights the
 * entry the sequence is at. AssignSequence stores the sequence and calls UpdateSequence, which
 * matches VirtualListSize to the entry count, notes state changes and passes the sequence's
 * EntryIndex to SetExecutingIndex so the old and new rows are repainted. Rows are built on demand
 * in RetrieveVirtualItem, and DrawSubItem paints each cell with a background and font chosen from
 * the sequence state and entry type. The list keeps no copy of the entries, so UpdateSequence has
 * to be called again after the sequence changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

public class SequenceListView : ListView
{
    #region methods
    /// <summary>
    /// -1 means no row is marked; SetExecutingIndex only stores -1 or an index that was in range at
    /// the time.
    /// </summary>
    protected int m_executingIndex;
    /// <summary>
    /// Last state seen by UpdateSequence; starts at the enum's zero value, and a change forces the
    /// executing row to repaint even when its index stays the same.
    /// </summary>
    protected OpenProtocolTester.Sequence.SequenceStates m_prevSequenceStatus;

    public int ExecutingItemIndex => m_executingIndex;
    public OpenProtocolTester.Sequence AssignedSequence {
        get; private set; }

    public SequenceListView()
        : base()
    {
        m_executingIndex = -1;
        // Mark this listview as owner draw
        DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(SequenceListControl_DrawColumnHeader);
        DrawItem += new DrawListViewItemEventHandler(SequenceListControl_DrawItem);
        DrawSubItem += new DrawListViewSubItemEventHandler(SequenceListControl_DrawSubItem);
        OwnerDraw = true;
        FullRowSelect = true;
        // Handle virtual mode
        RetrieveVirtualItem += SequenceListView_RetrieveVirtualItem;
        // Rows come only from RetrieveVirtualItem; the count stays zero until a sequence is
        // assigned.
        VirtualListSize = 0;
        VirtualMode = true;

        // set doubleBuffered to get smooth list scrolling.
        System.Reflection.PropertyInfo pi =
            typeof(SequenceListView).GetProperty("DoubleBuffered", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        // DoubleBuffered is looked up as a non-public instance property; if it is not found, the
        // list keeps drawing without double buffering.
        if (pi != null)
        {
            pi.SetValue(this, true, null);
        }
        return;
    }

    //--------------------------------------------------------------------------
    //   Virtual Data Handling
    //--------------------------------------------------------------------------
    private void SequenceListView_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
    {
        // Leaves e.Item unset when there is no sequence or the index is out of range; the four
        // strings fill the index, type, content and comment columns.
        if (this.AssignedSequence != null
            && e.ItemIndex >= 0 && e.ItemIndex < AssignedSequence.Entries.Count)
        {
            var entry = AssignedSequence.Entries[e.ItemIndex];
            e.Item = new ListViewItem(new string[] { e.ItemIndex.ToString(), entry.EntryType.ToString(),
                entry.Content, entry.Comment});
        }
    }

    public void AssignSequence(OpenProtocolTester.Sequence seq)
    {
        this.AssignedSequence = seq;
        UpdateSequence();
    }

    public void UpdateSequence()
    {
        if (this.AssignedSequence != null)
        {
            bool forceRedraw = false;
            // Update number of items
            if (this.VirtualListSize != this.AssignedSequence.Entries.Count)
            {
                this.VirtualListSize = AssignedSequence.Entries.Count;
            }

            // Update sequence state
            if (m_prevSequenceStatus != this.AssignedSequence.State)
            {
                m_prevSequenceStatus = AssignedSequence.State;
                // A state change alone does not move the index, so forceRedraw makes
                // SetExecutingIndex repaint the current row in its new colour.
                forceRedraw = true;
            }
            SetExecutingIndex(this.AssignedSequence.EntryIndex, forceRedraw);
        }
    }

    private void SequenceListControl_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
    {
        e.DrawDefault = true;
    }
    private void SequenceListControl_DrawItem(object sender, DrawListViewItemEventArgs e)
    {
        // Our custom painting
        if ((e.State & ListViewItemStates.Selected) != 0)
        {
            // Selected rows get a highlight inset 5 pixels from the left, the same inset
            // DrawSubItem uses for column 0; in Details view the cell text comes from DrawSubItem
            // instead of DrawText.
            Rectangle bounds = e.Bounds;
            bounds.X += 5;
            bounds.Width -= 5;

            e.Graphics.FillRectangle(SystemBrushes.MenuHighlight, bounds);
            e.DrawFocusRectangle();
        }
        // Do default drawing
        if (this.View != View.Details)
            e.DrawText();
    }
    // We need this event to paint subtexts and the background color for the executing item.
    private void SequenceListControl_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
    {
        using (StringFormat drawFormat = new StringFormat())
        {
            bool paintBack = false;
            Color backColor = SystemColors.Window;
            FontStyle fontStyle = FontStyle.Regular;

            drawFormat.Alignment = StringAlignment.Near;
            drawFormat.LineAlignment = StringAlignment.Center;
            drawFormat.FormatFlags = StringFormatFlags.NoWrap;

            Rectangle backRect = e.Bounds;
            // Only the first column is inset, and text sits a further 5 pixels in: a cell at X=0
            // fills from X=5 and draws text from X=10.
            if (e.ColumnIndex == 0)
            {
                backRect.X +=5;
                backRect.Width -= 5;
            }

            Rectangle textRect = backRect;
            textRect.X += 5;

            // Check if this item is executing and determine its state.
            if (AssignedSequence != null
                && e.ItemIndex == ExecutingItemIndex)
            {
                // Paused uses the same colour as Running; any other state leaves the row
                // unpainted.
                switch (AssignedSequence.State)
                {
                    case OpenProtocolTester.Sequence.SequenceStates.Error:
                        {
                            backColor = Color.LightCoral;
                            paintBack = true;
                        }
                        break;
                    case OpenProtocolTester.Sequence.SequenceStates.Paused:
                    case OpenProtocolTester.Sequence.SequenceStates.Running:
                        {
                            backColor = Color.OliveDrab;
                            fontStyle = FontStyle.Bold;
                            paintBack = true;
                        }
                        break;
                    case OpenProtocolTester.Sequence.SequenceStates.Stopped:
                        {
                            backColor = Color.Silver;
                            fontStyle = FontStyle.Bold;
                            paintBack = true;
                        }
                        break;
                    default:
                        paintBack = false;
                        break;
                }
            }

            // Use italic font for comments
            if (AssignedSequence != null &&
                AssignedSequence.Entries.Count > e.ItemIndex
                && AssignedSequence.Entries[e.ItemIndex].EntryType == OpenProtocolTester.SequenceEntryTypes.Comment
                && e.ColumnIndex > 0)
            {
                fontStyle = FontStyle.Italic;
            }

            // Update our background color
            if (paintBack && (e.ItemState & ListViewItemStates.Selected) == 0)
            {
                using (SolidBrush b = new SolidBrush(backColor))
                {
                    e.Graphics.FillRectangle(b, backRect);
                }
            }
            // Use a modified font for comments
            using (Font f = new Font(e.Item.Font, fontStyle))
            {
                e.Graphics.DrawString(e.SubItem.Text, f, SystemBrushes.WindowText, textRect, drawFormat);
            }
        }
    }

    //--------------------------------------------------------------------------
    //   Sequence handling
    //--------------------------------------------------------------------------
    protected void SetExecutingIndex(int index, bool forceRedraw)
    {
        // Previous row to repaint, clamped to the current row count; both -1 and 0 map to row 0.
        // With 3 items and a stored index of 7, prevValue is 2.
        int prevValue = m_executingIndex > 0 ? Math.Min(m_executingIndex, Items.Count - 1) : 0;
        if (index >= 0 && index < this.Items.Count)
        {
            // Repaints only on an index change or a forced redraw, and repaints the old row only
            // when it differs from the new one.
            if ((index != m_executingIndex) || forceRedraw)
            {
                m_executingIndex = index;
                if (prevValue != m_executingIndex)
                {
                    RedrawItems(prevValue, prevValue, false);
                }
                RedrawItems(m_executingIndex, m_executingIndex, false);
            }
        }
        else
        {
            // An out-of-range index clears the marker and repaints the previous row; with an empty
            // list nothing changes.
            if (Items.Count > 0)
            {
                m_executingIndex = -1;
                RedrawItems(prevValue, prevValue, false);
            }
        }
    }
    #endregion
}
