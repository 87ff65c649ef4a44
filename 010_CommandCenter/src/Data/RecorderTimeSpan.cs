/*
 * Wraps a TimeSpan as separately bindable hours, minutes and seconds, keeps both views consistent,
 * and flags whether the span lies within optional bounds. Setting a component rebuilds the
 * TimeSpan. The TimeSpan setter re-splits it into normalized components, recomputes IsInRange and
 * raises TimeSpanChanged, while the internalUpdate flag stops those component writes from
 * rebuilding the span again. Construction fills the components without raising TimeSpanChanged.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace CommandCenter.Data
{
    /// <summary>
    /// Better behaved for WebUI use
    /// </summary>
    public class RecorderTimeSpan : INotifyPropertyChanged
    {
        public RecorderTimeSpan(TimeSpan timespan)
        {
            this.timespan = timespan;

            // While the flag is set, the component setters do not assign TimeSpan, so construction
            // raises PropertyChanged only.
            this.internalUpdate = true;

            Hours = timespan.Hours;
            Minutes = timespan.Minutes;
            Seconds = timespan.Seconds;

            // The bounds still hold their MinValue and MaxValue defaults here, so every span
            // starts in range.
            this.UpdateIsInRange();

            this.internalUpdate = false;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler<TimeSpanEventArgs> TimeSpanChanged;

        /// <summary>
        /// Holds the TimeSpan.Hours component, which excludes days, so a span of 25 hours shows
        /// Hours 1.
        /// </summary>
        public int Hours
        {
            get { return hours; }
            set
            {
                hours = value;

                if (!internalUpdate)
                {
                    TimeSpan = new TimeSpan(value, Minutes, Seconds);
                }

                // Raised on every assignment, even when the value is unchanged, and after any
                // nested notifications from the TimeSpan setter.
                OnPropertyChanged();
            }
        }
        private int hours;

        public int Minutes
        {
            get { return minutes; }
            set
            {
                minutes = value;

                if (!internalUpdate)
                {
                    // Rebuilding normalizes overflow: with Hours 1, setting Minutes to 75 yields
                    // 2:15:00, and the nested TimeSpan setter rewrites Hours to 2 and Minutes to
                    // 15.
                    TimeSpan = new TimeSpan(Hours, value, Seconds);
                }

                OnPropertyChanged();
            }
        }
        private int minutes;

        public int Seconds
        {
            get { return seconds; }
            set
            {
                seconds = value;

                if (!internalUpdate)
                {
                    TimeSpan = new TimeSpan(Hours, Minutes, value);
                }

                OnPropertyChanged();
            }
        }
        private int seconds;

        public bool IsInRange
        {
            get
            {
                return this.isInRange;
            }
            set
            {
                this.isInRange = value;
                this.OnPropertyChanged();
            }
        }
        private bool isInRange;

        public TimeSpan TimeSpan
        {
            get
            {
                return timespan;
            }

            set
            {
                // The flag is set before the components are written so their setters do not call
                // back into this setter. It is cleared before TimeSpanChanged, so handlers can set
                // components again.
                this.internalUpdate = true;
                timespan = value;
                Hours = value.Hours;
                Minutes = value.Minutes;
                Seconds = value.Seconds;
                this.UpdateIsInRange();
                this.internalUpdate = false;
                SignalTimeSpanChangedEvent();
            }
        }
        private bool internalUpdate;
        private TimeSpan timespan;

        /// <summary>
        /// Changing a bound raises no notification for the bound itself, only for IsInRange.
        /// </summary>
        public TimeSpan MinimumValue
        {
            get
            {
                return minValue;
            }

            set
            {
                minValue = value;

                this.UpdateIsInRange();
            }
        }

        public TimeSpan MaximumValue
        {
            get
            {
                return maxValue;
            }

            set
            {
                maxValue = value;

                this.UpdateIsInRange();
            }
        }

        private void UpdateIsInRange()
        {
            // Both bounds are inclusive.
            this.IsInRange = this.timespan >= this.minValue && this.timespan <= this.maxValue;
        }

        private void SignalTimeSpanChangedEvent()
        {
            TimeSpanChanged?.Invoke(this, new TimeSpanEventArgs(timespan));
        }

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private TimeSpan minValue = TimeSpan.MinValue;
        private TimeSpan maxValue = TimeSpan.MaxValue;
    }

    /// <summary>
    /// Carries the span value as it stands after the change.
    /// </summary>
    public class TimeSpanEventArgs : EventArgs
    {
        public TimeSpanEventArgs(TimeSpan timespan)
        {
            TimeSpan = timespan;
        }

        public TimeSpan TimeSpan { get; private set; }
    }
}
