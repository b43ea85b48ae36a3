/*
 * Models a store as Json.NET reads it, plus the logic that turns its weekly and holiday hours into
 * an open or closed status. Store and StoreListing keep position only in a Coordinates object,
 * reached through ignored pass-through properties, so it is serialized once. A StoreHours array
 * goes to IsStoreClosed, which checks holiday entries dated today before weekly ranges and returns
 * the first entry that applies; GetStatusTextForStore turns that into "Closed", "Open until …" or
 * an empty string.
 */
using System;
using System.Linq;
using Newtonsoft.Json;

namespace Solvonix.DataObjects
{
    public class Store : ICachedEntity<string>
    {
        /// <summary>
        /// Key returned by the explicit ICachedEntity&lt;string&gt;.Id, so every Store caches under
        /// the same id.
        /// </summary>
        public const string StaticStoreId = "StoreId";

        public int Id { get; set; }
        public int Physical_Store_Id { get; set; }
        public string Title { get; set; }
        public string TypeTitle
        {
            get
            {
                // Only Unleashed stores get a prefixed title, e.g. "Unleashed by Solvonix"; every
                // other type yields "Solvonix".
                var typeTitle = "Solvonix";
                string storeTypeName = StoreType.ToString();
                if (storeTypeName.ToLower() == StoreType.Unleashed.ToString().ToLower())
                    typeTitle = $"{storeTypeName} by Solvonix";
                else
                    typeTitle = "Solvonix";

                return typeTitle;
            }
        }
        public string PinColor { get; set; }
        public Asset StoreLogo { get; set; }
        public decimal Distance { get; set; }
        public bool Online_Grooming_Enabled { get; set; }
        [JsonProperty("quavilia_enabled")]
        public bool IsQuaviLiaEnabled { get; set; }
        [JsonProperty("bopus_capable")]
        public bool BopusCapable { get; set; }
        [JsonProperty("bopus_enabled")]
        public bool BopusEnabled { get; set; }

        public bool CanOrderBopus { get; set; }

        public string BopusProductSku { get; set; }
        public string Availability { get; set; }

        public bool HasBopusProductSku => !string.IsNullOrEmpty(BopusProductSku);

        [JsonProperty("curbside_enabled")]
        public bool CurbsideEnabled { get; set; }

        [JsonProperty("vetspire_location_type")]
        public string VetspireLocationType { get; set; }

        [JsonProperty("vetspire_location_id")]
        public int VetspireLocationId { get; set; }
        public Address Address { get; set; }
        /// <summary>
        /// Initialised here so Latitude and Longitude work on a new Store; assigning null to
        /// Coordinates makes them throw.
        /// </summary>
        public Coordinates Coordinates { get; set; } = new Coordinates();
        /// <summary>
        /// Ignored by Json.NET so the value is written only once, inside Coordinates.
        /// </summary>
        [JsonIgnore]
        public double Latitude
        {
            get
            {
                return Coordinates.Latitude;
            }
            set
            {
                Coordinates.Latitude = value;
            }
        }

        [JsonIgnore]
        public double Longitude
        {
            get
            {
                return Coordinates.Longitude;
            }
            set
            {
                Coordinates.Longitude = value;
            }
        }

        public StoreHours[] StoreHours { get; set; }

        public StoreHours[] GroomingSalonHours { get; set; }

        /// <summary>
        /// Null when no hours are set, which keeps IsStoreClosed from enumerating a null array.
        /// </summary>
        public string GetStatusTextForStore()
        {
            var hours = StoreHours;
            if(hours == null)
            {
                return null;
            }

            return hours.GetStatusTextForStore();
        }

        /// <summary>
        /// Asks for the spoken form, e.g. "Open until 9 p.m." instead of "Open until 9:00PM".
        /// </summary>
        public string GetAccessibleStatusTextForStore()
        {
            var hours = StoreHours;
            if (hours == null)
            {
                return null;
            }

            return hours.GetStatusTextForStore(true);
        }

        public Properties[] Services { get; set; }
        public bool IsMyStore { get; set; }
        public StoreType StoreType { get; set; }
        public string MytimeId { get; set; }
        public DateTime DateLastCached { get; set; }
        /// <summary>
        /// Separate from the int Id: the getter always returns StaticStoreId and the setter
        /// discards its value.
        /// </summary>
        string ICachedEntity<string>.Id
        {
            get
            {
                return StaticStoreId;
            }
            set
            {

            }
        }
    }

    public class StoreHours
    {
        public string StartDayOfWeek { get; set; }
        public string EndDayOfWeek { get; set; }
        public DateTime? Date { get; set; }
        public DateTime StartTimeUtc { get; set; }
        public DateTime EndTimeUtc { get; set; }
        public bool IsHoliday { get; set; }
        public bool IsClosed { get; set; }

        /// <summary>
        /// Holiday entries give the day name, the date as MM/dd and a Holiday Hours label, or null
        /// without a Date; other entries give one day when start and end match ignoring case, else
        /// a range such as "Monday - Friday". StartDayOfWeek must be non-null for non-holiday
        /// entries.
        /// </summary>
        public string GetDaysText()
        {
            if (IsHoliday)
            {
                if (!Date.HasValue)
                {
                    return null;
                }

                return Date.Value.DayOfWeek + " " + Date.Value.ToString("MM/dd") + " (Holiday Hours)";
            }

            if (StartDayOfWeek.Equals(EndDayOfWeek, StringComparison.CurrentCultureIgnoreCase))
            {
                return StartDayOfWeek;
            }

            return StartDayOfWeek + " - " + EndDayOfWeek;
        }

