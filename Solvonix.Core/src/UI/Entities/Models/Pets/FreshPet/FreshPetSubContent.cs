/*
 * Content block for a screen section with a header, body, image, button text and optional steps,
 * plus a flag to hide the button.
 */
using System.Collections.Generic;

namespace Solvonix.Core.UI.Entities.Models.Pets.FreshPet
{
    public class FreshPetSubContent
    {
        public string PrimaryHeader { get; set; }
        public string PrimaryBodyCopy { get; set; }
        public string ImageUrl { get; set; }
        public string PrimaryButtonText { get; set; }
        public List<FreshPetStep> Steps { get; set; }
        public bool HideButton { get; set; }
    }
}
