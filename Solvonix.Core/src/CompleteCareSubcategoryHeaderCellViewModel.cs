/*
 * Backs a subcategory header cell. It copies the id, name and alert flag from the subcategory and
 * derives a date from its items. Its dismiss command hands the id and that date to the caller's
 * callback.
 */
using System;
using System.Threading.Tasks;
using System.Linq;
using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class CompleteCareSubcategoryHeaderCellViewModel : BaseCellViewModel
    {
        private string _id;
        private string _lastTransactionDate;
        private string _title;
        private bool _dismissVisible;
        private IMvxAsyncCommand _dismissCommand;
        private string _accessibilityText;
        Action<string, string> DoDismissAction;

        public string Id { get => _id; set => SetProperty(ref _id, value); }
        public string LastTransactionDate { get => _lastTransactionDate; set => SetProperty(ref _lastTransactionDate, value); }
        public string Title { get => _title; set => SetProperty(ref _title, value); }
        public bool DismissVisible { get => _dismissVisible; set => SetProperty(ref _dismissVisible, value); }
        /// <summary>
        /// Created on first read and reused afterwards.
        /// </summary>
        public IMvxAsyncCommand DismissCommand => _dismissCommand ?? (_dismissCommand = new MvxAsyncCommand(DoDismiss));
        public string AccessibilityText { get => _accessibilityText; set => SetProperty(ref _accessibilityText, value);}

        public CompleteCareSubcategoryHeaderCellViewModel(CompleteCareSubCategory subCategory, Action<string, string> doDismissAction)
        {
            Id = subCategory.Id;
            Title = subCategory.Name;
            DismissVisible = subCategory.HasAlert;
            SetLastTransactionDate(subCategory);
            // The callback is stored last, and DismissCommand reads it only when executed.
            DoDismissAction = doDismissAction;
        }

        /// <summary>
        /// Takes the Date of the item with the lowest SortOrder; ties keep their original order
        /// because OrderBy is stable. A null or empty item list leaves LastTransactionDate null.
        /// </summary>
        public void SetLastTransactionDate(CompleteCareSubCategory subCategory)
        {
            var sortedItems = subCategory.CompleteCareItems?.OrderBy(i => i.SortOrder);
            var mostRecentItem = sortedItems?.FirstOrDefault();
            LastTransactionDate = mostRecentItem?.Date;
        }

        async Task DoDismiss()
        {
            DoDismissAction(Id, LastTransactionDate);
        }
    }
}
