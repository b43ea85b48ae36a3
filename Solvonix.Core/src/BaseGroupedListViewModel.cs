/*
 * Makes the list hold groups of cells (CellGrouping) in place of single cells, and gives it its
 * own selection handler. When an item is an IViewModelDestination and navigation is on, a tap
 * either navigates to the destination directly or goes through a reflected generic
 * NavigateFromCell call built for the runtime type of the parameter. Otherwise the tap goes to
 * ItemSelectedAsync, but only when HandleSelection is true. Unlike the flat list's handler, this
 * one posts no tracking event. The generic subclass keeps the value passed to Prepare and hands it
 * to Init when Initialize runs, so Prepare has to come first.
 */
using MvvmCross.Commands;
using System;
using MvvmCross.ViewModels;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Linq;

namespace Solvonix.Core
{
    public class BaseGroupedListViewModel : BaseListViewModel
    {
        private MvxAsyncCommand<BaseCellViewModel> _itemSelectedCommand;

        public BaseGroupedListViewModel(IAggregatedServices aggregatesServices) : base(aggregatesServices) { }

        /// <summary>
        /// The command is created on first read and then cached, and it is bound to this class's
        /// private DoSelectItemAsync, so the base class's handler never runs for grouped lists.
        /// </summary>
        public override IMvxCommand ItemSelectedCommand
        {
            get
            {
                _itemSelectedCommand = _itemSelectedCommand ?? new MvxAsyncCommand<BaseCellViewModel>(DoSelectItemAsync);
                return _itemSelectedCommand;
            }
        }

        private MvxObservableCollection<CellGrouping> _listItems { get; set; }
        /// <summary>
        /// This property hides the base ListItems with new, so code that holds the object as
        /// BaseListViewModel reads the base collection instead. This setter also leaves IsEmpty
        /// unchanged.
        /// </summary>
        public new MvxObservableCollection<CellGrouping> ListItems
        {
            get => _listItems;
            set
            {
                _listItems = value;
                RaisePropertyChanged(() => ListItems);
            }
        }

        private async Task DoSelectItemAsync(BaseCellViewModel item)
        {
            var viewModelDestination = item as IViewModelDestination;

            if (HandleNavigation && viewModelDestination != null && viewModelDestination.ShouldNavigate
                  && viewModelDestination.ViewModelDestination != null)
            {
                if (viewModelDestination.ParameterValue != null)
                {
                    // This finds the first public method on SolvonixNavigation named
                    // NavigateFromCell and closes it over the parameter's runtime type. For
                    // example, an int parameter produces NavigateFromCell<int>.
                    var dynMethod = typeof(SolvonixNavigation).GetMethods()
                        .Where(x => x.Name == "NavigateFromCell")
                        .FirstOrDefault()
                        .MakeGenericMethod(new Type[] { viewModelDestination.ParameterValue.GetType() });

                    // The call is made on NavigationService with the destination type, the
                    // parameter, null and CancellationToken.None, and the returned object is cast
                    // to Task and awaited.
                    await (Task)dynMethod.Invoke(NavigationService, new[] { viewModelDestination.ViewModelDestination, viewModelDestination.ParameterValue, null, System.Threading.CancellationToken.None });
                    return;
                }

                await NavigationService.Navigate(viewModelDestination.ViewModelDestination);
                return;
            }

            // Control reaches this point only when one of the four navigation conditions failed.
            if (!HandleSelection)
            {
                return;
            }

            await ItemSelectedAsync(item);
        }
    }

    public abstract class BaseGroupedListViewModel<TInit> : BaseGroupedListViewModel, IMvxViewModel<TInit>
    {
        private TInit _parameter;

        protected TInit Parameter => _parameter;

        public BaseGroupedListViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        {
        }

        public override Task Initialize()
        {
            // If Prepare was never called, Init receives default(TInit).
            return Init(_parameter);
        }

        protected abstract Task Init(TInit parameter);

        public void Prepare(TInit parameter)
        {
            _parameter = parameter;
        }
    }
}
