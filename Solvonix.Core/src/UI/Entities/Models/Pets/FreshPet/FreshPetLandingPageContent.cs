/*
 * Gathers the landing page content in one object: header, body and button copy, background images,
 * the zip code prompt texts, the ViableZipCodes list, the invalid zip code message, sub-sections,
 * FAQ entries, quiz questions and a ready-to-view section. FAQ entries are kept as plain
 * FreshPetFAQContent, without the expansion state that FreshPetFAQItem adds. No logic runs here,
 * and every list is null until something assigns it.
 */
using System.Collections.Generic;

namespace Solvonix.Core.UI.Entities.Models.Pets.FreshPet
{
    public class FreshPetLandingPageContent
    {
        public string PrimaryHeader { get; set; }

        public string PrimaryBodyCopy { get; set; }

        public string PrimaryButtonText { get; set; }

        public FreshPetInvalidZipcodeContent PrimaryInvalidZipcodeMessage { get; set; }

        public string PrimaryBackgroundImage { get; set; }

        public string SecondaryBackgroundImage { get; set; }

        public string PrimaryZipcodeHeader { get; set; }

        public string PrimaryZipcodeText { get; set; }

        public List<string> ViableZipCodes { get; set; }

        public List<FreshPetSubContent> SubContent { get; set; }

        public List<FreshPetFAQContent> Faq { get; set; }

        public List<FreshPetQuestion> Questions { get; set; }

        public FreshPetSubContent ReadyToViewContent { get; set; }
    }
}
