/*
 * Chooses between the Pdp and VetList variants of the Rx info parameter.
 */
namespace Solvonix.Core
{
    public enum RxInfoParameterType
    {
        Pdp,
        VetList
    }
}
