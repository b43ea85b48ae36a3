using System.Collections.Generic;
using System.Linq;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Models.Shared;
using Solvonix.Core.UI.Entities.Models.Pets;

namespace Solvonix.Core.UI.Entities.Helpers
{
    public static class PetUIHelper
    {
        /// <summary>
        /// The pet as its profile shows it. The weight reads as the dog or cat range whose lower
        /// bound equals WeightInLbs, otherwise as "N lbs."; only dogs show a secondary breed.
        /// Completeness arrives as a percentage: 75 gives 0.75 and "75%". The editor
        /// (isEditPet) also gets the exact weight to edit.
        /// </summary>
        public static PetDisplayModel GetPetDisplayModel(List<StaticDataObject> petTypes, Pet pet, string breed, string secondaryBreed, bool isEditPet = false, bool isRxPet = false)
        {
            var isDog = petTypes.IsDog(pet.TypeId);
            var isDogOrCat = petTypes.IsDogOrCat(pet.TypeId);
            var weightOptions = isDog ? StaticDataObjectExtensions.DogWeightOptions : StaticDataObjectExtensions.CatWeightOptions;
            var weightOption = isDogOrCat && pet.WeightInLbs.HasValue
                ? weightOptions.FirstOrDefault(w => w.Id == pet.WeightInLbs.ToString())
                : null;
            var completeness = pet.Status?.Completeness ?? 0;

            return new PetDisplayModel
            {
                Id = pet.Id,
                Name = pet.Name,
                ImageUrl = pet.ImageUrl,
                PetType = petTypes?.FirstOrDefault(t => t.Id == pet.TypeId)?.Text,
                Breed = breed,
                SecondaryBreed = secondaryBreed,
                Birthday = pet.Birthday?.ToShortDateString(),
                Gender = pet.Gender,
                WeightText = weightOption?.Text ?? $"{pet.WeightInLbs} lbs.",
                ExactWeightInLbs = isEditPet ? pet.WeightInLbs?.ToString() : null,
                IsWeightLevelVisible = isDogOrCat,
                IsSecondaryBreedTypeVisible = isDog,
                IsRxPet = isRxPet,
                ProfileCompleteness = completeness / 100,
                ProfileCompletenessText = completeness.ToString("F0") + "%"
            };
        }

        /// <summary>
        /// A weight range read aloud with its dash as " to "; no text gives an empty string.
        /// </summary>
        public static string GetWeightLevelAccessibilityText(string weightText) => weightText?.Replace("-", " to ") ?? string.Empty;
    }
}
