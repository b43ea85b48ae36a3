/*
 * Builds a button cell from a title, optional callout text, a color-flip flag and a caller action.
 * The action is wrapped as ActionCommand, and the cell height depends on whether the callout is
 * shown.
 */
using System;
using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class CompleteCareButtonCellViewModel : CompleteCareItemsBaseCellViewModel
    {
        private CompleteCareButtonActionTypes _actionType;
        private string _title;
        private string _calloutText;
        private bool _isCalloutTextVisible;
        private bool _flipColor;

        public IMvxCommand ActionCommand { get; private set; }
        /// <summary>
        /// Never null: falls back to an empty string when Title is null.
        /// </summary>
        public string Description { get { return Title ?? ""; } }
        public string Title { get => _title; set => SetProperty(ref _title, value); }
        public string CalloutText { get => _calloutText; set => SetProperty(ref _calloutText, value); }
        public bool IsCalloutTextVisible { get => _isCalloutTextVisible; set => SetProperty(ref _isCalloutTextVisible, value); }
        public bool FlipColor { get => _flipColor; set => SetProperty(ref _flipColor, value); }

        public CompleteCareButtonCellViewModel(string title, string calloutText, bool flipColor, Action commandAction)
        {
            Tag = "SubCategoryDependentItemTag";
            Title = title;
            CalloutText = calloutText;
            // Must follow the CalloutText assignment, because it reads that property. A null or
            // empty callout hides the callout.
            IsCalloutTextVisible = !string.IsNullOrEmpty(CalloutText);
            FlipColor = flipColor;
            ActionCommand = new MvxCommand(commandAction);
            // The height follows callout visibility: 90 with callout text, 60 without.
            CellHeightTarget = IsCalloutTextVisible ? 90 : 60;
        }
    }
}
