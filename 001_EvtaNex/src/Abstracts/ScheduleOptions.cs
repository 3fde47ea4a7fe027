/*
 * Base for schedule settings: a schedule interval plus an optional daily window given as StartTime
 * and EndTime. The string constructor parses and checks its inputs, and logs entry and any failure
 * before rethrowing, so a derived object either builds fully or not at all. The parameterless
 * constructor leaves every property at its default, for callers that fill the properties in later.
 */
using System;
using System.Globalization;
using System.ComponentModel;

using EvtaNex.Common.Descriptor;
using EvtaNex.Logging.SeriLog;

namespace EvtaNex.Abstracts
{
    abstract public class ScheduleOptions
    {
        /// <summary>
        /// Used for 'Between the Hours of'
        /// </summary>
        [Description("Used for 'Between the Hours of'")]
        public TimeSpan EndTime { get; set; }

        public ScheduleInterval ScheduleInterval { get; set; }

        /// <summary>
        /// Used for 'Between the Hours of'
        /// </summary>
        [Description("Used for 'Between the Hours of'")]
        public TimeSpan StartTime { get; set; }

        /// <summary>
        /// Used for 'Between the Hours of'.  If false, then StartTiime and EndTime must be populated
        /// </summary>
        [Description("Used for 'Between the Hours of'.  If false, then StartTiime and EndTime must be populated")]
        public bool StaticTimes { get; set; }

        public ScheduleOptions()
        {

        }

        /// <summary>
        /// When useStaticTimes is true, startTime and endTime are ignored, and StartTime and
        /// EndTime stay at TimeSpan.Zero.
        /// </summary>
        public ScheduleOptions(string scheduleInterval, bool useStaticTimes = true, string startTime = "00:00", string endTime = "00:00")
        {
            SeriLogLogging.WriteLine($"{DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss\t")}{Messages.LogStartMethod}, {System.Reflection.MethodBase.GetCurrentMethod().Name}, {System.Reflection.MethodBase.GetCurrentMethod().DeclaringType}");
            try
            {
                if (string.IsNullOrEmpty(scheduleInterval))
                {
                    throw new ArgumentNullException("scheduleInterval");
                }

                // The window strings are checked only in non-static mode; an empty one throws
                // before any parsing happens.
                if (!useStaticTimes)
                {
                    if (string.IsNullOrEmpty(startTime))
                    {
                        throw new ArgumentNullException("startTime");
                    }

                    if (string.IsNullOrEmpty(endTime))
                    {
                        throw new ArgumentNullException("endTime");
                    }

                    // Parses exact hour:minute text, so "14:05" becomes 14 hours 5 minutes, while
                    // a value with seconds added is rejected.
                    if (TimeSpan.TryParseExact(startTime, @"hh\:mm", CultureInfo.CurrentCulture, out TimeSpan startTimeOutput))
                    {
                        StartTime = startTimeOutput;
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("startTime", "Must be in format of hh:mm - 24 hour clock, (00:00 to 23:59).");
                    }

                    if (TimeSpan.TryParseExact(endTime, @"hh\:mm", CultureInfo.CurrentCulture, out TimeSpan endTimeOutput))
                    {
                        EndTime = endTimeOutput;
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException("endTime", "Must be in format of hh:mm - 24 hour clock, (00:00 to 23:59).");
                    }
                }

                // The interval is parsed after the times, so bad times are reported first even
                // when the interval is also invalid; the name must match an enum member's case.
                if (Enum.TryParse(scheduleInterval, out ScheduleInterval siOutput))
                {
                    ScheduleInterval = siOutput;
                }
                else
                {
                    throw new InvalidEnumArgumentException("scheduleInterval");
                }

                StaticTimes = useStaticTimes;
            }
            catch (Exception ex)
            {
                SeriLogLogging.WriteLineException(ex, ".ctor");
                // A bare throw keeps the original stack trace after logging.
                throw;
            }
        }
    }
}
