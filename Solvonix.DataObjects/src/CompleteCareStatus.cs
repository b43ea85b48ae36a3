/*
 * Carries one flag saying whether care is active.
 */
namespace Solvonix.DataObjects
{
    public class CompleteCareStatus
    {
        public bool Active { get; set; }
    }
}
