using System.Collections.Generic;
using System.Linq;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Solvonix.Core;

namespace Solvonix.Droid
{
    /// <summary>
    /// Shows a list of cell groupings (the ListItems of a grouped list view model) as one flat list:
    /// each grouping's section header cell, when it has one, followed by its cells. Items that are
    /// not groupings are shown as they are.
    /// </summary>
    public class CellGroupingAdapter : MvxRecyclerAdapter
    {
        public CellGroupingAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
        {
        }

        IEnumerable<object> Cells()
        {
            if (ItemsSource == null)
                yield break;
            foreach (var item in ItemsSource)
            {
                if (item is CellGrouping grouping)
                {
                    if (grouping.Key != null)
                        yield return grouping.Key;
                    foreach (var cell in grouping)
                        yield return cell;
                }
                else
                {
                    yield return item;
                }
            }
        }

        public override int ItemCount => Cells().Count();

        public override object GetItem(int viewPosition) => Cells().ElementAtOrDefault(viewPosition);
    }
}
