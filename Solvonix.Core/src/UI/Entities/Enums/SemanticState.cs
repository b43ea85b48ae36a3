/*
 * Four semantic states. Default is 0, and exclusion has a variant that includes children.
 */
namespace Solvonix.Core.UI.Entities.Enums
{
    public enum SemanticState
    {
        Default,
        Include,
        Exclude,
        ExcludeWithChildren
    }
}
