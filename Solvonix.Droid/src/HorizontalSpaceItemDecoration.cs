using Android.Graphics;
using Android.Views;
using AndroidX.RecyclerView.Widget;

namespace Solvonix.Droid
{
    /// <summary>
    /// Puts the given horizontal space after each item of a horizontal list but the last, so the
    /// items are spaced apart without a gap at the end.
    /// </summary>
    public class HorizontalSpaceItemDecoration : RecyclerView.ItemDecoration
    {
        readonly int _horizontalSpacing;

        public HorizontalSpaceItemDecoration(int horizontalSpacing)
        {
            _horizontalSpacing = horizontalSpacing;
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            var position = parent.GetChildAdapterPosition(view);
            var itemCount = parent.GetAdapter()?.ItemCount ?? 0;
            outRect.Set(0, 0, position != RecyclerView.NoPosition && position < itemCount - 1 ? _horizontalSpacing : 0, 0);
        }
    }
}
