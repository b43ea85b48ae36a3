/*
 * Exposes a FluentValidation result and a Validate call whose focus-change flag defaults to false.
 */
using FluentValidation.Results;

namespace Solvonix.Core
{
    public interface IEntryValidationResult
    {
        ValidationResult ValidationResult { get; }
        void Validate(bool focusChangd = false);
    }
}
