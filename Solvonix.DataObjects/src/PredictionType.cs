/*
 * Kinds of search prediction: category, brand or keyword.
 */
namespace Solvonix.DataObjects
{
    public enum PredictionType
    {
        CATEGORY,
        BRAND,
        KEYWORD
    }
}
