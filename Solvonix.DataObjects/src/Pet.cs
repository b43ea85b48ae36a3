/*
 * Models a pet profile whose type, breed and weight are stored as ids, which the helper methods
 * resolve against a caller-supplied list of StaticDataObject pet types. Each type in that list
 * carries its breeds in RelatedObjects. The private type lookup feeds the type and breed names and
 * the dog and cat checks, and through those the weight label, the size bucket titles and the life
 * stage. Allergies, medications and medical conditions are kept both as lists and as comma
 * strings: ParseApiValues copies the strings into the lists, and SetApiValues copies non-empty
 * lists back. IsValidRx checks that the fields it needs are filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;

namespace Solvonix.DataObjects;

public class Pet
{
    /// <summary>
    /// Ids start as "0" and the three lists start empty. This lets SetApiValues, which calls Any()
    /// on each list, work on a fresh instance; it throws if a list is later set to null.
    /// </summary>
    public Pet()
    {
        this.WeightId = "0";
        this.TypeId = "0";
        this.BreedId = "0";
        this.ActivityId = "0";
        this.Allergies = new List<string>();
        this.Medications = new List<string>();
        this.MedicalConditions = new List<string>();
    }

    public string ActivityId { get; set; }

    public DateTime? Birthday { get; set; }

    public string BreedId { get; set; }
    
    /// <summary>
    /// Optional second breed. GetPetBreedAndSecondBreedName treats an empty value or "-1" as no
    /// second breed.
    /// </summary>
    public string SecondaryBreedId { get; set; }

    public string Id { get; set; }

    /// <summary>
    /// Json.NET reads and writes this under the snake_case key given in the attribute, and the
    /// property below works the same way.
    /// </summary>
    [JsonProperty("pet_reltio_master_id")]
    public int? PetReltioMasterId { get; set; }

    [JsonProperty("updated_in_reltio")]
    public bool UpdatedInReltio { get; set; }

    public string ImageUrl { get; set; }

    public string Name { get; set; }

    public PetStatus Status { get; set; }

    public bool ShouldDeserializeStatus()
    {
        return false;
    }

    public string TypeId { get; set; }

    public string VetName { get; set; }

    public PhoneNumber VetPhone { get; set; }

    /// <summary>
    /// Weight in pounds. A null or negative value leaves GetDogCatWeightText at its "Medium"
    /// default.
    /// </summary>
    public int? WeightInLbs { get; set; }

    /// <summary>
    /// GetDogCatWeightClassFromWeightId matches this id against the weight-level list.
    /// </summary>
    public string WeightId { get; set; }

    public Gender Gender { get; set; }

    public IEnumerable<string> Allergies { get; set; }

    public IEnumerable<string> Medications { get; set; }

    public IEnumerable<string> MedicalConditions { get; set; }

    /// <summary>
    /// Each tuple holds the label, the range text, and the inclusive lower and upper bounds in
    /// pounds. The ranges cover every non-negative int without gaps, so a lookup by weight always
    /// finds one row. The getter builds a new list on every access.
    /// </summary>
    public static List<Tuple<string, string, int, int>> DogWeightOptions =>
        new List<Tuple<string, string, int, int>>
        {
            new Tuple<string, string, int, int>("Extra Small","0-10", 0, 10),
            new Tuple<string, string, int, int>("Small","11-25", 11, 25),
            new Tuple<string, string, int, int>("Medium","26-50", 26, 50),
            new Tuple<string, string, int, int>("Large","51-80", 51, 80),
            new Tuple<string, string, int, int>("Extra Large","81+", 81, int.MaxValue)
        };

    /// <summary>
    /// Same layout as the dog table with lighter bounds. For example, 12 lbs falls in Medium (11 to
    /// 15) here but in Small (11 to 25) for a dog.
    /// </summary>
    public static List<Tuple<string, string, int, int>> CatWeightOptions =>
        new List<Tuple<string, string, int, int>>
        {
            new Tuple<string, string, int, int>("Extra Small","0-5", 0, 5),
            new Tuple<string, string, int, int>("Small","6-10", 6, 10),
            new Tuple<string, string, int, int>("Medium","11-15", 11, 15),
            new Tuple<string, string, int, int>("Large","16-19", 16, 19),
            new Tuple<string, string, int, int>("Extra Large","20+", 20, int.MaxValue)
        };

    /// <summary>
    /// Returns the first type whose Id equals TypeId. Returns null when the list or TypeId is null
    /// or when nothing matches.
    /// </summary>
    private StaticDataObject GetPetType(List<StaticDataObject> listOfPetTypes)
    {
        StaticDataObject staticDataObject = null;
        if (listOfPetTypes != null && TypeId != null && listOfPetTypes != null)
        {
            staticDataObject = listOfPetTypes?.FirstOrDefault(x => x.Id == TypeId);
        }
        return staticDataObject;
    }

    public string GetPetTypeName(List<StaticDataObject> listOfPetTypes)
    {
        return GetPetType(listOfPetTypes)?.Text;
    }

    /// <summary>
    /// Looks up BreedId among the matched type's RelatedObjects. SingleOrDefault throws if two
    /// breeds share that id, and the result is null when the type or the breed is not found.
    /// </summary>
    public string GetPetBreedName(List<StaticDataObject> listOfPetTypes)
    {
        var petType = GetPetType(listOfPetTypes);
        var breed = petType?.RelatedObjects.SingleOrDefault(x => x.Id == BreedId);
        return breed?.Text;
    }

    /// <summary>
    /// Starts from the primary breed name. When SecondaryBreedId is set and is not "-1", it appends
    /// a comma and the second breed's name with no space, e.g. "A,B".
    /// </summary>
    public string GetPetBreedAndSecondBreedName(List<StaticDataObject> listOfPetTypes)
    {
        string petBreedAndSecondBreedName = null;

        var petType = GetPetType(listOfPetTypes);
        var breed = petType?.RelatedObjects.SingleOrDefault(x => x.Id == BreedId);
        petBreedAndSecondBreedName = breed?.Text;

        if (!string.IsNullOrEmpty(SecondaryBreedId) && SecondaryBreedId != "-1")
        {
            var petBreed = GetPetType(listOfPetTypes);
            var secondBreed = petBreed?.RelatedObjects.SingleOrDefault(x => x.Id == SecondaryBreedId);
            petBreedAndSecondBreedName = petBreedAndSecondBreedName + "," + secondBreed?.Text;
        }

        return petBreedAndSecondBreedName;
    }

    /// <summary>
    /// True when the lowercased type name is contained in "dog", so "Dog" matches. False when the
    /// list is null or the type is not found.
    /// </summary>
    public bool IsDog(List<StaticDataObject> listOfPetTypes)
    {
        var isDog = false;
        if (listOfPetTypes != null)
        {
            var petTypeName = GetPetTypeName(listOfPetTypes);
            if (petTypeName != null) isDog = "dog".Contains(petTypeName.ToLower());
        }

        return isDog;
    }

    /// <summary>
    /// Same test as IsDog, made against "cat".
    /// </summary>
    public bool IsCat(List<StaticDataObject> listOfPetTypes)
    {
        var isCat = false;
        if (listOfPetTypes != null)
        {
            var petTypeName = GetPetTypeName(listOfPetTypes);
            if (petTypeName != null) isCat = "cat".Contains(petTypeName.ToLower());
        }

        return isCat;
    }

    /// <summary>
    /// Gives the same text as GetPetTypeName, through a Where and a Select over the list.
    /// </summary>
    public string GetPetType_Depricated(List<StaticDataObject> listOfPetTypes)
    {
        string petType = null;
        if (listOfPetTypes != null && TypeId != null && listOfPetTypes != null)
        {
            petType = listOfPetTypes?.Where(b => b.Id == TypeId).Select(b => b.Text).FirstOrDefault();
        }
        return petType;
    }

    /// <summary>
    /// Tests whether the lowercased type name is a substring of "dog, cat", so both "Dog" and "Cat"
    /// give true. The weight label, the weight-class lookup and the life stage all gate on this
    /// check.
    /// </summary>
    public bool IsDogOrCat(List<StaticDataObject> listOfPetTypes)
    {
        var isDogOrCat = false;
        if (listOfPetTypes != null)
        {
            var petTypeName = GetPetTypeName(listOfPetTypes);

            if (petTypeName != null) isDogOrCat = "dog, cat".Contains(petTypeName.ToLower());
        }

        return isDogOrCat;
    }

    /// <summary>
    /// Returns "Medium" unless the pet is a dog or cat with a non-negative weight. In that case the
    /// name "cat" selects the cat table and any other name the dog table, and the row whose
    /// inclusive bounds hold the weight gives the label. For example, a 30 lb dog gives "Medium"
    /// and a 30 lb cat gives "Extra Large".
    /// </summary>
    public string GetDogCatWeightText(List<StaticDataObject> listOfPetTypes)
    {
        var weightInWords = "Medium";

        if (IsDogOrCat(listOfPetTypes))
        {
            if (WeightInLbs.HasValue && WeightInLbs > -1)
            {
                var petTypeName = GetPetTypeName(listOfPetTypes);
                if (petTypeName == null) return weightInWords;

                var weightOptions = DogWeightOptions;
                if (petTypeName.ToLower().Equals("cat")) weightOptions = CatWeightOptions;

                weightInWords = weightOptions
                    .Where(o => WeightInLbs >= o.Item3 && WeightInLbs <= o.Item4)
                    .Select(o => o.Item1).FirstOrDefault();
            }
        }

        return weightInWords;
    }

    /// <summary>
    /// Returns the lowercased Text of the first entry in listOfDogWeightLevels whose Id equals
    /// WeightId, for dogs and cats alike. Returns null when that list is null, the pet is neither a
    /// dog nor a cat, or no id matches.
    /// </summary>
    public string GetDogCatWeightClassFromWeightId(List<StaticDataObject> listOfPetTypes,
        List<StaticDataObject> listOfDogWeightLevels)
    {
        string weightOptionClass = null;

        if (listOfDogWeightLevels != null)
            if (IsDogOrCat(listOfPetTypes))
            {
                var petTypeName = GetPetTypeName(listOfPetTypes);
                if (petTypeName == null) return weightOptionClass;

                if (petTypeName.ToLower().Equals("dog"))
                    weightOptionClass = listOfDogWeightLevels
                        .Where(s => s.Id == WeightId)
                        .Select(s => s.Text.ToLower()).FirstOrDefault();
                else
                    weightOptionClass = listOfDogWeightLevels
                        .Where(s => s.Id == WeightId)
                        .Select(s => s.Text.ToLower()).FirstOrDefault();
            }

        return weightOptionClass;
    }

    /// <summary>
    /// Maps the weight label from GetDogCatWeightText to a comma list of product size titles and
    /// splits it. For example, "Small" gives ["One Size Fits All", "Small"], lowercased when
    /// returnLowerCase is set. The label is matched ignoring case and falls back to "Medium" when
    /// null.
    /// </summary>
    public List<string> GetDogCatSizeCategoryBucketTitles(List<StaticDataObject> listOfPetTypes,
        bool returnLowerCase = false)
    {
        var permissableSizes =
            new Dictionary<string, string>
            {
                { "Extra Small", "One Size Fits All,X-Small,Mini" },
                { "Small", "One Size Fits All,Small" },
                { "Medium", "One Size Fits All,Medium,Regular,Standard" },
                { "Large", "One Size Fits All,Large" },
                { "Extra Large", "One Size Fits All,X-Large,XX-Large" }
            };
        var weightText = GetDogCatWeightText(listOfPetTypes) ?? "Medium";

        var permissableSizesString = permissableSizes.Where(d => d.Key.ToLower().Equals(weightText.ToLower()))
            .Select(d => d.Value).FirstOrDefault();

        if (returnLowerCase) permissableSizesString = permissableSizesString?.ToLower();

        return permissableSizesString.Split(',').ToList();
    }

    /// <summary>
    /// Returns null unless the list is given and the pet is a dog or cat, and returns "Adult" when
    /// Birthday is unset. The type name cannot be null here, because IsDogOrCat passes only on a
    /// found name.
    /// </summary>
    public string GetDogCatLifeStageOrDefault(List<StaticDataObject> listOfPetTypes)
    {
        string lifeStage = null;
        if (listOfPetTypes != null)
            if (IsDogOrCat(listOfPetTypes))
            {
                var petType = GetPetTypeName(listOfPetTypes).ToLower();
                lifeStage = "Adult";
                if (Birthday.HasValue)
                {
                    var now = DateTime.UtcNow.Date;
                    // Takes the whole-month difference between today (UTC) and the birthday,
                    // ignoring days, and divides it by 12; a birthday 39 months back gives 3.25. A
                    // value of at most 1 gives Puppy or Kitten, below 7 for a dog or below 10 for
                    // a cat stays Adult, and anything higher is Senior. So a dog at 3.25 is Adult
                    // and a dog at 8 is Senior.
                    var ageInMonths =
                        (now.Year * 12d + now.Month - (Birthday.Value.Date.Year * 12d + Birthday.Value.Month)) / 12d;
                    if (ageInMonths <= 1)
                    {
                        lifeStage = petType.Equals("dog") ? "Puppy" : "Kitten";
                    }
                    else if ((petType.Equals("dog") && ageInMonths < 7) || (petType.Equals("cat") && ageInMonths < 10))
                    {
                        lifeStage = "Adult";
                    }
                    else
                    {
                        lifeStage = "Senior";
                    }
                }
            }

        return lifeStage;
    }

    /// <summary>
    /// Joins the items with the separator, plus a space when hasSpace is set; by default ["a", "b",
    /// "c"] gives "a; b; c". A null or empty list gives an empty string. The separator is added
    /// after each item that differs from the list's last item.
    /// </summary>
    private string ConcatList(IEnumerable<string> list, bool hasSpace = true, string seperator = ";")
    {
        if (list == null || !list.Any())
            return string.Empty;

        var sb = new StringBuilder();
        foreach (var word in list)
        {
            sb.Append(word);
            if (list.Last() != word)
            {
                sb.Append(seperator);
                if (hasSpace) sb.Append(" ");
            }
        }

        return sb.ToString();
    }

    /// <summary>
    /// These three join with a semicolon and a space. The Comma variants below join with a bare
    /// comma, which is the form SetApiValues writes.
    /// </summary>
    public string AllergiesString
    {
        get { return ConcatList(Allergies); }
    }

    public string MedicationsString
    {
        get { return ConcatList(Medications); }
    }

    public string MedicalConditionsString
    {
        get { return ConcatList(MedicalConditions); }
    }


    public string AllergiesStringComma
    {
        get { return ConcatList(Allergies, false, ","); }
    }

    public string MedicationsStringComma
    {
        get { return ConcatList(Medications, false, ","); }
    }

    public string MedicalConditionsStringComma
    {
        get { return ConcatList(MedicalConditions, false, ","); }
    }

    /// <summary>
    /// Splits on commas without trimming, so "a, b" yields "a" and " b". A null or empty input
    /// gives an empty list.
    /// </summary>
    public IEnumerable<string> ParseList(string input)
    {
        if (string.IsNullOrEmpty(input))
            return new List<string>();

        return input.Split(',').ToList();
    }

    /// <summary>
    /// Copies each non-empty comma string into its list; an empty string leaves the current list in
    /// place. The bare-comma form that SetApiValues writes is the form this method splits.
    /// </summary>
    public void ParseApiValues()
    {
        if (!string.IsNullOrEmpty(AllergiesList))
            Allergies = ParseList(AllergiesList);
        if (!string.IsNullOrEmpty(MedicationsList))
            Medications = ParseList(MedicationsList);
        if (!string.IsNullOrEmpty(MedicalConditionsList))
            MedicalConditions = ParseList(MedicalConditionsList);
    }

    /// <summary>
    /// Each comma string is written only when its list has items. Otherwise the previous
    /// API value stays.
    /// </summary>
    public void SetApiValues()
    {
        if (Allergies.Any())
            AllergiesList = AllergiesStringComma;
        if (Medications.Any())
            MedicationsList = MedicationsStringComma;
        if (MedicalConditions.Any())
            MedicalConditionsList = MedicalConditionsStringComma;
    }

    /// <summary>
    /// Comma-separated forms of the three lists, exchanged with the lists by ParseApiValues and
    /// SetApiValues.
    /// </summary>
    public string AllergiesList { get; set; }

    public string MedicalConditionsList { get; set; }

    public string MedicationsList { get; set; }

    /// <summary>
    /// The attribute keeps this out of JSON.
    /// </summary>
    [JsonIgnore] public byte[] PetRawImage { get; set; }

    /// <summary>
    /// Requires a non-empty name, a birthday, a gender other than Unspecified, a breed id that is
    /// neither empty nor "-1", and a weight. The default BreedId "0" passes the breed test.
    /// </summary>
    public bool IsValidRx()
    {
        return !string.IsNullOrEmpty(Name)
               && Birthday.HasValue
               && Gender != Gender.Unspecified
               && (!string.IsNullOrEmpty(BreedId) && BreedId != "-1")
               && WeightInLbs.HasValue;
    }
}
