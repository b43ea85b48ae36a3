/*
 * A cell that contains child cells in PetListItems and turns a tapped child into
 * ItemSelectedCommand, then DoSelectItemAsync, then ItemSelectedAsync. Selection is handled only
 * by subclasses that override HandleSelection to return true; otherwise taps are ignored.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
    public abstract class BaseCompositeCellViewModel : BaseCellViewModel
    {
        MvxObservableCollection<BaseCellViewModel> _listItems;
        public MvxObservableCollection<BaseCellViewModel> PetListItems
        {
            get
            {
                return _listItems;
            }
            set
            {
                SetProperty(ref _listItems, value);
            }
        }

		/// <summary>
		/// The default of false makes DoSelectItemAsync return before ItemSelectedAsync is reached.
		/// </summary>
		public virtual bool HandleSelection
        {
            get
            {
                return false;
            }
        }

        MvxAsyncCommand<BaseCellViewModel> _itemSelectedCommand;
        public virtual IMvxCommand ItemSelectedCommand
        {
            get
            {
                // The command is created on the first read and reused afterwards, so bindings
                // always see the same instance.
                _itemSelectedCommand = _itemSelectedCommand ?? new MvxAsyncCommand<BaseCellViewModel>(DoSelectItemAsync);
                return _itemSelectedCommand;
            }
        }

        public virtual async Task DoSelectItemAsync(BaseCellViewModel item)
        {
            if (!HandleSelection)
                return;

            await ItemSelectedAsync(item);
        }

        public virtual Task ItemSelectedAsync(BaseCellViewModel item)
        {
            // The default returns a completed task, so an override with HandleSelection true but
            // no handler does nothing.
            return Task.FromResult(0);
        }
    }
}
