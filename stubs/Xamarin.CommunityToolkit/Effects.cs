// Stand-in for Xamarin.CommunityToolkit.Effects (not served): the attached properties the XAML and code set; no platform effect renders them here.
using System.Windows.Input;
using Xamarin.CommunityToolkit.Effects.Semantic;
using Xamarin.Forms;

[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.Effects")]
[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.UI.Views")]
[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.Converters")]
[assembly: XmlnsDefinition("http://xamarin.com/schemas/2020/toolkit", "Xamarin.CommunityToolkit.Behaviors")]

namespace Xamarin.CommunityToolkit.Effects.Semantic
{
    public enum SemanticInclusion { Default, Include, Exclude, ExcludeWithChildren }
    // The XAML names the first level both as H1 and as Level1.
    public enum HeadingLevel { None, H1, H2, Level1 = H1 }
}

namespace Xamarin.CommunityToolkit.Effects
{
    static class Attached
    {
        /// <summary>
        /// No change callback here, so setting a value never adds the effect to the view, unlike
        /// the toolkit, which attaches the effect when the value changes.
        /// </summary>
        public static BindableProperty Create<TOwner>(string name, System.Type type, object defaultValue = null) =>
            BindableProperty.CreateAttached(name, type, typeof(TOwner), defaultValue);
    }

    public class SemanticEffect : RoutingEffect
    {
        public SemanticEffect() : base("Xamarin.CommunityToolkit.SemanticEffect") { }
        public static readonly BindableProperty DescriptionProperty = Attached.Create<SemanticEffect>("Description", typeof(string));
        public static readonly BindableProperty HintProperty = Attached.Create<SemanticEffect>("Hint", typeof(string));
        public static readonly BindableProperty HeadingLevelProperty = Attached.Create<SemanticEffect>("HeadingLevel", typeof(HeadingLevel), HeadingLevel.None);
        public static readonly BindableProperty SemanticInclusionProperty = Attached.Create<SemanticEffect>("SemanticInclusion", typeof(SemanticInclusion), SemanticInclusion.Default);
        public static string GetDescription(BindableObject view) => (string)view.GetValue(DescriptionProperty);
        public static void SetDescription(BindableObject view, string value) => view.SetValue(DescriptionProperty, value);
        public static string GetHint(BindableObject view) => (string)view.GetValue(HintProperty);
        public static void SetHint(BindableObject view, string value) => view.SetValue(HintProperty, value);
        public static HeadingLevel GetHeadingLevel(BindableObject view) => (HeadingLevel)view.GetValue(HeadingLevelProperty);
        public static SemanticInclusion GetSemanticInclusion(BindableObject view) => (SemanticInclusion)view.GetValue(SemanticInclusionProperty);
        public static void SetSemanticInclusion(BindableObject view, SemanticInclusion value) => view.SetValue(SemanticInclusionProperty, value);
    }

    public class TouchEffect : RoutingEffect
    {
        public TouchEffect() : base("Xamarin.CommunityToolkit.TouchEffect") { }
        public static readonly BindableProperty CommandProperty = Attached.Create<TouchEffect>("Command", typeof(ICommand));
        public static readonly BindableProperty CommandParameterProperty = Attached.Create<TouchEffect>("CommandParameter", typeof(object));
        public static readonly BindableProperty LongPressCommandProperty = Attached.Create<TouchEffect>("LongPressCommand", typeof(ICommand));
        public static readonly BindableProperty LongPressDurationProperty = Attached.Create<TouchEffect>("LongPressDuration", typeof(int), 500);
        public static ICommand GetCommand(BindableObject view) => (ICommand)view.GetValue(CommandProperty);
        public static object GetCommandParameter(BindableObject view) => view.GetValue(CommandParameterProperty);
        public static ICommand GetLongPressCommand(BindableObject view) => (ICommand)view.GetValue(LongPressCommandProperty);
        public static int GetLongPressDuration(BindableObject view) => (int)view.GetValue(LongPressDurationProperty);
    }

    public class ShadowEffect : RoutingEffect
    {
        public ShadowEffect() : base("Xamarin.CommunityToolkit.ShadowEffect") { }
        public static readonly BindableProperty ColorProperty = Attached.Create<ShadowEffect>("Color", typeof(Color), Color.Default);
        public static readonly BindableProperty OffsetXProperty = Attached.Create<ShadowEffect>("OffsetX", typeof(double), 0d);
        public static readonly BindableProperty OffsetYProperty = Attached.Create<ShadowEffect>("OffsetY", typeof(double), 0d);
        public static Color GetColor(BindableObject view) => (Color)view.GetValue(ColorProperty);
        public static double GetOffsetX(BindableObject view) => (double)view.GetValue(OffsetXProperty);
        public static double GetOffsetY(BindableObject view) => (double)view.GetValue(OffsetYProperty);
    }

    public class CornerRadiusEffect : RoutingEffect
    {
        public CornerRadiusEffect() : base("Xamarin.CommunityToolkit.CornerRadiusEffect") { }
        public static readonly BindableProperty CornerRadiusProperty = Attached.Create<CornerRadiusEffect>("CornerRadius", typeof(CornerRadius), default(CornerRadius));
        public static CornerRadius GetCornerRadius(BindableObject view) => (CornerRadius)view.GetValue(CornerRadiusProperty);
    }
}
