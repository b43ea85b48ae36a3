/*
 * Reports how a modal closed. None is the zero default; the other value is Success.
 */
namespace Solvonix.Core
{
    public enum ModalResult
    {
        None,
        Success
    }
}
