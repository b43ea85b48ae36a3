/*
 * Holds an add-on's image URL, brand and name as bindable properties; each setter goes through
 * SetProperty, which raises change notification so bound views refresh.
 */
using MvvmCross.ViewModels;

namespace Solvonix.Core
{
    public class AddOn : MvxNotifyPropertyChanged
    {
        string _imageUrl, _brand, _name;
        public string ImageUrl { 
            get => _imageUrl; 
            set => SetProperty(ref _imageUrl, value); 
        }

        public string Brand { 
            get => _brand; 
            set => SetProperty(ref _brand, value); 
        }

        public string Name { 
            get => _name; 
            set => SetProperty(ref _name, value); 
        }

    }
}
