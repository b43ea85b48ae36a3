/*
 * Shows an action sheet of state names and passes the value stored under the chosen name to the
 * stateSelected callback. The command is created on first access. Each run does nothing while
 * Enabled is false. Otherwise it announces the expanded dropdown for accessibility, awaits the
 * sheet, and ignores a null or Cancel result.
 */
using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MvvmCross;
using MvvmCross.Commands;
using SolvonixResources = Solvonix.Core.Resources.Localization.strings;
using System.Linq;
using System.Threading;

namespace Solvonix.Core
{
    public class StateDropDownCellViewModel : BaseCellViewModel
    {
        private IMvxCommand _showOptionsCommand;
        private Action<string> _stateSelected;
        private bool _enabled = true;

        public bool Enabled
        {
            get => _enabled;
            set => SetProperty(ref _enabled, value);
        }

        public IMvxCommand ShowOptionsCommand
        {
            get
            {
                // Created lazily and cached, so bindings always get the same command instance.
                return _showOptionsCommand ?? (_showOptionsCommand = new MvxAsyncCommand(ShowStates));
            }
        }

        public StateDropDownCellViewModel(Action<string> stateSelected)
        {
            _stateSelected = stateSelected;
        }

        private async Task ShowStates()
        {
            if (!Enabled) return;

            StateDropDownAnnounanceStateAccessibilityText("State selection Dropdown Currently Expanded");

            // The sheet lists StateStrings.States keys in dictionary order, with the localized
            // Cancel text as the cancel button.
            var result = await UserDialogs.Instance.ActionSheetAsync(
                null,
                SolvonixResources.Cancel,
                null,
                default(CancellationToken?),
                StateStrings.States.Keys.ToArray());

            if (result == null || result == SolvonixResources.Cancel) return;

            // Each option is a key of StateStrings.States, so this lookup finds a match for every
            // choice; the callback receives the mapped value, not the name shown.
            _stateSelected?.Invoke(StateStrings.States[result]);
        }

        /// <summary>
        /// async void runs without being awaited; with the default zero delay it reaches the
        /// announcement before the first await, so the announcement is made before the sheet opens.
        /// </summary>
        private async void StateDropDownAnnounanceStateAccessibilityText(string text, int timeDelay = 0)
        {
            if (timeDelay > 0)
            {
                await Task.Delay(timeDelay);
            }

            Mvx.IoCProvider.Resolve<IPlatformService>().AccessibilityAnnouncement(text);
        }
    }
}
