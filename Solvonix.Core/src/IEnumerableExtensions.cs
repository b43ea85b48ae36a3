/*
 * Turns a sequence into an MvvmCross observable collection, reusing it when it already is one, and
 * returns the last N items of a sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.ViewModels;

namespace Solvonix.Core
{
    public static class IEnumerableExtensions
    {
        public static MvxObservableCollection<T> ToMvxObservableCollection<T>(this IEnumerable<T> collection)
        {
            var results = collection as MvxObservableCollection<T>;
            return results != null ? results: new MvxObservableCollection<T>(collection);
        }

        public static IEnumerable<T> TakeLast<T>(this IEnumerable<T> source, int N)
        {
            // The source is enumerated twice, once to count and once to skip. An N larger than the
            // count returns every item.
            return source.Skip(Math.Max(0, source.Count() - N));
        }
    }
}
