/*
 * Abstract cell view model that holds its own list of child cells, plus the image names for filled
 * and outline page dots, which default to ImageStrings values. SetListItems replaces the whole
 * collection and raises a change unless the call is for initialization. Its cached selection
 * command passes the tapped item to ItemSelectedAsync only when a subclass overrides
 * HandleSelection to true; it does no navigation or tracking.
 */
using MvvmCross.Commands;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.ViewModels;
using System.Linq.Expressions;
using System.Collections.Generic;
using System;

namespace Solvonix.Core
{
    public abstract class BaseSliderCellViewModel : BaseCellViewModel
    {
        private MvxObservableCollection<BaseCellViewModel> _listItems;
        private MvxAsyncCommand<BaseCellViewModel> _itemSelectedCommand;

        public MvxObservableCollection<BaseCellViewModel> ListItems
        {
            get => _listItems;
            set => SetProperty(ref _listItems, value);
        }

        private string _filledDotImageName = ImageStrings.img_page_control_filled;
        public string FilledDotImageName
        {
            get => _filledDotImageName;
            set => SetProperty(ref _filledDotImageName, value);
        }

        private string _outlineDotImageName = ImageStrings.img_page_control_outline;
        public string OutlineDotImageName
        {
            get => _outlineDotImageName;
            set => SetProperty(ref _outlineDotImageName, value);
        }

        /// <summary>
        /// The input is copied with ToArray into a new collection, and null gives an empty one. The
        /// ListSetter's SetProperty is bypassed, so the only notification is the explicit one
        /// raised when isInitialize is false.
        /// </summary>
        public void SetListItems(IEnumerable<BaseCellViewModel> list, bool isInitialize = false)
        {
            if (list == null)
            {
                _listItems = new MvxObservableCollection<BaseCellViewModel>();
            }
            else
            {
                _listItems = new MvxObservableCollection<BaseCellViewModel>(list.ToArray());
            }

            if (!isInitialize)
            {
                RaisePropertyChanged(() => ListItems);
            }
        }

        public void InitializeListItemsCollection()
        {
            // Because isInitialize is left false, this raises a ListItems change for the new empty
            // collection.
            SetListItems(null);
        }
            
        public virtual bool HandleSelection => false;

        public virtual IMvxCommand ItemSelectedCommand
        {
            get
            {
                // Created on first read and reused afterwards.
                _itemSelectedCommand = _itemSelectedCommand ?? new MvxAsyncCommand<BaseCellViewModel>(DoSelectItemAsync);
                return _itemSelectedCommand;
            }
        }

        private async Task DoSelectItemAsync(BaseCellViewModel item)
        {
            if (!HandleSelection)
            {
                return;
            }

            await ItemSelectedAsync(item);
        }

        public virtual Task ItemSelectedAsync(BaseCellViewModel item)
        {
            // The default completes at once; subclasses override this together with
            // HandleSelection.
            return Task.FromResult(0);
        }
    } 
}
