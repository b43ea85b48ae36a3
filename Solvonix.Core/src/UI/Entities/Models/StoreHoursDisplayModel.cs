namespace Solvonix.Core.UI.Entities.Models
{
    /// <summary>
    /// One opening-hours row: a day range and a time range, and the same read aloud with a dash
    /// as " to " ("Mon-Fri" reads "Mon to Fri").
    /// </summary>
    public class StoreHoursDisplayModel
    {
        public StoreHoursDisplayModel(string days, string times, bool isHoliday)
        {
            Days = days;
            Times = times;
            IsHoliday = isHoliday;
            DaysAccessibilityText = days?.Replace("-", " to ");
            TimesAccessibilityText = times?.Replace("-", " to ");
        }

        public string Days { get; }
        public string Times { get; }
        public bool IsHoliday { get; }
        public string DaysAccessibilityText { get; }
        public string TimesAccessibilityText { get; }
    }
}
