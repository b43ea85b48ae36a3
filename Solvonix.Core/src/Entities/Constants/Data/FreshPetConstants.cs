/*
 * Names the question types and answer types of a quiz as strings. Seven answer types reuse the
 * exact string of a question type. For example, BodyTypeAnswerType and BodyTypePickerQuestionType
 * are both "bodyType", so they compare equal and cannot be two separate case labels in one switch.
 */
namespace Solvonix.Core.Entities.Constants.Data
{
    public class FreshPetConstants
    {
        public const string ZipCodeInputQuestionType = "zipCode";
        public const string MultiSelectQuestionType = "multiSelect";
        public const string PetSelectionQuestionType = "petSelection";
        public const string AboutYourPetQuestionType = "aboutYourPet";
        public const string WeightPickerQuestionType = "weightPicker";
        public const string BodyTypePickerQuestionType = "bodyType";
        public const string HealthGoalsQuestionType = "healthGoals";
        public const string FoodAllergyQuestionType = "foodAllergyQuestion";
        public const string FoodAllergySelectionType = "foodAllergySelection";
        public const string ActivityLevelTypePickerQuestionType = "activityLevelType";
        /// <summary>
        /// From here down, member names do not always match their values: SexualStatusAnswerType is
        /// "gender" and SpayedStatusAnswerType is "aboutYourPet", so match on the value.
        /// </summary>
        public const string AgeAnswerType = "age";
        public const string BreedStatusAnswerType = "breed";
        public const string PetSizeStatusAnswerType = "petSize";
        public const string SexualStatusAnswerType = "gender";
        public const string FeedingInstructionsAnswerType = "feedingInstructions";
        public const string HasAllergyAnswerType = "foodAllergyQuestion";
        public const string AllergiesStatusAnswerType = "foodAllergySelection";
        public const string WeightPickerAnswerType = "weightPicker";
        public const string HealthGoalsAnswerType = "healthGoals";
        public const string BodyTypeAnswerType = "bodyType";
        public const string SpayedStatusAnswerType = "aboutYourPet";
        public const string ActivityLevelAnswerType = "activityLevelType";
    }
}
