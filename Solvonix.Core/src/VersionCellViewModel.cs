/*
 * Builds the version row text once, from the localized version label and the app version. For
 * example, application version 2.4.1 gives the label, a space, then 2.4.1.
 */
using MvvmCross.Commands;
using System.Threading.Tasks;
using Solvonix.Core.Resources.Localization;

namespace Solvonix.Core
{
    public class VersionCellViewModel : BaseCellViewModel
    {
        int _TapCount;
        string _version;
        IMvxCommand _ShowEnvironmentChooserCommand;

        public string Version
        {
            get { return _version; }
            set { SetProperty(ref _version, value); }
        }

        public VersionCellViewModel(DeviceInfo deviceInfo)
        {
            Version = strings.Solvonix_Version + " " + deviceInfo.ApplicationVersion;
        }

        /// <summary>
        /// The command is created on first read and reused afterwards.
        /// </summary>
        public IMvxCommand ShowEnvironmentChooserCommand => _ShowEnvironmentChooserCommand ?? (_ShowEnvironmentChooserCommand = new MvxAsyncCommand(DoShowEnvironmentChooser));

        Task DoShowEnvironmentChooser()
        {
            return Task.CompletedTask;
        }
    }
}
