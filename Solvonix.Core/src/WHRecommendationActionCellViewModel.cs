/*
 * Cell for an action-type recommendation. It shows the recommendation's Name and ButtonText, and
 * it wraps the list's shared parameterized command in a parameterless command tied to this one
 * item.
 */
using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class WHRecommendationActionCellViewModel : BaseCellViewModel
    {
        private string _title;
        private string _actionText;
        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string ActionText
        {
            get => _actionText;
            set => SetProperty(ref _actionText, value);
        }

        public IMvxCommand CallToActionCommand { get; set; }

        public WHRecommendationActionCellViewModel(Recommendation recItem, IMvxCommand<Recommendation> callToActionCommand)
        {
            // The lambda captures recItem, so a view that binds a plain command still passes this
            // specific recommendation to the shared list command.
            CallToActionCommand = new MvxCommand(() => { callToActionCommand.Execute(recItem); });
            Title = recItem.Name;
            ActionText = recItem.ButtonText;
        }
    }
}
