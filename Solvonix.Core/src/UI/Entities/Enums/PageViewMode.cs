namespace Solvonix.Core.UI.Entities.Enums
{
    public enum PageViewMode
    {
        /// <summary>
        /// directly from shop pal rewards - click -> add address page 
        /// </summary>
        Add,
        /// <summary>
        /// Same as Add, but opened from guest checkout.
        /// </summary>
        AddFromGuestCheckout,
        Edit,

        /// <summary>
        /// shop pal rewards - click on pets -> 
        /// </summary>
        Select,

        /// <summary>
        /// Edit opened from a Services tile. Each tile has its own value.
        /// </summary>
        EditFromServicesDogTrainingTile,

        EditFromServicesGroomingTile,

        EditFromProfile
    }
}
