/*
 * Wraps a FreshPetQuestionOption as a bindable item whose IsSelected raises change notifications
 * through ObservableObject.SetProperty. Selection reaches the owner in one of two ways: the
 * one-argument constructor builds a command that passes this item to OnOptionSelected, while the
 * two-argument constructor uses a command supplied by the caller. Neither constructor sets Id or
 * AccessibilityHelpText, so the caller must assign them.
 */
using System;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.Models.Pets.FreshPet
{
    public class FreshPetSelectableQuestionOption : ObservableObject
    {
        private bool _isSelected;

        public int Id { get; set; }
        public int OptionId { get; }
        public int OrderId { get; }
        public string ImageUrl { get; set; }
        public string Text { get; set; }
        public string HintText { get; set; }
        public string PopupTextTitle { get; }
        public string PopupText { get; }
        public Solvonix.Core.Entities.Models.Shared.Pet Pet { get; }
        public string AccessibilityHelpText { get; set; }
        public bool IsSelected
        {
            get => _isSelected;
            // SetProperty stores the value and raises the change notification only when the new
            // value differs from the current one.
            set => SetProperty(ref _isSelected, value);
        }
        public ICommand HandleSelection { get; }
        public Action<FreshPetSelectableQuestionOption> OnOptionSelected { get; set; }

        public  FreshPetSelectableQuestionOption(FreshPetQuestionOption option)
        {
            OptionId = option.OptionId;
            ImageUrl = option.ImageUrl;
            OrderId = option.OrderId;
            Text = option.Text;
            HintText = option.HintText;
            PopupTextTitle = option.PopupTextTitle;
            PopupText = option.PopupText;
            Pet = option.Pet;
            // OnOptionSelected is read when the command runs, not at construction, so it may be
            // assigned after the item is built; if it is still null, running the command does
            // nothing.
            HandleSelection = new Command(() =>
            {
                OnOptionSelected?.Invoke(this);
            });
        }
        
        public FreshPetSelectableQuestionOption(FreshPetQuestionOption option, ICommand handleSelection)
        {
            OptionId = option.OptionId;
            ImageUrl = option.ImageUrl;
            OrderId = option.OrderId;
            Text = option.Text;
            HintText = option.HintText;
            PopupTextTitle = option.PopupTextTitle;
            PopupText = option.PopupText;
            Pet = option.Pet;
            // With this constructor OnOptionSelected is never invoked by HandleSelection, since
            // the caller's command replaces the built-in one.
            HandleSelection = handleSelection;
        }
    }
}
