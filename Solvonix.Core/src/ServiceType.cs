/*
 * Names three service kinds: walking, overnight care and training.
 */
namespace Solvonix.Core
{
    public enum ServiceType
    {
        Walking,
        OvernightCare,
        Training
    }
}
