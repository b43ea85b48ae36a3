/*
 * Converts a pet record that stores its birthday as a month name and a numeric year into a Pet,
 * filling in defaults when parsing fails or fields are missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

namespace Solvonix.DataObjects
{
    public class FoodCoachPetData
    {
        public string Name { get; set; }
        public string BirthdayMonth { get; set; }
        public int BirthdayYear { get; set; }
        public string PrimaryBreed { get; set; }
        public string Gender { get; set; }

        public Pet ToPet(List<StaticDataObject> breedList)
        {
            DateTime birthday;
            // Builds text such as "2019-March-01" from year 2019 and month "March". Because of the
            // invariant culture and the MMMM pattern, the month must be a full English month name.
            string birthdayText = string.Format("{0}-{1}-01", this.BirthdayYear, this.BirthdayMonth);
            try
            {
                birthday = DateTime.ParseExact(birthdayText, "yyyy-MMMM-dd", CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                // Any month or year that will not parse, including a null month, falls back to
                // today's date instead of throwing.
                birthday = DateTime.Today;
            }
            Pet pet = new Pet()
            {
                Name = this.Name,
                Birthday = birthday,
                BreedId = breedList?.FirstOrDefault(x => x.Text == "Unknown")?.Id ?? "",
                Gender = Solvonix.DataObjects.Gender.Unknown
            };
            Gender result;
            // This overload is case-sensitive. A null or unmatched string keeps Gender.Unknown.
            if (Enum.TryParse<Gender>(this.Gender, out result))
                pet.Gender = result;
            if (!string.IsNullOrEmpty(this.PrimaryBreed))
                pet.BreedId = this.PrimaryBreed;
            return pet;
        }
    }
}
