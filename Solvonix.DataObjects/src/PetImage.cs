/*
 * Holds a pet image as a single string property.
 */
namespace Solvonix.DataObjects;

public class PetImage
{
    public string Image { get; set; }
}
