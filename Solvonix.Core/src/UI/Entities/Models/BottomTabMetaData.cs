using Solvonix.Core.UI.Entities.PageModels;

namespace Solvonix.Core.UI.Entities.Models
{
    /// <summary>
    /// A main tab as NavigationHelper keeps it: its name, its position and the model shown in it.
    /// </summary>
    public class BottomTabMetaData
    {
        public string TabName { get; set; }

        public int TabIndex { get; set; }

        public NavigatingViewModel Model { get; set; }
    }
}
