/*
 * One row of store hours that formats itself for display and maps its day names to numbers.
 * GetDaysText shows either a holiday date or a day range. GetTimesText parses the StartTime and
 * EndTime strings into clock text unless the row is closed. The day methods turn names into 0 for
 * Sunday through 6 for Saturday.
 */
using System;
using Solvonix.Core.Entities.Extensions;

namespace Solvonix.Core.Entities.Models.Shared
{
    public class StoreHours
    {
        public string StartDayOfWeek { get; set; }
        public string EndDayOfWeek { get; set; }
        public DateTime? Date { get; set; }
        public DateTime StartTimeUtc { get; set; }
        public DateTime EndTimeUtc { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public bool? IsHoliday { get; set; }
        public bool IsClosed { get; set; }

        public string GetDaysText()
        {
            // Holiday rows use Date instead of the day names, giving the weekday name, the date as
            // MM/dd, then "(Holiday Hours)". A holiday row with no Date yields null.
            if (IsHoliday.GetValueOrDefault() is true)
            {
                if (Date == null)
                    return null;

                return $"{Date.Value.DayOfWeek.ToString()} {Date:MM/dd} (Holiday Hours)";
            }

            // Days compare case-insensitively, so "Monday" and "MONDAY" collapse to a single
            // StartDayOfWeek value, while different days give "Monday - Friday". StartDayOfWeek
            // must not be null on this path.
            return StartDayOfWeek.Equals(EndDayOfWeek, StringComparison.CurrentCultureIgnoreCase) ? StartDayOfWeek : StartDayOfWeek + " - " + EndDayOfWeek;
        }

        public string GetTimesText()
        {
            // Closed rows skip parsing. Otherwise both strings must parse as DateTimeOffset, and a
            // parse failure throws. For example, 09:00 and 17:30 print as "9:00 AM - 5:30 PM" in a
            // culture whose tt designators are AM and PM.
            return IsClosed ? "CLOSED" : $"{GetStartTime():h:mm tt} - {GetEndTime():h:mm tt}";
        }

        public int StartDayAsInteger()
        {
            return DayStringToInt(StartDayOfWeek);
        }

        public int EndDayAsInteger()
        {
            return DayStringToInt(EndDayOfWeek);
        }

        private int DayStringToInt(string day)
        {
            if (day.IsBlank())
                return -1;

            // ToUpper uses the current culture. Unknown names, such as abbreviations, fall through
            // to -1, the same value returned for blank input.
            switch (day.ToUpper())
            {
                case "SUNDAY":
                    return 0;
                case "MONDAY":
                    return 1;
                case "TUESDAY":
                    return 2;
                case "WEDNESDAY":
                    return 3;
                case "THURSDAY":
                    return 4;
                case "FRIDAY":
                    return 5;
                case "SATURDAY":
                    return 6;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// The DateTime property keeps the parsed clock time as written and drops the offset rather
        /// than converting it.
        /// </summary>
        private DateTime GetStartTime() => DateTimeOffset.Parse(StartTime).DateTime;

        private DateTime GetEndTime() => DateTimeOffset.Parse(EndTime).DateTime;
    }
}
