/*
 * Extends System.Timers.Timer so that the timer knows when it will next fire and can repeat on a
 * calendar schedule instead of a fixed period. Its own Start records the due time. On each
 * Elapsed, ElapsedAction either calls ResetTimer or, without AutoReset, marks the due time as
 * spent and disables the timer. For Daily, Weekly and Monthly, ResetTimer asks CalculateInterval
 * and GetNextRealRunDateTime for the next occurrence and rewrites Interval. Assigning
 * PretendTimeFlies starts a one-minute side timer that shrinks Interval on each tick. Start,
 * ResetTimer and the side timer share _duetime, _intervalTimeSpan and Interval.
 */
using System;
using System.Reflection;
using System.Timers;

using EvtaNex.Attributes;
using EvtaNex.Common.Descriptor;
using EvtaNex.Logging.SeriLog;
using EvtaNex.Shared;

namespace EvtaNex.Timers
{
    public class TimerPlus : Timer
    {
        #region constants

        /// <summary>
        /// Days added for each weekly step in both schedule helpers.
        /// </summary>
        public const Int16 DaysInWeek = 7;

        #endregion constants

        #region private fields

        /// <summary>
        /// Moment the main timer is expected to fire, set by Start and ResetTimer and read by
        /// Expiration and TimeLeft. ResetTimer also steps calendar schedules forward from it.
        /// </summary>
        private DateTime _duetime;
        
        /// <summary>
        /// Period captured by Start, for the Interval type only. ResetTimer restores Interval from
        /// it, which undoes the side timer's reductions. It stays zero if Start never ran with that
        /// type.
        /// </summary>
        private TimeSpan _intervalTimeSpan;

        private Timer _pretendTimer;

        /// <summary>
        /// Milliseconds removed from Interval on each tick of the side timer.
        /// </summary>
        private double _pretendTimerFlies;

        #endregion private fields

        #region public events

        public event EventHandler<ElapsedEventArgs> PretendElapsed;

        #endregion public events
        #region public properties

        public DateTime Expiration
        {
            get
            {
                return _duetime;
            }
        }

        /// <summary>
        /// Read by GetNextRealRunDateTime and ResetTimer, so it must be set before either of them
        /// runs.
        /// </summary>
        [NotYetImplemented("Currently only Interval and Daily are supported.")]
        public IntervalTypes IntervalType { get; set; }

        public new double PretendTimeFlies
        {
            get
            {
                return _pretendTimerFlies;
            }
            set
            {
                // Each assignment builds and starts a new one-minute timer that copies this
                // timer's AutoReset as it stands at that moment. It then raises PretendElapsed
                // with null event arguments.
                SeriLogLogging.WriteLine("Setting up Pretend Timer");
                _pretendTimerFlies = value;
                _pretendTimer = new Timer(TimeSpan.FromMinutes(1).TotalMilliseconds);
                _pretendTimer.Enabled = true;
                _pretendTimer.AutoReset = this.AutoReset;
                _pretendTimer.Elapsed += _pretendTimer_Elapsed;
                _pretendTimer.Start();

                PretendElapsed?.Invoke(this, null);
            }
        }

        public double TimeLeft
        {
            get
            {
                // Measured against the local clock, so it turns negative once the due time passes.
                // It is very large and negative after a non-repeating timer has fired and set the
                // 1900 value. Before any Start it counts from DateTime.MinValue.
                TimeSpan time = _duetime - DateTime.Now;
                return time.TotalMilliseconds;
            }
        }

        #endregion public properties

        #region public method

        /// <summary>
        /// Both plain constructors use the Interval type, so ResetTimer reuses the captured period
        /// after each firing.
        /// </summary>
        public TimerPlus() : base()
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            Elapsed += ElapsedAction;
            IntervalType = IntervalTypes.Interval;
        }

