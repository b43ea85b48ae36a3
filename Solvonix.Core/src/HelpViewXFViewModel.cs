/*
 * Builds the information list: a title-cased legal header, one link row per entry of the static
 * data's ListOfLinks sorted by SortOrder, an app-information header and a version row from device
 * info. Start always loads the list, with no feature-flag check. Tapping a link opens its Url in
 * the system browser, the version row ignores taps, and other rows fall through to the base class.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using Xamarin.Essentials;
using MvvmCross.ViewModels;
using Migration.Core.Attributes;

namespace Solvonix.Core
{
    [MvxViewWithXamarinForms]
    public class HelpViewXFViewModel : BaseListViewModel
    {
        readonly IPlatformService _platformService;
        const string PHONE_NUMBER = "5555550100";
        const string Promotional_Terms_and_Conditions_URL = "https://www.store.example/help";

        int _TapCount = 0;

        public override bool HandleSelection => true;

        public HelpViewXFViewModel(IAggregatedServices aggregatedServices, IPlatformService platformService) : base(aggregatedServices)
        {
            ViewTitle = Resources.Localization.strings.legal_information.ToTitleCase();
            _platformService = platformService;
        }

        public override void Start()
        {
            base.Start();
            ReloadDataAsync();
        }

        protected override Task ReloadDataAsync()
        {
            var items = new List<BaseCellViewModel>();

            // If the static data or its ListOfLinks is null, the legal header and its links are
            // left out, and the list holds only the app-information header and the version row.
            var legalLinks = SolvonixStaticDataService.StaticData?.ListOfLinks?
                .OrderBy(l => l.SortOrder);
            if (legalLinks != null)
            {
                items.Add(new ItemsHeaderViewModel(Resources.Localization.strings.legal_information.ToTitleCase(), true));
                // Positions and the total come from the full sorted list, including the skipped
                // promo-terms link. For links A, promo-terms and B, the row for B reads 3 out of
                // 3.
                var count = legalLinks.Count();
                foreach (var item in legalLinks)
                {
                    // Each pass re-enumerates the sorted links into a list and takes the first
                    // index equal to the current item.
                    var index = legalLinks.ToList().IndexOf(item);
                    // Skips the entry whose Id is promo-terms, compared without regard to case.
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
            // Unlike the legal header above, this header is built with false as its second
            // argument.
            items.Add(new ItemsHeaderViewModel(Resources.Localization.strings.app_information.ToTitleCase(), false));
            items.Add(new VersionCellViewModel(PlatformService.GetDeviceInfo()));
            ListItems = new MvvmCross.ViewModels.MvxObservableCollection<BaseCellViewModel>(items);
            return Task.Delay(0);
        }

        public override Task ItemSelectedAsync(BaseCellViewModel item)
        {
            if (item is OpenUrlCellViewModel openUrlItem)
            {
                // Opens the row's Url in the browser; a Url that is not an absolute address makes
                // the Uri constructor throw.
                return Browser.OpenAsync(new Uri(openUrlItem.Url.ToString()));
            }

            if (item is VersionCellViewModel)
            {
                // Taps on the version row finish immediately with no action.
                return Task.CompletedTask;
            }

            return base.ItemSelectedAsync(item);
        }
    }
}
