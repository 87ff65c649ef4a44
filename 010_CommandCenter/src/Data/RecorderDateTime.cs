/*
 * Observable date and time, kept to whole minutes as a Local value and exposed both as one
 * DateTime and as five editable parts. Setting a part rebuilds the full value through the DateTime
 * setter. That setter raises the internalUpdate guard, rewrites every part, recomputes the range
 * and raises DateTimeChanged. IsInRange is true only when the value is not marked empty and lies
 * between the minimum and maximum, both inclusive.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace CommandCenter.Data
{
    public class RecorderDateTime : INotifyPropertyChanged
    {
        private int year;
        private int month;
        private int day;
        private int hour;
        private int minute;

        DateTime dateTime;
        /// <summary>
        /// Default bounds: the start of 1970 through the last second of 2035.
        /// </summary>
        DateTime minValue = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        DateTime maxValue = new DateTime(2035, 12, 31, 23, 59, 59, DateTimeKind.Utc);

        /// <summary>
        /// While true, the part setters only store their value and notify. This stops them from
        /// rebuilding the DateTime again while the DateTime setter is still writing the parts.
        /// </summary>
        bool internalUpdate = false;
        bool isInRange = false;
        bool isEmpty = false;

        /// <summary>
        /// Seconds are dropped and the kind is forced to Local without conversion, so 10:15:42
        /// becomes 10:15:00. Parts are set under the guard, so construction raises no
        /// DateTimeChanged.
        /// </summary>
        public RecorderDateTime(DateTime dateTime)
        {
            this.dateTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, 0, DateTimeKind.Local);
            this.internalUpdate = true;
            Year = dateTime.Year;
            Month = dateTime.Month;
            Day = dateTime.Day;
            Hour = dateTime.Hour;
            Minute = dateTime.Minute;
            UpdateIsInRange();
            this.internalUpdate = false;
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        public event EventHandler<RecorderDateTimeEventArgs> DateTimeChanged;

        /// <summary>
        /// All five part setters follow the same pattern: store the field, then, unless the guard
        /// is up, rebuild the whole DateTime. An impossible combination, such as Day 30 while Month
        /// is 2, makes the DateTime constructor throw ArgumentOutOfRangeException after the field
        /// was already stored. On success, DateTimeChanged fires before this property's own
        /// PropertyChanged.
        /// </summary>
        public int Year
        {
            get
            {
                return year;
            }
            set
            {
                if (value != year)
                {
                    year = value;

                    if (!this.internalUpdate)
                    {
                        // The DateTime setter already recomputes the range, so the call after it
                        // repeats the check with the same value.
                        this.DateTime = new DateTime(value, this.Month, this.Day, this.Hour, this.Minute, 0, DateTimeKind.Local);
                        this.UpdateIsInRange();
                    }

                    OnPropertyChanged(nameof(Year));
                }
            }
        }

        public int Month
        {
            get
            {
                return month;
            }
            set
            {
                if (value != month)
                {
                    month = value;

                    if (!this.internalUpdate)
                    {
                        this.DateTime = new DateTime(this.Year, value, this.Day, this.Hour, this.Minute, 0, DateTimeKind.Local);
                        this.UpdateIsInRange();
                    }

                    OnPropertyChanged(nameof(Month));
                }
            }
        }

        public int Day
        {
            get
            {
                return day;
            }
            set
            {
                if (value != day)
                {
                    day = value;

                    if (!this.internalUpdate)
                    {
                        this.DateTime = new DateTime(this.Year, this.Month, value, this.Hour, this.Minute, 0, DateTimeKind.Local);
                        this.UpdateIsInRange();
                    }

                    OnPropertyChanged(nameof(Day));
                }
            }
        }

        public int Hour
        {
            get
            {
                return hour;
            }
            set
            {
                if (value != hour)
                {
                    hour = value;

                    if (!this.internalUpdate)
                    {
                        this.DateTime = new DateTime(this.Year, this.Month, this.Day, value, this.Minute, 0, DateTimeKind.Local);
                        this.UpdateIsInRange();
                    }

                    OnPropertyChanged(nameof(Hour));
                }
            }
        }

        public int Minute
        {
            get
            {
                return minute;
            }
            set
            {
                if (value != minute)
                {
                    minute = value;

                    if (!this.internalUpdate)
                    {
                        this.DateTime = new DateTime(this.Year, this.Month, this.Day, this.Hour, value, 0, DateTimeKind.Local);
                        this.UpdateIsInRange();
                    }

                    OnPropertyChanged(nameof(Minute));
                }
            }
        }

        public bool IsInRange
        {
            get
            {
                return isInRange;
            }
            private set
            {
                if (value != isInRange)
                {
                    isInRange = value;
                    OnPropertyChanged(nameof(IsInRange));
                }
            }
        }

        public DateTime DateTime
        {
            get
            {
                return this.dateTime;
            }

            // DateTimeChanged fires on every assignment, even one that equals the current value,
            // while each part notifies only when its own value changed.
            set
            {
                this.internalUpdate = true;

                // Rebuilt from components, so seconds are dropped and the kind is relabelled Local
                // without converting, for example a Utc 12:00 stays 12:00.
                this.dateTime = new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, 0, DateTimeKind.Local);

                this.Year = value.Year;
                this.Month = value.Month;
                this.Day = value.Day;
                this.Hour = value.Hour;
                this.Minute = value.Minute;
                this.UpdateIsInRange();

                this.internalUpdate = false;

                this.SignalTimeSpanChangedEvent();
            }
        }

        /// <summary>
        /// Changing a bound recomputes IsInRange but raises no notification for the bound itself.
        /// </summary>
        public DateTime MinimumValue
        {
            get { return this.minValue; }
            set { this.minValue = value; this.UpdateIsInRange(); }
        }

        public DateTime MaximumValue
        {
            get { return this.maxValue; }
            set { this.maxValue = value; this.UpdateIsInRange(); }
        }

        /// <summary>
        /// Marking the value empty forces IsInRange to false. No PropertyChanged is raised for
        /// IsEmpty itself.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return this.isEmpty;
            }
            set
            {
                if (value != this.isEmpty)
                {
                    this.isEmpty = value;
                    this.UpdateIsInRange();
                }
            }
        }

        void UpdateIsInRange()
        {
            // DateTime comparison looks only at ticks, not at Kind, so the Utc-labelled bounds are
            // compared as plain clock values against the Local value.
            this.IsInRange = !isEmpty && this.dateTime >= this.minValue && this.dateTime <= this.maxValue;
        }

        private void SignalTimeSpanChangedEvent()
        {
            this.DateTimeChanged?.Invoke(this, new RecorderDateTimeEventArgs(this.dateTime));
        }

        private void OnPropertyChanged([CallerMemberName] string? propertyName = null) => this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Carries the normalized minute-precision value that the DateTime setter just stored.
    /// </summary>
    public class RecorderDateTimeEventArgs : EventArgs
    {
        public RecorderDateTimeEventArgs(DateTime dateTime)
        {
            this.DateTime = dateTime;
        }

        public DateTime DateTime { get; private set; }
    }
}
