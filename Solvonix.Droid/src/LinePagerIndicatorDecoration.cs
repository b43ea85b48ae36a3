/*
 * Draws a row of dot indicators over the bottom of a horizontal RecyclerView, one per adapter
 * item, centred across the width, with the dot of the first visible item in the active colour.
 * Sizes are fixed in dp, and both colours are read from resources when each instance is built.
 */
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Android.Views;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using Solvonix.Core;

namespace Solvonix.Droid
{
    public class LinePagerIndicatorDecoration : RecyclerView.ItemDecoration
    {
        /// <summary>
        /// Screen density from system resources; every size below is a dp count multiplied by it.
        /// </summary>
        private static float DP = Resources.System.DisplayMetrics.Density;
        private int mIndicatorHeight = (int)(DP * 16);

        private float mIndicatorStrokeWidth = DP * 2;
        private float mIndicatorItemLength = DP * 16;
        private float mIndicatorItemPadding = DP;

        /// <summary>
        /// Resolved once from the app-wide context when the decoration is constructed, not per
        /// draw.
        /// </summary>
        private int colorActive = ContextCompat.GetColor(Xamarin.Essentials.Platform.AppContext, Resource.Color.brand_red);
        private int colorInactive = ContextCompat.GetColor(Xamarin.Essentials.Platform.AppContext, Resource.Color.gray_lightest);

        private readonly Paint mPaintFill = new Paint();
        private readonly Paint mPaintStroke = new Paint();

        public LinePagerIndicatorDecoration()
        {
            mPaintFill.StrokeCap = Paint.Cap.Round;
            mPaintFill.StrokeWidth = mIndicatorStrokeWidth;
            mPaintFill.SetStyle(Paint.Style.Fill);
            mPaintFill.AntiAlias = true;

            mPaintStroke.StrokeCap = Paint.Cap.Round;
            mPaintStroke.StrokeWidth = mIndicatorStrokeWidth;
            mPaintStroke.SetStyle(Paint.Style.Stroke);
            mPaintStroke.AntiAlias = true;
            // The stroke paint keeps the active colour, so every dot gets an outline in that
            // colour.
            mPaintStroke.Color = new Color(colorActive);
        }

        public override void OnDrawOver(Canvas c, RecyclerView parent, RecyclerView.State state)
        {
            base.OnDrawOver(c, parent, state);
            int itemCount = parent.GetAdapter().ItemCount;
            // center horizontal 
            float totalLength = mIndicatorItemLength * itemCount;
            // Math.Max keeps the gap total at zero when the adapter is empty. The loop then draws
            // nothing.
            float paddingBetweenItems = Math.Max(0, itemCount - 1) * mIndicatorItemPadding;
            float indicatorTotalWidth = totalLength + paddingBetweenItems;
            // Example at density 2 with three items: lengths 3 × 32 = 96 plus gaps 2 × 2 = 4 give
            // 100, so on a 300 px wide list the row starts at x = 100.
            float indicatorStartX = (parent.Width - indicatorTotalWidth) / 2f;

            // center vertical indicators
            float indicatorPosY = parent.Height - mIndicatorHeight / 2f;

            // The cast requires a LinearLayoutManager on the list.
            LinearLayoutManager layoutManager = (LinearLayoutManager)parent.GetLayoutManager();
            int firstVisibleItem = layoutManager.FindFirstVisibleItemPosition();
            if (firstVisibleItem == -1)
            {
                // With no visible item reported (-1), the first dot is treated as active.
                firstVisibleItem = 0;
            }

            drawInactiveIndicators(c, indicatorStartX, indicatorPosY, itemCount, firstVisibleItem);
        }

        private void drawInactiveIndicators(Canvas c, float indicatorStartX, float indicatorPosY, int itemCount, int activeposition)
        {
            float itemWidth = mIndicatorItemLength + mIndicatorItemPadding;

            float start = indicatorStartX;
            for (int i = 0; i < itemCount; i++)
            {
                // draw a circle for every item
                mPaintFill.Color = (i == activeposition) ? new Color(colorActive) : new Color(colorInactive);
                // The centres sit one item length past each step start. In the example above that
                // is x = 132, 166 and 200, with radius 34 / 6 ≈ 5.7 px. The outline is drawn
                // before the fill.
                c.DrawCircle(start + mIndicatorItemLength, indicatorPosY, itemWidth / 6F, mPaintStroke);
                c.DrawCircle(start + mIndicatorItemLength, indicatorPosY, itemWidth / 6F, mPaintFill);

                start += itemWidth;
            }
        }


        /// <summary>
        /// Draws a filled circle, then, when borderWidth is positive, a border inset by half its
        /// width so it stays inside the radius. Afterwards it restores the paint's colour, style
        /// and stroke width, so the caller's paint is left as it was.
        /// </summary>
        private void fillCircleStrokeBorder(Canvas c, float cx, float cy, float radius, int circleColor, float borderWidth, int borderColor, Paint p)
        {
            int paintColor = (int)p.Color;
            p.Color = new Color(circleColor);
            Paint.Style paintStyle = p.GetStyle();
            p.SetStyle(Paint.Style.Fill);
            c.DrawCircle(cx, cy, radius, p);
            if (borderWidth > 0)
            {
                p.Color = new Color(borderColor);
                p.SetStyle(Paint.Style.Stroke);
                float strokeWidth = p.StrokeWidth;
                p.StrokeWidth = borderWidth;
                c.DrawCircle(cx, cy, radius - borderWidth / 2, p);
                p.StrokeWidth = strokeWidth;
            }
            p.Color = new Color(paintColor);
            p.SetStyle(paintStyle);
        }
    }
}
