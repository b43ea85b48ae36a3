namespace Solvonix.Core.Entities.Models.CompleteCare
{
    /// <summary>
    /// One row of a care subcategory: its text lines and their colors, the thumbnail, the action
    /// link text and what kind of item it is (repeat delivery, prescription diet or medicine,
    /// microchip).
    /// </summary>
    public class CompleteCareItem
    {
        public bool HasMicrochip { get; set; }
        public bool IsRepeatDelivery { get; set; }
        public bool IsRxDiet { get; set; }
        public bool IsRxMedicine { get; set; }
        public string ActionLinkText { get; set; }
        public string ThumbnailUrl { get; set; }
        public string Line1Text { get; set; }
        public string Line2Text { get; set; }
        public string Line3Text { get; set; }
        public string Line4Text { get; set; }
        public string ExpandableLine1Text { get; set; }
        public string ExpandableLine2Text { get; set; }
        public string ExpandableLine3Text { get; set; }
        public string Line1TextColor { get; set; }
        public string Line2TextColor { get; set; }
        public string Line3TextColor { get; set; }
        public string ExpandableLine1TextColor { get; set; }
        public string ExpandableLine2TextColor { get; set; }
        public string ExpandableLine3TextColor { get; set; }
    }
}
