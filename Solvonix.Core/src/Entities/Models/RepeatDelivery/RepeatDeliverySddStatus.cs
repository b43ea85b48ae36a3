/*
 * Two independent opt-in flags for repeat delivery through the Sdd channel and its SMS variant.
 */
namespace Solvonix.Core.Entities.Models.RepeatDelivery
{
    public class RepeatDeliverySddStatus
    {
        public bool RdViaSddOptedIn { get; set; }
        public bool RdViaSddSmsOptedIn { get; set; }
    }
}
