/*
 * Lists static data selection kinds with explicit values from 0 to 7, so reordering the members
 * keeps their numbers.
 */
namespace Solvonix.Core.Entities.Enums.Shared
{
    public enum StaticDataSelectionType
    {
		PetType = 0,
		PetBreed = 1,
		PetWeight = 2,
		PetActivity = 3,
		RepeatCadence = 4,
		Environment = 5,
		PetSecondaryBreed = 6,
		Custom = 7,
    }
}
