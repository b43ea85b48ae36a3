/*
 * The two sides of a toggle: my pets or vital care.
 */
namespace Solvonix.Core.UI.Entities.Enums
{
    public enum MyPetsVitalCareToggleSelection
    {
        MyPets,
        VitalCare
    }
}
