/*
 * Carries quiz state between screens: the questions, the answers gathered so far, the current
 * Position, zip code data and the pet selection. The parameterless constructor starts with empty
 * answer and zip code lists and blank invalid-zip content, leaving Questions null. The content
 * constructor takes its questions, zip codes and display content from a landing page instead.
 */
using System;
using System.Collections.Generic;

namespace Solvonix.Core.UI.Entities.Models.Pets.FreshPet
{

    public class FreshPetQuizParameter
    {
        public DateTime? LastInstance { get; set; }
        public bool HasAnotherPet { get; set; }
        public List<string> ViableZipCodes { get; set; }
        public string ZipCode { get; set; }
        public FreshPetInvalidZipcodeContent InvalidZipCodeContent { get; set; }
        /// <summary>
        /// Index of the current question; both constructors start it at 0.
        /// </summary>
        public int Position { get; set; }
        public string SelectedPetId { get; set; }
        public Solvonix.Core.Entities.Models.Shared.Pet CurrentPet { get; set; }
        public List<FreshPetQuestion> Questions { get; set; }
        public List<FreshPetQuizAnswer> Answers { get; set; }
        public string PrimaryBackgroundImage { get; set; }
        public bool NavigatedFromPetSelection { get; set; }
        public FreshPetSubContent ReadyToViewContent { get; set; }
        public List<Solvonix.Core.Entities.Models.Shared.Pet> AvailablePets { get; set; }

        public FreshPetQuizParameter()
        {
            Position = 0;
            Answers = new List<FreshPetQuizAnswer>();
            ViableZipCodes = new List<string>();
            InvalidZipCodeContent = new FreshPetInvalidZipcodeContent
            {
                Title = string.Empty,
                Content = string.Empty
            };
        }

        public FreshPetQuizParameter(FreshPetLandingPageContent content)
        {
            Position = 0;
            Questions = content.Questions;
            Answers = new List<FreshPetQuizAnswer>();
            // The quiz's primary background is taken from the landing page's secondary background
            // image, not its primary one.
            PrimaryBackgroundImage = content.SecondaryBackgroundImage;
            ReadyToViewContent = content.ReadyToViewContent;
            // These are the content's own list and object references, so they are shared with the
            // landing page content and are null if the content's are.
            ViableZipCodes = content.ViableZipCodes;
            InvalidZipCodeContent = content.PrimaryInvalidZipcodeMessage;
        }
    }
}
