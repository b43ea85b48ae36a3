/*
 * Rounds a review rating to the nearest half point and tests whether a decimal array is null or
 * holds only zeros.
 */
using System;

namespace Solvonix.Core
{
    public static class DoubleExtensions
    {
        public static double RoundToNearestHalfPoint(this double rating)
        {
            //Reviews UX: ratings that would round up to five-stars should still display a half-star.
            double roundedResult;

            if (rating > 4.5 && rating < 5)
            {
                roundedResult = 4.5;
            }
            else
            {
                // Doubling, rounding and halving snaps the value to halves. For example, 3.74
                // gives 3.5, and 3.75 gives 4.0 because midpoints round away from zero.
                roundedResult = Math.Round(rating * 2, MidpointRounding.AwayFromZero) / 2;
            }

            return roundedResult;
        }

        public static bool IsEmptyOrAllZeros(this decimal[] array)
        {
            // A null array counts as all zeros, and so does an array with no elements.
            if (array == null) return true;
            for (var i = 0; i < array.Length; i++)
            {
                if (array[i] != 0) return false;
            }

            return true;
        }
    }
}
