using Solvonix.Core.UI.Entities.Models;
using Xamarin.Forms.Maps;

namespace Solvonix.Core.UI.Controls.Map
{
    /// <summary>
    /// A store locator map pin that knows the store row it stands for.
    /// </summary>
    public class CustomPin : Pin
    {
        public StoreDisplayModel Store { get; set; }
    }
}