        public TimerPlus(double interval) : base(interval)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            Elapsed += ElapsedAction;
            IntervalType = IntervalTypes.Interval;
        }

        public TimerPlus(IntervalTypes intervalType, DateTime nextRun, DateTime currentTime) : base()
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            Elapsed += ElapsedAction;

            #region update values

            // IntervalType is assigned before CalculateInterval because GetNextRealRunDateTime
            // switches on it. A result of zero (OneTime, or a next run still in the past) leaves
            // the base Interval unchanged.
            IntervalType = intervalType;
            var calculatedInterval = CalculateInterval(nextRun, currentTime);
            if (calculatedInterval > 0)
                Interval = calculatedInterval;

            #endregion update values
        }

        public static double GetNextInterval(DateTime nextScheduledTime, DateTime currentTime)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                var timeSpanTillNextRun = nextScheduledTime.Subtract(currentTime);

                // Rounds to whole milliseconds as an int and widens the result back to double.
                // Convert.ToInt32 throws OverflowException for spans beyond about 24.8 days in
                // either direction, and a past time gives a negative value. Example: 2 hours ahead
                // gives 7,200,000.
                return Convert.ToInt32(timeSpanTillNextRun.TotalMilliseconds);
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "GetNextInterval");

                throw;
            }
        }

        // Get the datetime that would repeat, not the immediate future. Used for intervals past the current.   

        public static DateTime GetNextScheduleTime(DateTime scheduledTime, IntervalTypes intervalType)
        {
            // Compares against the machine clock, not a supplied time, and steps forward only one
            // period, so a time several periods old is still in the past afterwards. Example:
            // Weekly, with last Monday 08:00 already passed, gives next Monday 08:00. Interval and
            // any other type add one day.
            if (scheduledTime < DateTime.Now)
            {
                switch (intervalType)
                {
                    case IntervalTypes.Weekly:
                        return scheduledTime.AddDays(DaysInWeek);

                    case IntervalTypes.Monthly:
                        return scheduledTime.AddMonths(1);

                    case IntervalTypes.Daily:
                    case IntervalTypes.OneTime:
                        return scheduledTime.AddDays(1);

                    default:
                        return scheduledTime.AddDays(1);
                }
            }
            else
                return scheduledTime;
        }

        /// <summary>
        /// Computes and returns the next due time from the given signal time, as if the timer had
        /// fired, without waiting for Elapsed.
        /// </summary>
        public DateTime ForceElapse(DateTime signalTime)
        {
            return ResetTimer(signalTime);
        }

        /// <summary>
        /// Declared without override, so it hides Timer.Start. A call through a Timer-typed
        /// reference runs the base method and skips recording _intervalTimeSpan and _duetime.
        /// </summary>
        public void Start()
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            SeriLogLogging.WriteLine($"Interval = {Interval}");
            if (IntervalType == IntervalTypes.Interval)
            {
                _intervalTimeSpan = TimeSpan.FromMilliseconds(Interval);
            }

            // Taken from the wall clock at start; TimeLeft and the calendar branch of ResetTimer
            // build on this value.
            _duetime = DateTime.Now.AddMilliseconds(Interval);
            base.Start();
        }

        public override string ToString()
        {
            // Delegates to the PropertiesToString extension.
            return this.PropertiesToString();
        }

        #endregion public method

        #region private methods

        private void _pretendTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                // Example: with Interval 3,600,000 ms and PretendTimeFlies 600,000 ms, Interval
                // becomes 3,000,000 after the first minute, then 2,400,000, and so on. Once
                // Interval is below the step, the side timer stops and the main timer gets 10
                // seconds.
                if (Interval >= _pretendTimerFlies)
                {
                    SeriLogLogging.WriteLine($"Adjusting interval time by {TimeSpan.FromMilliseconds(_pretendTimerFlies).TotalMinutes} Minutes");

                    Interval -= _pretendTimerFlies;
                }
                else
                {
                    _pretendTimer.Stop();
                    Interval = TimeSpan.FromSeconds(10).TotalMilliseconds;
                }
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "_pretendTimer_Elapsed");
                throw;
            }
        }

        private void ElapsedAction(object sender, ElapsedEventArgs e)
        {
            SeriLogLogging.WriteLine($"Main Timer Completed @ {DateTime.Now}");

            // With AutoReset the base timer keeps running; only Interval and the due time are
            // recomputed from the signal time.
            if (AutoReset)
            {
                ResetTimer(e.SignalTime); //reset AKA Pass the Signal Time of the Completed Timer
            }
            else
            {
                // The due time is marked as spent before Enabled is set to false.
                _duetime = new DateTime(1900, 1, 1);
                this.Enabled = false;
            }
        }

        private double CalculateInterval(DateTime nextRun, DateTime currrentTime)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                DateTime? nextSchedeuledTimeForRepeate = nextRun;
                var interval = 0.0;

                //*** Bump it to the next real date.  Used for re-saved intervals we may need to jump forward a day or month. ***//
                nextSchedeuledTimeForRepeate = GetNextRealRunDateTime(nextRun, currrentTime);

                // GetNextRealRunDateTime returns null only for OneTime, and that case gives 0.
                if (nextSchedeuledTimeForRepeate == null)
                    return 0;

                // Example: Daily, nextRun today 08:00 and current time 09:00 give tomorrow 08:00,
                // so the interval is 82,800,000 ms. If nextRun were two days old, one added day
                // would still be in the past, the difference would be negative, and 0 is returned.
                interval = ((DateTime)nextSchedeuledTimeForRepeate - currrentTime).TotalMilliseconds;

                if (interval < 0)
                {
                    return 0;
                }
                else
                {
                    return interval;
                }
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "CalculateInterval");

                throw;
            }
        }

        private DateTime? GetNextRealRunDateTime(DateTime nextRun, DateTime currentTime)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                DateTime? retDate;

                #region get next date

                // Each branch steps forward at most once, and only when nextRun is not after
                // currentTime; a future nextRun is returned unchanged.
                switch (IntervalType)
                {
                    case IntervalTypes.Daily:
                        retDate = nextRun <= currentTime ? nextRun.AddDays(1) : nextRun;
                        break;

                    case IntervalTypes.Weekly:
                        retDate = nextRun <= currentTime ? nextRun.AddDays(DaysInWeek) : nextRun;
                        break;

                    case IntervalTypes.Monthly:
                        // When EndOfMonth gives the same date for both times, a due run moves to
                        // EndOfMonth of the following month instead of using AddMonths(1).
                        // AddMonths keeps the day number clamped to the shorter month, so January
                        // 31 plus one month is February 28 or 29.
                        if (Shared.Common.EndOfMonth(nextRun).Date == Shared.Common.EndOfMonth(currentTime).Date) //** Bodge for last day for monthly where next run is feb/28 and current is feb/29 **//
                        {
                            retDate = nextRun <= currentTime ? Shared.Common.EndOfMonth(nextRun.AddMonths(1)) : nextRun; //** Put us into next month if true. **//
                        }
                        else
                        {
                            retDate = nextRun <= currentTime ? nextRun.AddMonths(1) : nextRun;
                        }
                        break;

                    case IntervalTypes.OneTime:
                        retDate = null;
                        break;

                    case IntervalTypes.Interval:
                    default:
                        // Adds the current Interval once, which is the base default if Interval
                        // was never set.
                        retDate = nextRun <= currentTime ? nextRun.AddMilliseconds(Interval) : nextRun;
                        break;
                }

                #endregion get next date

                return retDate;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "GetNextRealRunDateTime");

                throw;
            }
        }

        private DateTime ResetTimer(DateTime signalTime)
        {
            SeriLogLogging.WriteLine($"{Messages.LogStartMethod}, {MethodBase.GetCurrentMethod().Name}, {MethodBase.GetCurrentMethod().DeclaringType}");

            try
            {
                var baseTime = signalTime;

                switch (IntervalType) //--> for setting up the next time for the timer to fire. (The timer is setup to fire at all instances, it's the interval that changes.)
                {
                    case IntervalTypes.Daily:
                    case IntervalTypes.Weekly:
                    case IntervalTypes.Monthly:

                        #region fit this into this conceptual loop

                        // Steps forward from the previous due time, not from the signal. Example:
                        // Daily, due at 08:00:00.000 and signalled at 08:00:00.050, gives tomorrow
                        // 08:00 and an Interval of 86,399,950 ms. If the signal arrives before the
                        // due time, that due time is kept and Interval becomes the short
                        // remainder.
                        Interval = CalculateInterval(_duetime, baseTime); //reset Interval
                        _duetime = baseTime + TimeSpan.FromMilliseconds(Interval); //reset Timer for next due date

                        #endregion fit this into this conceptual loop

                        break;

                    case IntervalTypes.OneTime:
                    case IntervalTypes.Interval:
                    default:

                        // A zero span means Start never captured a period (OneTime, or no Start
                        // yet), so the current Interval is reused.
                        if (_intervalTimeSpan > TimeSpan.Zero)
                            Interval = _intervalTimeSpan.TotalMilliseconds; //reset Interval
                        _duetime = baseTime + TimeSpan.FromMilliseconds(Interval); //reset Timer for next due date

                        break;
                }

                SeriLogLogging.WriteLine($"AutoReset initialized new due date {_duetime} for Interval {IntervalType} and base Time of {baseTime}");

                return _duetime;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, "ResetTimer");
                throw;
            }
        }

        #endregion private methods

        #region descructors

        /// <summary>
        /// Declared new and protected, so it runs only when code in this class or a subclass calls
        /// it on a TimerPlus. It detaches ElapsedAction before the base disposal.
        /// </summary>
        protected new void Dispose()
        {
            this.Elapsed -= ElapsedAction;

            base.Dispose();
        }

        ~TimerPlus()
        {
            // Passes false, which selects the finalizer path of the dispose pattern.
            Dispose(false);
        }

        #endregion descructors
    }
}
