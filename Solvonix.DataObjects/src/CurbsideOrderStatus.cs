/*
 * Stages of a curbside order; the IN_PROGRESS_USER values split in-progress by what the customer
 * did.
 */
namespace Solvonix.DataObjects
{
    public enum CurbsideOrderStatus
    {
        NONE,
        IN_PROGRESS,
        IN_PROGRESS_USER_ON_MY_WAY,
        IN_PROGRESS_USER_IM_HERE,
        IN_PROGRESS_USER_NOTIFY,
        READY_FOR_PICKUP,
        BRINGING_TO_CUSTOMER
    }
}
