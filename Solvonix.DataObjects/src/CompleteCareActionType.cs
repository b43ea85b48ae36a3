/*
 * Two kinds of complete-care action: a category or grooming.
 */
namespace Solvonix.DataObjects
{
    public enum CompleteCareActionType
    {
        Category,
        Grooming
    }
}
