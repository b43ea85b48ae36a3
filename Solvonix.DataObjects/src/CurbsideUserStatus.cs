/*
 * Where a curbside customer is, from unknown through arrived or self-reported arrival.
 */
namespace Solvonix.DataObjects
{
    public enum CurbsideUserStatus
    {
        Unknown,
        InTransit,
        Approaching,
        Arrived,
        UserInitiatedArrive
    }
}