        /// <summary>
        /// Only the time parts are formatted, e.g. "9:00 AM - 9:00 PM"; the AM/PM text comes from
        /// the current culture.
        /// </summary>
        public string GetTimesText()
        {
            if (IsClosed)
            {
                return "CLOSED";
            }

            return StartTimeUtc.ToString("h:mm tt") + " - " + EndTimeUtc.ToString("h:mm tt");
        }

        public int StartDayAsInteger()
        {
            return DayStringToInt(StartDayOfWeek);
        }

        public int EndDayAsInteger()
        {
            return DayStringToInt(EndDayOfWeek);
        }

        /// <summary>
        /// Uses System.DayOfWeek numbering, Sunday 0 through Saturday 6, so results compare
        /// directly with (int)now.DayOfWeek in IsStoreClosed; null, empty or unknown names give -1.
        /// </summary>
        private int DayStringToInt(string day)
        {
            if (!string.IsNullOrEmpty(day))
            {
                switch (day.ToUpper())
                {
                    case "SUNDAY": return 0;
                    case "MONDAY": return 1;
                    case "TUESDAY": return 2;
                    case "WEDNESDAY": return 3;
                    case "THURSDAY": return 4;
                    case "FRIDAY": return 5;
                    case "SATURDAY": return 6;
                }
            }

            return -1;
        }
    }

    public static class StoreHoursExtension
    {
        public static Tuple<bool, StoreHours> IsStoreClosed(this StoreHours[] hours)
        {
            var now = DateTime.Now;
            // Sorting on IsHoliday descending puts holiday entries first and keeps array order
            // within each group, so a holiday dated today wins over the weekly entry for that
            // weekday. hours must not be null.
            foreach (var hourEntry in hours.OrderByDescending(h => h.IsHoliday))
            {
                if (hourEntry.IsHoliday)
                {
                    if (hourEntry.Date.HasValue)
                    {
                        if (now.Year == hourEntry.Date.Value.Year
                         && now.Month == hourEntry.Date.Value.Month
                         && now.Day == hourEntry.Date.Value.Day)
                        {
                            if (hourEntry.IsClosed)
                            {
                                return new Tuple<bool, StoreHours>(true, hourEntry);
                            }

                            // Compares the time of day, including minutes.
                            return new Tuple<bool, StoreHours>((now.TimeOfDay < hourEntry.StartTimeUtc.TimeOfDay || now.TimeOfDay >= hourEntry.EndTimeUtc.TimeOfDay), hourEntry);
                        }
                    }
                }

                int day = (int)now.DayOfWeek;
                // A Monday-to-Sunday entry (1 to 0) matches every day; otherwise today must lie in
                // the inclusive range, e.g. Monday-Friday is 1..5, so Wednesday (3) matches and
                // Saturday (6) does not.
                if ((hourEntry.StartDayAsInteger() == 1 && hourEntry.EndDayAsInteger() == 0)
                    || (day >= hourEntry.StartDayAsInteger() && day <= hourEntry.EndDayAsInteger()))
                {
                    // Closed before the start time or from the end time on: with 9:00 AM to 9:00
                    // PM hours, 8:59 AM and 9:00 PM count as closed, 8:59 PM as open.
                    return new Tuple<bool, StoreHours>((now.TimeOfDay < hourEntry.StartTimeUtc.TimeOfDay || now.TimeOfDay >= hourEntry.EndTimeUtc.TimeOfDay), hourEntry);
                }
            }

            // No entry applies today: reported as open with no entry, which GetStatusTextForStore
            // turns into an empty string.
            return new Tuple<bool, StoreHours>(false, null);
        }

        public static string GetStatusTextForStore(this StoreHours[] hours, bool accessibleText = false)
        {
            var closed = hours.IsStoreClosed();
            if (closed.Item1)
            {
                return "Closed";
            }

            if (closed.Item2 == null)
            {
                return string.Empty;
            }

            if (accessibleText)
            {
                // "h mm tt" gives e.g. "9 00 PM"; dropping " 00 " yields "9 PM", then "9 p.m.",
                // while 9:30 PM becomes "9 30 p.m.". The designator swap only applies where the
                // culture writes AM and PM.
                return $"Open until {closed.Item2.EndTimeUtc.ToString("h mm tt")}".Replace(" 00 ", " ").Replace("AM", "a.m.").Replace("PM", "p.m.");
            }
            // No space before the designator, e.g. "Open until 9:00PM".
            return $"Open until {closed.Item2.EndTimeUtc.ToString("h:mmtt")}";
        }
    }

    /// <summary>
    /// Lighter store record for listings, with the same Coordinates pass-through and BOPUS fields
    /// as Store but no hours, services or cache key.
    /// </summary>
    public class StoreListing
    {
        public int Id { get; set; }
        public int Physical_Store_Id { get; set; }
        public string Title { get; set; }
        public string PinColor { get; set; }
        public Asset StoreLogo { get; set; }
        public Address Address { get; set; }
        public Coordinates Coordinates { get; set; } = new Coordinates();
        public decimal Distance { get; set; }

        [JsonIgnore]
        public double Latitude
        {
            get
            {
                return Coordinates.Latitude;
            }
            set
            {
                Coordinates.Latitude = value;
            }
        }

        [JsonIgnore]
        public double Longitude
        {
            get
            {
                return Coordinates.Longitude;
            }
            set
            {
                Coordinates.Longitude = value;
            }
        }

        public StoreType StoreType { get; set; }
        public string MyTimeId { get; set; }
        public bool OnlineGroomingEnabled { get; set; }

        public bool BopusEnabled { get; set; }

        public bool CanOrderBopus { get; set; }

        public string BopusProductSku { get; set; }
        public string Availability { get; set; }

        public bool HasBopusProductSku => !string.IsNullOrEmpty(BopusProductSku);
    }

    public class Coordinates
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}
