/*
 * A cell view model that adds no state or behaviour to BaseCellViewModel; its only member is an
 * empty parameterless constructor.
 */
using Acr.UserDialogs;
using MvvmCross;
using MvvmCross.Base;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Solvonix.DataObjects;
using Xamarin.Forms;
using SolvonixResources = Solvonix.Core.Resources.Localization.strings;

namespace Solvonix.Core
{
	public class SliderCellViewModel : BaseCellViewModel
	{
        public SliderCellViewModel()
        {
            
        }
	}
}
