/*
 * Holds one recorded quiz answer, with untyped Id and Answer values plus a type string.
 */
namespace Solvonix.Core.UI.Entities.Models.Pets.FreshPet
{

    public class FreshPetQuizAnswer
    {
        public object Id { get; set; }
        public string Type { get; set; }
        public object Answer { get; set; }
    }
}
