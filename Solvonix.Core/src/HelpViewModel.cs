/*
 * Builds a read-only information list: a legal header, one link row per entry of the static data's
 * ListOfLinks sorted by SortOrder, then an app-information header and a version row built from
 * device info. Tapping a link opens its Url in the system browser, tapping the version row does
 * nothing, and any other row goes to the base class. When the Xamarin Forms feature flag converts
 * to true, both the constructor and Start return early, so no title is set and no rows are built.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using Xamarin.Essentials;
using MvvmCross.ViewModels;

namespace Solvonix.Core
{
    public class HelpViewModel : BaseListViewModel
    {
        readonly IPlatformService _platformService;
        const string PHONE_NUMBER = "5555550100";
        const string Promotional_Terms_and_Conditions_URL = "https://www.store.example/help";

        readonly bool IsXFFeatureFlagEnabled;

        int _TapCount = 0;

        public override bool HandleSelection => true;

        public HelpViewModel(IAggregatedServices aggregatedServices, IPlatformService platformService) : base(aggregatedServices)
        {
            // The flag value comes from converting the feature-flag service object itself with
            // MvxBindingExtensions.ConvertToBoolean.
            IsXFFeatureFlagEnabled = MvvmCross.Binding.Extensions.MvxBindingExtensions.ConvertToBoolean(aggregatedServices.XamarinFormsFeatureFlagService);
            if (IsXFFeatureFlagEnabled)
            {
                return;
            }

            ViewTitle = Resources.Localization.strings.legal_information;
            _platformService = platformService;
        }

        public override void Start()
        {
            if (IsXFFeatureFlagEnabled)
            {
                return;
            }
            base.Start();
            ReloadDataAsync();
        }

        protected override Task ReloadDataAsync()
        {
            var items = new List<BaseCellViewModel>();

            // The null-conditional chain yields null when the static data or its link list is
            // absent. That drops the whole legal section, but the app-information rows are still
            // added.
            var legalLinks = SolvonixStaticDataService.StaticData?.ListOfLinks?
                .OrderBy(l => l.SortOrder);
            if (legalLinks != null)
            {
                items.Add(new ItemsHeaderViewModel(Resources.Localization.strings.legal_information.ToTitleCase(), true)
                {
                    AccessibilityText = $"{Resources.Localization.strings.legal_information.ToTitleCase()} header"
                });
                // count and each index come from the full sorted list, so the skipped promo-terms
                // entry still counts. With links A, promo-terms and B, row B is labelled 3 out of
                // 3.
                var count = legalLinks.Count();
                foreach (var item in legalLinks)
                {
                    // ToList re-enumerates the sorted links on every pass, and IndexOf returns the
                    // position of the first equal entry.
                    var index = legalLinks.ToList().IndexOf(item);
                    // The link whose Id is promo-terms, matched in any letter case, gets no row.
                    if (string.Equals(item.Id, "promo-terms", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    else
                    {
                        items.Add(new OpenUrlCellViewModel(item.Text, item.Url, null)
                        {
                            CurrentItemIndex = index + 1,
                            TotalItemsCount = count,
                            FormsAccessibilityText = $"{(!string.IsNullOrEmpty(item.Text) ? $"{item.Text} Link" : "")}" +
                        $", {index + 1} out of {count} list items,double tap to activate"
                        });
                    }

                }
            }
            items.Add(new ItemsHeaderViewModel(Resources.Localization.strings.app_information.ToTitleCase(), true)
            {
                AccessibilityText = $"{Resources.Localization.strings.app_information.ToTitleCase()} header"
            });
            // The version row reads device details from the base class's PlatformService.
            items.Add(new VersionCellViewModel(PlatformService.GetDeviceInfo()));
            ListItems = new MvvmCross.ViewModels.MvxObservableCollection<BaseCellViewModel>(items);
            return Task.Delay(0);
        }

        public override Task ItemSelectedAsync(BaseCellViewModel item)
        {
            if (item is OpenUrlCellViewModel openUrlItem)
            {
                // The Uri constructor throws for a relative or malformed Url, so only absolute
                // addresses can be opened here.
                return Browser.OpenAsync(new Uri(openUrlItem.Url.ToString()));
            }

            if (item is VersionCellViewModel)
            {
                // The version row completes at once instead of reaching the base handler.
                return Task.CompletedTask;
            }

            return base.ItemSelectedAsync(item);
        }
    }
}
