/*
 * Loads this cell's view from its XAML markup at run time, then binds two named elements, a stack
 * layout and an SVG image, to fields that the rest of the partial class can use.
 */
#pragma warning disable
namespace Solvonix.Core
{
	[global::Xamarin.Forms.Xaml.XamlFilePathAttribute("Pages/ContentViews/cell_repeat_item_info.xaml")]
	public partial class cell_repeat_item_info : global::Solvonix.Core.BaseContentView
	{
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
		global::Xamarin.Forms.StackLayout ScheduleLayout;
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
		global::FFImageLoading.Svg.Forms.SvgCachedImage arrow;
		
		private void __InitComponentRuntime()
		{
			global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(global::Solvonix.Core.cell_repeat_item_info));
			// These lookups must run after the load, because the named elements exist only once
			// the markup has built the view.
			ScheduleLayout = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.StackLayout>(this, "ScheduleLayout");
			arrow = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::FFImageLoading.Svg.Forms.SvgCachedImage>(this, "arrow");
		}
	}
}
#pragma warning restore
