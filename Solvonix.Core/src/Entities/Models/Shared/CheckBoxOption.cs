/*
 * Plain settable data for one selectable option: its order, id, label, selection state and display
 * flags. The class itself holds no logic or checks.
 */
using Solvonix.Core.Entities.Enums.Shop;

namespace Solvonix.Core.Entities.Models.Shared
{
    public class CheckBoxOption
    {
        public int SortOrder { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
        public bool IsSelected { get; set; }
        public bool IsCheckBox { get; set; }
        public bool IsLink { get; set; }
        public bool IsSinglePetApplyAll { get; set; }
    }
}
