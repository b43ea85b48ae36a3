/*
 * A list of cell view models that also implements IGrouping, so it can serve as one section whose
 * key is a header view model.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solvonix.Core
{
    public class CellGrouping : List<BaseCellViewModel>, IGrouping<SectionHeaderCellViewModel, BaseCellViewModel>
    {

        public CellGrouping(SectionHeaderCellViewModel key) : base()
        {
            Key = key;
        }

        public CellGrouping(SectionHeaderCellViewModel key, IEnumerable<BaseCellViewModel> collection) : base(collection)
        {
            Key = key;
        }

        /// <summary>
        /// With this constructor, Key stays null until it is set through the property.
        /// </summary>
        public CellGrouping(int capacity) : base(capacity)
        {
        }

        public SectionHeaderCellViewModel Key { get; set; }
    }
}
