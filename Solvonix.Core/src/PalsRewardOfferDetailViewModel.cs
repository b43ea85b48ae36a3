/*
 * Detail view model for a PalsRewardOffer, built on the shared aggregated services, with no setup
 * work of its own.
 */
using Solvonix.DataObjects;
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public class PalsRewardOfferDetailViewModel : BaseViewModel<PalsRewardOffer>
    {
        public PalsRewardOfferDetailViewModel( IAggregatedServices aggregatedService ) : base( aggregatedService ) { }

        /// <summary>
        /// Ignores the offer and returns an already completed task.
        /// </summary>
        protected override Task Init( PalsRewardOffer parameter ) => Task.FromResult( 0 );
    }
}
