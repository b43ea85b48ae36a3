/*
 * Reports whether a curbside status fragment is among the fragments held by the presenter's
 * current fragment manager.
 */
using System.Collections.Generic;
using System.Linq;
using AndroidX.Fragment.App;
using Solvonix.Core;

namespace Solvonix.Droid
{
    public class PresentationService : IPresentationService
    {
        public PresentationService()
        {
        }

        public bool IsCurbsideViewPresented()
        {
            // A missing presenter, fragment manager or fragment list ends in an empty list, so the
            // answer is false rather than an exception.
            var fragments = Presenter.Current?.CurrentFragmentManager?.Fragments?.ToList();
            var curbsideFragment = fragments?.Where(p => p.GetType() == typeof(CurbsideStatusFragment))?.ToList();

            if (curbsideFragment == null)
                curbsideFragment = new List<Fragment>();

            return curbsideFragment.Any();
        }
    }
}
