/*
 * Holds one answered check in a whole-health report: the source check, the category name and its
 * icon, the answer, whether recommendations exist, and the category's screen-reader text. Each
 * property notifies bindings through SetProperty, and none is derived from another. Callers must
 * therefore keep Category, IconName and CategoryAccessibilityText consistent with Check
 * themselves.
 */
using Solvonix.Core.Entities.Models.WholeHealth;
using Solvonix.Core.UI.Entities.Models.WholeHealth.Cells;
using Xamarin.CommunityToolkit.ObjectModel;
using static Solvonix.Core.Entities.Extensions.ObjectExtensions;
using static Solvonix.Core.UI.Resources.Strings.AppResources;


namespace Solvonix.Core.UI.Entities.Models.WholeHealth
{
    public class WholeHealthCheckReportDisplayModel : ObservableObject
    {
        private WholeHealthCheck _check;
        private string _iconName;
        private string _category;
        private string _answer;
        private bool _hasRecommendations;
        private string _categoryAccessibilityText;

        public WholeHealthCheck Check { get => _check; set => SetProperty(ref _check, value); }
        public string Category { get => _category; set => SetProperty(ref _category, value); }
        public string Answer { get => _answer; set => SetProperty(ref _answer, value); }
        public bool HasRecommendations { get => _hasRecommendations; set => SetProperty(ref _hasRecommendations, value); }
        public string CategoryAccessibilityText { get => _categoryAccessibilityText; set => SetProperty(ref _categoryAccessibilityText, value); }
        public string IconName { get => _iconName; set => SetProperty(ref _iconName, value); }
    }
}
