/*
 * A labelled group of prescriptions for a drop-down, with a count and count text stored separately
 * from the Records list.
 */
using System.Collections.Generic;

namespace Solvonix.Core.Entities.Models.Prescriptions
{
    public class PrescriptionsSummary
    {
        public string DropDownText { get; set; }
        public string TypeName { get; set; }
        public int TotalCount { get; set; }
        public string TotalCountText { get; set; }
        public List<Prescription> Records { get; set; }
    }
}
