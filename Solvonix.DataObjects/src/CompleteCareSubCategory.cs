/*
 * Describes one care subcategory card: thumbnail, status flags, a two-line name, description, up
 * to two action buttons, its care items, reminder text, a food club summary and nutrition bonus
 * eligibility.
 */
using System.Collections.Generic;

namespace Solvonix.DataObjects
{
    public class CompleteCareSubCategory
    {
        public string Id { get; set; }
        /// <summary>
        /// A long here, while CompleteCareItem uses int for SortOrder.
        /// </summary>
        public long SortOrder { get; set; }
        public string ThumbnailUrl { get; set; }
        public bool ThumbnailHasBackground { get; set; }
        public bool HasRepeatDelivery { get; set; }
        public bool HasAlert { get; set; }
        public bool HasPetRecord { get; set; }
        public bool HasWholeHealthRecord { get; set; }
        public bool HasAppointment { get; set; }
        public string Name { get; set; }
        public string NameLine2 { get; set; }
        public string Description { get; set; }
        public string Button1Text { get; set; }
        /// <summary>
        /// Each button is described by text, action type and action Id. Only the first button has
        /// callout text.
        /// </summary>
        public CompleteCareButtonActionTypes Button1ActionType { get; set; }
        public string Button1ActionId { get; set; }
        public string Button1CalloutText { get; set; }
        public string Button2Text { get; set; }
        public CompleteCareButtonActionTypes Button2ActionType { get; set; }
        public string Button2ActionId { get; set; }
        /// <summary>
        /// The individual entries listed under this card.
        /// </summary>
        public List<CompleteCareItem> CompleteCareItems { get; set; }
        public string CareReminderText { get; set; }
        public FoodClubSummary FoodClubSummary { get; set; }
        public bool NutritionBonusEligible { get; set; }
    }
}
