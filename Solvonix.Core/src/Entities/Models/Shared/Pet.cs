/*
 * A pet record whose string ids are resolved against lookup data the caller supplies.
 * GetPetBreedName finds the pet's type in a list by TypeId, then looks for the breed inside that
 * type's RelatedObjects by BreedId. The constructor sets the id fields to "0" and the three list
 * properties to empty lists, so a new pet starts with non-null collections. Clone gives a shallow
 * copy for editing.
 */
using Newtonsoft.Json;
using Solvonix.Core.Entities.Enums.Shared;
using System.Collections.Generic;
using System.Linq;

namespace Solvonix.Core.Entities.Models.Shared
{
    public class Pet
    {
        public string Id { get; set; }
        public string TypeId { get; set; }
        public string BreedId { get; set; }
        public string SecondaryBreedId { get; set; }
        public string ActivityId { get; set; }
        public string WeightId { get; set; }
        public int? WeightInLbs { get; set; }
        public string Name { get; set; }
        public string VetName { get; set; }
        public string ImageUrl { get; set; }
        public System.DateTime? Birthday { get; set; }
        public Enums.Shared.Gender Gender { get; set; }
        public bool Deceased { get; set; }
        public bool IsMemorialMode { get; set; }
        public bool CanShowMemorialMode { get; set; }
        public PetStatus Status { get; set; }
        public IEnumerable<string> Allergies { get; set; }
        public IEnumerable<string> Medications { get; set; }
        public IEnumerable<string> MedicalConditions { get; set; }
        [JsonProperty("genderId")] public int GenderId { get; set; }
        public string AllergiesList { get; set; }
        public string MedicalConditionsList { get; set; }
        public string MedicationsList { get; set; }
        public PhoneNumber VetPhone { get; set; }
        [JsonProperty("pet_reltio_master_id")] public int? PetReltioMasterId { get; set; }
        /// <summary>
        /// Ignored by JSON, so the raw image bytes are never serialized with the pet.
        /// </summary>
        [JsonIgnore] public byte[] PetRawImage { get; set; }
        [JsonProperty("updated_in_reltio")] public bool UpdatedInReltio { get; set; }

        /// <summary>
        /// TypeId starts as "0", so a fresh pet resolves a type only if the lookup list contains an
        /// entry whose id is "0".
        /// </summary>
        public Pet()
        {
            WeightId = "0";
            TypeId = "0";
            BreedId = "0";
            ActivityId = "0";
            Allergies = new List<string>();
            Medications = new List<string>();
            MedicalConditions = new List<string>();
        }

        public string GetPetBreedName(List<StaticDataObject> listOfPetTypes)
        {
            string breedName = null;
            StaticDataObject petType = GetPetType(listOfPetTypes);
            // A null type short-circuits to null. Otherwise SingleOrDefault returns null when no
            // breed matches, and throws if more than one related object has this BreedId.
            StaticDataObject petBreed = petType?.RelatedObjects.SingleOrDefault(x => x.Id == BreedId);

            breedName = petBreed?.Text;

            return breedName;
        }

        private StaticDataObject GetPetType(List<StaticDataObject> listOfPetTypes)
        {
            // Returns null when either the list or TypeId is null, so GetPetBreedName yields null
            // instead of searching.
            if (listOfPetTypes is null || TypeId is null)
            {
                return null;
            }

            return listOfPetTypes?.FirstOrDefault(x => x.Id == TypeId);
        }

        /// <summary>A copy to edit; lists and other objects it holds are shared with this pet.</summary>
        public Pet Clone()
        {
            return (Pet)MemberwiseClone();
        }
    }
}
