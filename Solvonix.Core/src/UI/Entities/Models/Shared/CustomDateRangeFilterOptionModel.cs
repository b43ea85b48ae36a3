namespace Solvonix.Core.UI.Entities.Models.Shared
{
    /// <summary>
    /// One choice of a date range filter: the text shown and the range sent to the service
    /// ("days=30", "year=2023").
    /// </summary>
    public class CustomDateRangeFilterOptionModel
    {
        public string DateRangeId { get; set; }

        public string Text { get; set; }
    }
}
