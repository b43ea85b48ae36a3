/*
 * Lists curbside order progress states; NONE is zero and the IN_PROGRESS variants follow in order.
 */
namespace Solvonix.Core.Entities.Enums.Shared
{
    public enum CurbsideOrderStatus
    {
        NONE = 0,
        IN_PROGRESS,
        IN_PROGRESS_USER_ON_MY_WAY,
        IN_PROGRESS_USER_IM_HERE,
        IN_PROGRESS_USER_NOTIFY,
        READY_FOR_PICKUP,
        BRINGING_TO_CUSTOMER
    }
}
