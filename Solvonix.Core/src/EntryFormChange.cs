/*
 * Plain data holder with one settable string and two settable booleans, and no behavior.
 */
using Xamarin.Forms.Internals;

namespace Solvonix.Core
{
    public class EntryFormChange
    {
        public string FocusEntryFieldName { get; set; }
        public bool IsAlert { get; set; }
        public bool ShowAlert { get; set; }
    }
}
