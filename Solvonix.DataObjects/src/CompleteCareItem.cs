/*
 * Describes one care entry: sort order, Sku, date, flags for appointments, microchip,
 * vaccinations, health report, alert and repeat delivery, one action link, four text lines and
 * three expandable lines. Line1Text to Line3Text and every expandable line have a colour string.
 */
namespace Solvonix.DataObjects
{
    public class CompleteCareItem
    {
        public int SortOrder { get; set; }
        public string Sku { get; set; }
        /// <summary>
        /// Kept as text and not parsed here.
        /// </summary>
        public string Date { get; set; }
        public bool HasAppointment { get; set; }
        /// <summary>
        /// A flag, not a date.
        /// </summary>
        public bool NextAppointment { get; set; }
        public bool HasMicrochip { get; set; }
        public bool HasVaccinations { get; set; }
        public bool HasWholeHealthCheckReport { get; set; }
        public bool HasAlert { get; set; }
        public bool IsRepeatDelivery { get; set; }
        /// <summary>
        /// With ActionLinkText and ActionLinkId, this describes the entry's single action link.
        /// </summary>
        public CompleteCareButtonActionTypes ActionLinkActionType { get; set; }
        public string ActionLinkText { get; set; }
        public string ActionLinkId { get; set; }
        public string ThumbnailUrl { get; set; }
        public string Line1Text { get; set; }
        public string Line2Text { get; set; }
        public string Line3Text { get; set; }
        /// <summary>
        /// Has no matching colour property, unlike Line1Text to Line3Text.
        /// </summary>
        public string Line4Text { get; set; }
        public string ExpandableLine1Text { get; set; }
        public string ExpandableLine2Text { get; set; }
        public string ExpandableLine3Text { get; set; }
        /// <summary>
        /// Integer id tying the entry to a pet, shown alongside PetName.
        /// </summary>
        public int PetMasterId { get; set; }
        public string PetName { get; set; }
        public string Line1TextColor { get; set; }
        public string Line2TextColor { get; set; }
        public string Line3TextColor { get; set; }
        public string ExpandableLine1TextColor { get; set; }
        public string ExpandableLine2TextColor { get; set; }
        public string ExpandableLine3TextColor { get; set; }
    }
}
