/*
 * A cell whose command opens the rewards terms page. It looks for the static-data link with id
 * "pals-terms", matching case-insensitively. If that link's Url is missing or blank it uses a
 * fixed fallback address. The address is opened by sending an OpenUrlPresentationHint to the
 * navigation service.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class FoodClubRewardsTermsAndConditionsCellViewModel : BaseCellViewModel
    {
        private string _AccessibilityText;

        public FoodClubRewardsTermsAndConditionsCellViewModel()
        {
            ShowTermsAndConditionsCommand = new MvxAsyncCommand(DoShowTermsAndConditionsAsync);
        }

        public ICommand ShowTermsAndConditionsCommand { get; private set; }

        public string AccessibilityText
        {
            get => _AccessibilityText;
            set => SetProperty(ref _AccessibilityText, value);
        }

        private Task DoShowTermsAndConditionsAsync()
        {
            const string fallbackTermsUrl = "https://www.shop.example/content/help/rewards-terms.html?channel=mobile";
            // The ?. chain means a null StaticData, a null ListOfLinks or no matching id all leave
            // termsLink null, and the fallback address is used.
            var termsLink = Mvx.IoCProvider.Resolve<ISolvonixStaticDataService>()?.StaticData?.ListOfLinks?.FirstOrDefault(l => string.Equals(l.Id, "pals-terms", System.StringComparison.OrdinalIgnoreCase));
            return Mvx.IoCProvider.Resolve<IMvxNavigationService>().ChangePresentation(new OpenUrlPresentationHint(string.IsNullOrWhiteSpace(termsLink?.Url) ? fallbackTermsUrl : termsLink.Url));
        }
    }
}
