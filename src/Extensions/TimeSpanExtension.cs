/*
 * Formats TimeSpan values as fixed clock strings or as strings whose shape depends on the span's
 * size.
 */
using System;
using UnityEngine;

namespace elbeRo.Extensions
{
    public static class TimeSpanExtension
    {
        [Flags]
        public enum TimeStringType
        {
            Hours,
            Minutes,
            Seconds,
            Milliseconds
        }

        /// <summary>
        /// Returns string format "mm:ss.ff"
        /// </summary>
        public static string ToTimeString(this TimeSpan time)
        {
            // Minutes come from the floored total, so they go past 59 for long spans, and
            // milliseconds divided by 10 give hundredths: 1 min 5.432 s gives "01:05.43".
            return string.Format("{0:00}:{1:00}.{2:00}", Mathf.FloorToInt((float)time.TotalMinutes), time.Seconds, time.Milliseconds / 10);
        }

        public static string ToDayTimeString(this TimeSpan time)
        {
            // Hours come from the floored total, so 26 h 3 min 9 s gives "26:03:09".
            return string.Format("{0:00}:{1:00}:{2:00}", Mathf.FloorToInt((float)time.TotalHours), time.Minutes, time.Seconds);
        }

        /// <summary>
        /// Returns string format "day", "hh:mm:ss" or "mm:ss"
        /// </summary>
        public static string ToDynamicTimeString(this TimeSpan time, string dayString = "D")
        {
            if (time.Days > 0)
            {
                // Days round up, so 1 day 2 hours is about 1.08 days and prints "2 D".
                return string.Format("{0} {1}", Mathf.CeilToInt((float)time.TotalDays), dayString);
            }
            else
            {
                // Hours are not zero-padded here, so 1 h 5 min 9 s prints "1:05:09".
                if (time.Hours > 0)
                    return string.Format("{0}:{1:00}:{2:00}", time.Hours, time.Minutes, time.Seconds);
                else
                    return string.Format("{0:00}:{1:00}", time.Minutes, time.Seconds);
            }
        }
    }
}
