/*
 * Configures a checkbox picker: its title, whether it is modal, its options, whether an Other
 * entry with free text is offered, and the selection type.
 */
using System.Collections.Generic;

namespace Solvonix.Core
{
    public class CheckBoxParameter
    {
        public string Title { get; set; }
        public bool IsModal { get; set; }
        public List<CheckBoxModel> CheckBoxes { get; set; }
        public bool HasOtherOption { get; set; }
        public SelectionType SelectionType { get; set; }
        public string OtherValue { get; set; }

    }
}
