using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace OpenProtocol.Tests
{
    /// <summary>
    /// Reaches the controls of a window as a user would, and lets its messages run.
    /// </summary>
    internal static class Gui
    {
        public static T Find<T>(this Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        public static void Press(this Control form, string name)
        {
            form.Find<Button>(name).PerformClick();
        }

        public static T Field<T>(this object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Runs the window's messages and timers until the condition holds or the time passes.
        /// </summary>
        public static bool PumpUntil(Func<bool> condition, int milliseconds = 5000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            return condition();
        }
    }
}
