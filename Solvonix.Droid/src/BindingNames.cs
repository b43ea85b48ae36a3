/*
 * Each value equals its constant's name. Several match the literal names that binding factories
 * register, such as "HintText", "TopMargin" and "PhotoView". Those Register methods do not
 * reference these constants, so renaming either side breaks the match.
 */
namespace Solvonix.Droid
{
    /// <summary>
    /// Provides the list of allowed binding names
    /// </summary>
    public class BindingNames
    {
        public const string MenuIcon = "MenuIcon";
        public const string GotFocus = "GotFocus";
        public const string TextEntry = "TextEntry";
        public const string WebView = "WebView";
        public const string HintText = "HintText";
        public const string PhotoView = "PhotoView";
        public const string MvxTextColor = "MvxTextColor";
        public const string TopMargin = "TopMargin";
        public const string ConfirmationMessage = "ConfirmationMessage";
        public const string StyledText = "StyledText";
        public const string BrandAndProduct = "BrandAndProduct";
        public const string ScaleType = "ScaleType";
        public const string AddDrawableOnSuccess = "AddDrawableOnSuccess";
        public const string DetailsLink = "DetailsLink";
    }
}
