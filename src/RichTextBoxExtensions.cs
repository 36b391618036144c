using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

/// <summary>
/// Suspends repainting and change notifications of a RichTextBox during bulk edits; each
/// BeginUpdate must be paired with EndUpdate.
/// </summary>
public static class RichTextBoxExtensions
{
    const int WM_USER = 0x0400;
    const int EM_SETEVENTMASK = WM_USER + 69;
    const int WM_SETREDRAW = 0x0b;

    /// <summary>
    /// Both extension methods use rtb.Handle, which creates the window handle if it does not exist
    /// yet.
    /// </summary>
    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    private static extern IntPtr SendMessage(
        IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

    /// <summary>
    /// Begins the update.
    /// </summary>
    /// <param name="rtb">The RTB.</param>
    /// <returns></returns>
    public static IntPtr BeginUpdate(this RichTextBox rtb)
    {
        // Stop redrawing:
        SendMessage(rtb.Handle, WM_SETREDRAW, IntPtr.Zero, IntPtr.Zero);
        // Stop sending of events:
        return SendMessage(rtb.Handle, EM_SETEVENTMASK, IntPtr.Zero, IntPtr.Zero);
    }

    /// <summary>
    /// Ends the update.
    /// </summary>
    /// <param name="rtb">The RTB.</param>
    /// <param name="oldEventMask">The old event mask.</param>
    public static void EndUpdate(this RichTextBox rtb, IntPtr oldEventMask)
    {
        // turn on redrawing
        SendMessage(rtb.Handle, WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);
        // turn on events
        SendMessage(rtb.Handle, EM_SETEVENTMASK, IntPtr.Zero, oldEventMask);
    }
}
