using System;
using System.Diagnostics;

namespace Utilities.Device
{
    /// <summary>
    /// Tracks a process start-up as a row of steps, each with its own time limit. While start-up
    /// runs, the process counts as alive only until the current step's limit has passed.
    /// </summary>
    public class WatchdogProcessInit
    {
        private readonly object sync = new object();
        private readonly Stopwatch clock = Stopwatch.StartNew();
        private TimeSpan stepDeadline = TimeSpan.MaxValue;
        private bool initCompleted;

        /// <summary>
        /// Begins the next start-up step, which must end within <paramref name="timeLimit"/>.
        /// </summary>
        public void StartStep(TimeSpan timeLimit)
        {
            lock (sync)
            {
                stepDeadline = clock.Elapsed + timeLimit;
            }
        }

        /// <summary>
        /// Ends start-up; from then on the steps no longer count.
        /// </summary>
        public void Complete()
        {
            lock (sync)
            {
                initCompleted = true;
            }
        }

        public bool InitCompleted
        {
            get
            {
                lock (sync)
                {
                    return initCompleted;
                }
            }
        }

        /// <summary>
        /// False once the current step has run past its time limit and start-up is not complete.
        /// </summary>
        public bool IsAlive
        {
            get
            {
                lock (sync)
                {
                    return initCompleted || clock.Elapsed <= stepDeadline;
                }
            }
        }
    }
}
