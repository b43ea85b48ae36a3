/*
 * Carries a single error message string from a response.
 */
namespace Solvonix.DataObjects
{
    public class ErrorResponse
    {
        public string Error { get; set; }
    }
}
