/*
 * An instruction that completes once a set time has passed since Setup. Setup starts a stopwatch,
 * and each Execute call reports whether Duration milliseconds have elapsed since then.
 */
using OpenProtocol;
using System.ComponentModel;
using System.Diagnostics;

namespace OpenProtocolTester.Entries
{
    public class Delay : Instruction
    {
        /// <summary>
        /// Created only in Setup, so Setup must run before the first Execute call.
        /// </summary>
        private Stopwatch m_stopWatch;

        public override string Content
        {
            get { return string.Format("Delay for {0} ms", Duration); }
        }

        [Description("Duration in milliseconds")]
        public int Duration { get; set; }

        /// <summary>
        /// Hidden from property editing because the delay has no use for a timeout; it still holds
        /// the 5000 ms default from the base constructor.
        /// </summary>
        [Browsable(false)]
        public override long Timeout { get; set; }

        public Delay()
        {
            Duration = 250;
        }

        public override void Setup()
        {
            m_stopWatch = new Stopwatch();
            m_stopWatch.Start();
        }

        public override bool Execute(Sequence sequence)
        {
            // A Duration of zero or less is met on the very first call.
            if (m_stopWatch.ElapsedMilliseconds >= Duration)
                return true;
            else
                return false;
        }
    }
}
