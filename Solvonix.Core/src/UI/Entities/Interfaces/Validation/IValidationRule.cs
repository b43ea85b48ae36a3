/*
 * Declares a typed validation check with its failure message, plus an internal validity flag.
 */
namespace Solvonix.Core.UI.Entities.Interfaces.Validation
{
    public interface IValidationRule<in T>
    {
        string ValidationMessage { get; set; }

        bool Check(T value);
    }
    internal interface IValidity
    {
        bool IsValid { get; }
    }
}
