/*
 * Summary cell for one whole health check. The constructor copies the check's Category, Answer and
 * recommendations flag into bindable properties and picks an icon from the check's status.
 * RecommendationsCommand does not navigate on its own. It hands the stored Check to the callback
 * supplied by the owning list, and that callback decides what happens next.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class WholeHealthCategoryCellViewModel : BaseCellViewModel
    {
        /// <summary>
        /// This callback comes from the owning list. If it is null, the command runs but does
        /// nothing.
        /// </summary>
        private readonly Func<Check, Task> _onRecommendations;
        private string _category;
        private string _answer;
        private bool _hasReccomendations;
        private string _iconName;
        private IMvxCommand _recommendationsCommand;
        public Check Check { get; private set; }

        public string Category
        {
            get => _category;
            set => SetProperty(ref _category, value);
        }
        public string Answer
        {
            get => _answer;
            set => SetProperty(ref _answer, value);
        }

        public bool HasReccomendations
        {
            get => _hasReccomendations;
            set => SetProperty(ref _hasReccomendations, value);
        }

        public string IconName
        {
            get => _iconName;
            set => SetProperty(ref _iconName, value);
        }

        /// <summary>
        /// The command is created on first access and then reused, so repeated bindings share one
        /// command instance.
        /// </summary>
        public IMvxCommand RecommendationsCommand => _recommendationsCommand ?? (_recommendationsCommand = new MvxCommand(RecommendationsAsync));
        
        public WholeHealthCategoryCellViewModel(Check check, Func<Check, Task> onRecommendations)
        {
            Check = check;            
            Category = check?.Category;
            Answer = check?.Answer;
            HasReccomendations = check.HasRecommendations;
            IconName = GetIconName(check.Status);
            _onRecommendations = onRecommendations;
        }

        /// <summary>
        /// Only FAILED and SKIPPED statuses get an icon; every other status gets an empty
        /// name.
        /// </summary>
        private string GetIconName(CheckStatus status)
        {
            switch (status)
            {
                case CheckStatus.FAILED:
                    return ImageStrings.ic_weight_underweight;

                case CheckStatus.SKIPPED:
                    return ImageStrings.ic_whole_health_check;

                default:
                    return string.Empty;
            }
        }

        private void RecommendationsAsync()
        {
            // The null-conditional call lets a cell built without a callback execute its command
            // without throwing.
            _onRecommendations?.Invoke(Check);
        }
    }
}
