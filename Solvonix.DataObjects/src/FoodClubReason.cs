/*
 * Supplies fixed display content explaining why purchases might be missing: a title, an account
 * number, and three reasons, each with an image URL and a list of text lines. GetStaticData builds
 * a new instance with new lists on every call, so a caller can change the lists without affecting
 * anyone else. Until GetStaticData or a caller fills them, all properties are null.
 */
using System.Collections.Generic;

namespace Solvonix.DataObjects
{
    public class FoodClubReason
    {
        /// <summary>
        /// Token stored in PalsNumber and written into the third reason's text, so a caller can
        /// search for it and replace it with the real account number.
        /// </summary>
        public const string PALS_PLACEHOLDER = "PALS_PLACEHOLDER";
        public string Title { get; set; } = null;
        public string PalsNumber { get; set; } = null;
        public string ReasonOneImageUrl { get; set; } = null;
        public List<string> ReasonOneText { get; set; } = null;
        public string ReasonTwoImageUrl { get; set; } = null;
        public List<string> ReasonTwoText { get; set; } = null;
        public string ReasonThreeImageUrl { get; set; } = null;
        public List<string> ReasonThreeText { get; set; } = null;

        // This could be abstracted to an external json file that we download on app start. Since this data is fixed, we don't need to do it
        public static FoodClubReason GetStaticData()
        {
            // The interpolated line below is evaluated once, here, so it holds the placeholder
            // text itself. Setting PalsNumber on the result later does not change that line.
            string palsNumber = PALS_PLACEHOLDER;
            // The image URLs are empty strings, not null. In each text list the first entry is a
            // short heading and the longer lines follow. The last sentence of the third list is
            // split across its final two entries.
            return new FoodClubReason
                   {
                       Title = "Here are a few reasons you might not be seeing all your purchases.",
                       PalsNumber = palsNumber,
                       ReasonOneImageUrl = "",
                       ReasonOneText = new List<string> { "Give it a day", "It may take up to a day to see your purchases." },
                       ReasonTwoImageUrl = "",
                       ReasonTwoText = new List<string>
                                       {
                                           "Qualifying Bag of Food",
                                           "Retroactive qualifying purchases are only given 7 days prior to activating your Nutrition Bonus. " + 
                                           "Older purchases are not eligible."
                                       },
                       ReasonThreeImageUrl = "",
                       ReasonThreeText = new List<string>
                                         {
                                             "Multiple Accounts",
                                             "You might have different Pals Rewards accounts. ",
                                             $"You're currently logged in with Pals Rewards account #{palsNumber}",
                                             "If this doesn’t match the Pals Rewards account number associated with your purchases, please",
                                             "update your Pals Rewards number here."
                                         }
                   };
        }
    }
}
