/*
 * Holds what a care-category button cell shows: a title, an optional callout, a colour-flip flag,
 * an action type and two automation ids. The constructor works out the callout visibility and both
 * automation ids from its arguments. It wraps the supplied action in a Xamarin.Forms Command, so a
 * tap runs that action directly. Writable properties go through the base class's SetProperty.
 */
using Solvonix.Core.Entities.Enums.CompleteCare;
using Solvonix.Core.Entities.Extensions;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.Models.Home.Cells
{
    public class CompleteCareButtonDisplayModel : HomePetsBaseDisplayModel
    {
        private string _title;
        private string _calloutText;
        private bool _isCalloutTextVisible;
        private CompleteCareButtonActionTypes _completeCareButtonActionType;
        private string _buttonAutomationId;
        private string _calloutTextAutomationId;
        private bool _flipColors;

        public CompleteCareButtonDisplayModel(string title, string calloutText, bool flipColors, CompleteCareButtonActionTypes completeCareButtonActionType, Action commandAction, string categoryName)
        {
            Title = title;
            FlipColors = flipColors;
            CompleteCareButtonActionType = completeCareButtonActionType;
            CalloutText = calloutText;
            // Visibility is fixed here from the constructor argument, so setting CalloutText later
            // does not change IsCalloutTextVisible.
            IsCalloutTextVisible = !calloutText.IsBlank();
            ActionCommand = new Command(commandAction);
            // Each id is the category name plus a fixed suffix. For example, "Grooming" gives
            // "GroomingCalloutLabel" and "GroomingActionButton", and a null category name leaves
            // only the suffixes.
            CalloutTextAutomationId = categoryName + "CalloutLabel";
            ButtonAutomationId = categoryName + "ActionButton";
        }
        public bool FlipColors
        {
            get => _flipColors;
            set => SetProperty(ref _flipColors, value);
        }
        public string CalloutTextAutomationId
        {
            get => _calloutTextAutomationId;
            set => SetProperty(ref _calloutTextAutomationId, value);
        }
        public string ButtonAutomationId
        {
            get => _buttonAutomationId;
            set => SetProperty(ref _buttonAutomationId, value);
        }
        /// <summary>
        /// Read-only alias of Title that turns a null title into an empty string.
        /// </summary>
        public string Description => Title ?? "";

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string CalloutText
        {
            get => _calloutText;
            set => SetProperty(ref _calloutText, value);
        }

        public bool IsCalloutTextVisible
        {
            get => _isCalloutTextVisible;
            set => SetProperty(ref _isCalloutTextVisible, value);
        }

        public CompleteCareButtonActionTypes CompleteCareButtonActionType
        {
            get => _completeCareButtonActionType;
            set => SetProperty(ref _completeCareButtonActionType, value);
        }
        public ICommand ActionCommand { get; private set; }
    }
}
