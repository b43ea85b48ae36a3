/*
 * View model for one pet's prescription screen. It holds the pet's identity and image, the
 * prescriptions grouped into summaries, and flags for whether prescriptions or pets exist. It also
 * holds three numbered sets of load-screen content.
 */
using Solvonix.Core.Entities.Enums.Prescriptions;
using System.Collections.Generic;

namespace Solvonix.Core.Entities.Models.Prescriptions
{
    public class MyPrescription
    {
        public string Id { get; set; }
        public string PetMasterId { get; set; }
        public string PetName { get; set; }
        public string ImageUrl { get; set; }
        public List<PrescriptionsSummary> Prescriptions { get; set; }

        /// <summary>
        /// These two flags are set independently of the Prescriptions list, so an empty or null
        /// list does not by itself clear HasPrescriptions.
        /// </summary>
        public bool HasPrescriptions { get; set; }
        public bool HasPets { get; set; }

        /// <summary>
        /// Each numbered block below has a title, description, button text, action type and action
        /// id, and the action id is read according to its action type.
        /// </summary>
        public string LoadScreenImageUrl { get; set; }
        public string LoadScreen1TitleText { get; set; }
        public string LoadScreen1DescriptionText { get; set; }
        public string LoadScreenButton1Text { get; set; }
        public PrescriptionActionType LoadScreenButton1ActionType { get; set; }
        public string LoadScreenButton1ActionId { get; set; }

        public string LoadScreen2TitleText { get; set; }
        public string LoadScreen2DescriptionText { get; set; }
        public string LoadScreenButton2Text { get; set; }
        public PrescriptionActionType LoadScreenButton2ActionType { get; set; }
        public string LoadScreenButton2ActionId { get; set; }

        public string LoadScreen3TitleText { get; set; }
        public string LoadScreen3DescriptionText { get; set; }
        public string LoadScreenButton3Text { get; set; }
        public PrescriptionActionType LoadScreenButton3ActionType { get; set; }
        public string LoadScreenButton3ActionId { get; set; }
    }
}
