/*
 * Declares the MvvmCross Forms page for AddressDetailViewXFViewModel, shown inside a navigation
 * page. It also declares a template selector that gives every item the same single template.
 */
using MvvmCross;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Solvonix.Core;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Solvonix.Core
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	[MvxContentPagePresentation(
		  WrapInNavigationPage = true
	)]
	public partial class AddressDetailViewXFView : MvxContentPage<AddressDetailViewXFViewModel>
	{
		public AddressDetailViewXFView()
		{
			InitializeComponent();
		}
	}

	public class AddressDetailViewXFViewDataTemplateSelector : DataTemplateSelector
	{
		readonly DataTemplate no_contentview_found;

		public AddressDetailViewXFViewDataTemplateSelector()
		{
			no_contentview_found = new DataTemplate(typeof(no_contentview_found));
		}

		/// <summary>
		/// The item and container are ignored, so every item gets the one template built in the
		/// constructor, reused rather than created per call.
		/// </summary>
		protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
		{
			return no_contentview_found;
		}
	}
}
