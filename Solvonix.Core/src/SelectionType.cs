/*
 * Names the pet detail lists that a selection can apply to.
 */
namespace Solvonix.Core
{
    public enum SelectionType
    {
        PetAllergies,
        PetMedicalCondtions,
        PetMedications,
        PetServices
    }
}
