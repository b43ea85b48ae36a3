/*
 * Carries the ids picked in a checkbox picker back to the caller, with the selection type and any
 * Other text.
 */
using System.Collections.Generic;

namespace Solvonix.Core
{
    public class CheckBoxSelectedParameter
    {
        public List<string> Ids { get; set; }
        public string OtherValue { get; set; }

        public SelectionType SelectionType { get; set; }

        /// <summary>
        /// If otherValue is omitted, OtherValue is empty rather than null; ids is stored as passed,
        /// so a null list stays null.
        /// </summary>
        public CheckBoxSelectedParameter(List<string> ids, SelectionType selectionType, string otherValue = "")
        {
            this.Ids = ids;
            this.SelectionType = selectionType;
            this.OtherValue = otherValue;
        }
    }
}
