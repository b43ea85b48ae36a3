/*
 * Draws a numeric badge near the top-right corner of the drawable's bounds: a dark ring, a red
 * filled circle and a centred white count. The constructor builds the three paints once. setCount
 * stores the text, decides whether anything is drawn and invalidates. Draw then sizes every shape
 * from the current Bounds. Nothing is drawn until setCount is called with a value other than "0".
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using AndroidX.Core.Content;

namespace Solvonix.Droid
{
    public class BadgeDrawable : Drawable
    {
        private Paint _badgePaint;
        private Paint _ringPaint;
        private Paint _textPaint;
        private Rect _textRect = new Rect();
        /// <summary>
        /// False until setCount runs, so a fresh badge draws nothing.
        /// </summary>
        private bool mWillDraw;
        private string mCount = "";

        public override int Opacity
        {
            get
            {
                return (int)Format.Rgba8888;
            }
        }

        public BadgeDrawable(Context context)
        {
            _badgePaint = new Paint
            {
                Color = Color.Red,
                AntiAlias = true
            };

            _badgePaint.SetStyle(Paint.Style.Fill);

            // The ring is drawn first and two pixels wider than the red circle, so it shows as an
            // outline around it.
            _ringPaint = new Paint
                {
                    Color = new Android.Graphics.Color(ContextCompat.GetColor(context, Resource.Color.very_dark_blue))
                };

				_ringPaint.AntiAlias = true;

				_ringPaint.SetStyle(Paint.Style.Fill);

				_textPaint = new Paint
				{
                    Color = Android.Graphics.Color.White,
					TextAlign = Paint.Align.Center,
					TextSize = 28,
					AntiAlias = true
                };
            _textPaint.SetTypeface(Typeface.Create("primary", TypefaceStyle.Normal));
        }

        public override void Draw(Canvas canvas)
        {
            if (!mWillDraw)
            {
                return;
            }

            var bounds = Bounds;
            float width = bounds.Right - bounds.Left;
            float height = bounds.Bottom - bounds.Top;

            // Position the badge in the top-right quadrant of the icon.

            /*Using Max of width or height computed above allows the badge to be
            * already in portrait mode while still being contained within the bounds
            * of the view.*/
            float radius = ((float)Math.Max(width, height) / 2) / 2;
            // Example: 100 x 100 bounds give radius 25, centerX 100 - 25 - 1 + 5 = 79 and centerY
            // 20. The circle therefore sits near the top-right corner and can reach past the top
            // and right edges.
            float centerX = (width - radius - 1) + 5;
            float centerY = radius - 5;

            // Counts of three or more characters get circles one pixel larger. With radius 25 the
            // ring becomes 33 and the red fill 31, instead of 32 and 30.
            if (mCount.Length <= 2)
            {
                canvas.DrawCircle(centerX, centerY, (int)(radius + 7.5), _ringPaint);
                // Draw badge circle.
                canvas.DrawCircle(centerX, centerY, (int)(radius + 5.5), _badgePaint);
            }
            else
            {
                canvas.DrawCircle(centerX, centerY, (int)(radius + 8.5), _ringPaint);
                canvas.DrawCircle(centerX, centerY, (int)(radius + 6.5), _badgePaint);
            }

            // Draw badge count text inside the circle.
            _textPaint.GetTextBounds(mCount, 0, mCount.Length, _textRect);
            // The text bounds give the glyph height. Adding half of it to the centre places the
            // baseline so the digits sit roughly centred vertically.
            float textHeight = _textRect.Bottom - _textRect.Top;
            float textY = centerY + (textHeight / 2f);

            // Any text longer than three characters, such as "1000", is replaced by "999+".
            if (mCount.Length > 3)
            {
                canvas.DrawText("999+", centerX, textY, _textPaint);
            }
            else
            {
                canvas.DrawText(mCount, centerX, textY, _textPaint);
            }
        }

        /*
        Sets the count (i.e notifications) to display.
        */
        public void setCount(string count)
        {
            mCount = count;

            // Only draw a badge if there are notifications.
            mWillDraw = count != "0";
            // Schedules a redraw so the new count or hidden state shows. Only the exact string "0"
            // hides the badge; any other text, including an empty string, is drawn.
            InvalidateSelf();
        }



        public override void SetAlpha(int alpha)
        {
        }

        public override void SetColorFilter(ColorFilter colorFilter)
        {
        }
    }
}
