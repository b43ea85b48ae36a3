/*
 * Lists grooming punch-card button actions; None is first, so it is the default.
 */
namespace Solvonix.Core.Entities.Enums.Services
{
    public enum GroomingPerkPunchCardButtonActionType
    {
        None,
        MANAGE_GROOMING_APPOINTMENT,
        BOOK_GROOMING_APPOINTMENT
    }
}
