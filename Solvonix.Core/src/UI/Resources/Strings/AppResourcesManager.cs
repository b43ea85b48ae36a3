using System.Globalization;
using System.Resources;

namespace Solvonix.Core.UI.Resources.Strings
{
    /// <summary>
    /// The resource manager behind the AppResources strings and the culture they are read in
    /// (the current UI culture while Culture is null).
    /// </summary>
    public partial class AppResources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        public static ResourceManager ResourceManager =>
            resourceMan ??= new ResourceManager("Solvonix.Core.UI.Resources.Strings.AppResources", typeof(AppResources).Assembly);

        public static CultureInfo Culture
        {
            get => resourceCulture;
            set => resourceCulture = value;
        }
    }
}
