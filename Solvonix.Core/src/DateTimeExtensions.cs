/*
 * Turns dates into display text: a two-digit-year date for pet birthdays, a relative "time ago"
 * phrase, and a check for whether a date lies in an earlier month of the current year.
 */
using System;

namespace Solvonix.Core
{
    public static class DateTimeExtensions
    {
        public static string ToPetBirthdayString(this DateTime date)
        {
            return date.ToString("MM/dd/yy");
        }

        public static bool IsPastExpirationDate(this DateTime date)
        {
            // Only dates in the current year can be past. A date in an earlier year returns false,
            // and so does a date in the current month.
            if(date.Year == DateTime.Today.Year)
                return date.Month < DateTime.Today.Month;
            return false;
        }

        public static string ToPrettyDateFormatString(this DateTime d)
        {
            var ts = DateTime.Now.Subtract(d);

            // difference in days and seconds.
            var days = (int)ts.TotalDays;
            // Whole seconds; the thresholds below are in seconds.
            var seconds = (int)ts.TotalSeconds;

            // Dates in the future give null rather than text.
            if (days < 0) { return null; }

            // if it was today
            if (days == 0)
            {
                if (seconds < 60) { return "just now"; }

                if (seconds < 120) { return "1 minute ago"; }

                // For example, 150 seconds gives "2 minutes ago".
                if (seconds < (60 * 60)) { return $"{Math.Floor((double)seconds / 60)} minutes ago"; }

                if (seconds < (120 * 60)) { return "1 hour ago"; }

                if (seconds < (24 * 60 * 60)) { return $"{Math.Floor((double)seconds / 3600)} hours ago"; }
            }

            // if it was yesterday
            if (days == 1) { return "yesterday"; }

            if (days < 7) { return $"{days} days ago"; }

            // Weeks and months round up: 10 days gives 2 weeks, and 40 days gives 2 months.
            if (days < 31) { return $"{Math.Ceiling((double)days / 7)} weeks ago"; }

            if (days < 365) { return $"{Math.Ceiling((double)days / 30)} months ago"; }

            if (days >= 365) { return $"{Math.Ceiling((double)days / 365)} years ago"; }

            return string.Empty;
        }
    }
}
