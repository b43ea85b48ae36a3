/*
 * Describes one quiz question: its line texts, images, answer options, an optional explanation
 * with a flag for showing it, and the popup texts that go with BlockableAnswers.
 */
using System.Collections.Generic;

namespace Solvonix.Core.UI.Entities.Models.Pets.FreshPet
{
    public class FreshPetQuestion
    {
        public string BottomText { get; set; }

        /// <summary>
        /// This is typed object, so == compares references; use Equals to compare two ids.
        /// </summary>
        public object Id { get; set; }

        public string Type { get; set; }

        public string Line1Text { get; set; }

        public string Line2Text { get; set; }

        public string ImageUrl1 { get; set; }

        public string ImageUrl2 { get; set; }

        public List<FreshPetQuestionOption> Options { get; set; }

        public string WhyDoWeAskTitle { get; set; }

        public string WhyDoWeAskText { get; set; }

        public bool ShowsWhyDoWeAskThis { get; set; }

        public List<string> BlockableAnswers { get; set; }

        public string BlockedSelectionsPopupTitleText { get; set; }

        public string BlockedSelectionsPopupText { get; set; }
    }
}
