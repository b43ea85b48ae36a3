/*
 * Provides an expandable section cell with a title, a child list and an expand toggle. Running
 * ExpandCommand flips Expanded and announces the new state for accessibility. It then calls the
 * ExpandedStateChanged hook so subclasses can refresh their image, closed label and accessibility
 * label.
 */
using System;
using System.Threading.Tasks;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace Solvonix.Core
{
	public abstract class BaseStoreCollectionCellViewModel : BaseCellViewModel
	{
		private string _title;
		private bool _expanded;
		private bool _closedLabelVisible;
		private IMvxCommand _expandCommand;
		private string _expandImage = ImageStrings.ic_plus_expand;
		private string _storeHoursCellAccessibilityText;

		public string Title
		{
			get
			{
				return _title;
			}
			set
			{
				SetProperty(ref _title, value);
			}
		}
		public bool Expanded
		{
			get
			{
				return _expanded;
			}
			set
			{
				SetProperty(ref _expanded, value);
			}
		}
		public bool ClosedLabelVisible
		{
			get
			{
				return _closedLabelVisible;
			}
			set
			{
				SetProperty(ref _closedLabelVisible, value);
			}
		}
		public IMvxCommand ExpandCommand
		{
			get
			{
				return _expandCommand
					?? (_expandCommand = new MvxCommand(Expand));
			}
		}
		public string ExpandImage
		{
			get
			{
				return _expandImage;
			}
			set
			{
				SetProperty(ref _expandImage, value);
			}
		}

		/// <summary>
		/// Empty by default. Only Expand calls it, so setting Expanded directly does not reach this
		/// hook.
		/// </summary>
		protected virtual void ExpandedStateChanged()
		{

		}

		private void Expand()
		{
			Expanded = !Expanded;
			// For a title "Services" that becomes expanded, the announcement is "Services,
			// Expanded."
			var announcetext = Title + ", " + (Expanded ? "Expanded." : "Collapsed.");
			SpeakOutActions(announcetext, 0);
			ExpandedStateChanged();
		}

		private async void SpeakOutActions(string text = "", int requiredTimeout = 0) 
		{

			// With the default timeout of 0 the delay finishes at once. The announcement goes
			// through the IPlatformService resolved from the IoC container.
			await Task.Delay(requiredTimeout);
			Mvx.IoCProvider.Resolve<IPlatformService>().AccessibilityAnnouncement(text);
		}

		public string StoreHoursCellAccessibilityText
		{
			get
			{
				return _storeHoursCellAccessibilityText;
			}
			set
			{
				SetProperty(ref _storeHoursCellAccessibilityText, value);
			}
		}

		private MvxObservableCollection<BaseCellViewModel> _listItems { get; set; }
		public MvxObservableCollection<BaseCellViewModel> ListItems
		{
			get
			{
				return _listItems;
			}
			set
			{
				_listItems = value;
				// Raised by hand because the backing member is a property, not a field that
				// SetProperty could take by ref.
				RaisePropertyChanged(() => ListItems);
			}
		}
	}
}
