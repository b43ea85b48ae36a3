/*
 * Shows a list of offers as image cells and, when a cell is tapped, finds the offer behind it and
 * runs that offer's action. For category offers it first resolves a landing category. Cells hold
 * only the image URL, so the offers in the parameter are the lookup source at selection time.
 */
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class OfferListViewModel : BaseListViewModel<OfferListParameter>
    {
        protected override Task Init(OfferListParameter parameter)
        {
            // One image cell per offer, in the parameter's order; an empty Offers list gives an
            // empty collection.
            ListItems = new MvxObservableCollection<BaseCellViewModel>(parameter.Offers.Select(x => new OfferImageCellViewModel(x.ImageUrl)));
            
            // Nothing here is awaited, so an already completed task is returned.
            return Task.Delay(0);
        }

        public override bool HandleSelection
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Solvonix.Core.OfferListViewModel"/> class.
        /// </summary>
        /// <param name="aggregated">Aggregated.</param>
        public OfferListViewModel(IAggregatedServices aggregated) : base(aggregated)
        {
            ViewTitle = "offers";
        }

        public override Task ItemSelectedAsync(BaseCellViewModel item)
        {
            var cell = item as OfferImageCellViewModel;
            if (cell is null)
                return base.ItemSelectedAsync(item);

            // Cells are matched by image URL, so if two offers share a URL the first one in the
            // list wins; no match leaves offer null.
            var offer = Parameter.Offers.FirstOrDefault(x => x.ImageUrl == cell.ImageUrl);

            Category landingCategory = null;
            if (offer is object && offer.ActionType == OfferAction.CATEGORY)
            {
                landingCategory = GetLandingCategory(offer.CategoryId, Parameter.Landing);
            }

            // The null-conditional call skips the action when none is returned; base selection
            // handling runs either way.
            GetOfferAction(offer, true, "Offer List", landingCategory, Parameter.Landing)?.Invoke();

            return base.ItemSelectedAsync(item);
        }

        /// <summary>
        /// Returns null when landing is null or has no category for the id; otherwise wraps the
        /// found category in a new Category.
        /// </summary>
        private Category GetLandingCategory(string categoryId, HomeScreenLanding landing)
        {
            var category = landing?.GetCategory(categoryId);
            if (category is null)
            {
                return null;
            }

            return new Category(category);
        }

    }
}
