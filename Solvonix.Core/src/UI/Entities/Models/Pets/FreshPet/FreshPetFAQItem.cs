/*
 * Wraps one FAQ entry for an expandable list and keeps a screen-reader announcement matching it.
 * Constructing the item, setting PrimaryHeader or Description, and running HandleExpansion each
 * rebuild ReaderText from the header, description, position and expanded state. Only ReaderText
 * and IsExpanded raise change notifications, so the header and description setters reach the view
 * only through the ReaderText change they cause.
 */
using System.Threading.Tasks;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;

namespace Solvonix.Core.UI.Entities.Models.Pets.FreshPet
{
    public class FreshPetFAQItem : ObservableObject
    {
        private string _readerText;

        private bool _isExpanded;

        private string _primaryHeader;

        private string _description;

        public int Index { get; set; }

        public int TotalIndex { get; set; }

        public string PrimaryHeader
        {
            get => _primaryHeader;
            set
            {
                _primaryHeader = value;
                UpdateReaderText();
            }
        }

        public string Description
        {
            get => _description;
            set
            {
                _description = value;
                UpdateReaderText();
            }
        }

        public string ReaderText
        {
            get => _readerText;
            set => SetProperty(ref _readerText, value);
        }

        public bool IsExpanded
        {
            get => _isExpanded;
            set => SetProperty(ref _isExpanded, value);
        }

        public AsyncCommand HandleExpansion { get; set; }

        public FreshPetFAQItem(int itemIndex, int totalItems)
        {
            HandleExpansion = new AsyncCommand(OnHandleExpansion);
            IsExpanded = false;
            Index = itemIndex;
            TotalIndex = totalItems;
            // Index and TotalIndex are assigned first so the first ReaderText carries the
            // position. Header and description are still null here, and the text is rebuilt when
            // they are assigned.
            UpdateReaderText();
        }

        /// <summary>
        /// Joins four parts with ". ": the position, the current state, the header (plus the
        /// description only when expanded) and a double-tap prompt naming the opposite state.
        /// Example: item 2 of 5, collapsed, gives the position with 2 and 5, the collapsed text,
        /// the header alone, then the prompt with the expanded text.
        /// </summary>
        private void UpdateReaderText()
        {
            var accessibilityTitle = $@"{AppResources.FAQAccessibilityText} {AppResources.ItemText}, {Index} {AppResources.OfText} {TotalIndex}";
            var accessibilityState = IsExpanded ? AppResources.ExpandedAnnounceText : AppResources.CollapsedAnnounceText;
            var description = PrimaryHeader;
            if (IsExpanded)
            {
                description += ". " + Description;
            }

            var actionText = IsExpanded ? AppResources.CollapsedAnnounceText : AppResources.ExpandedAnnounceText;
            var accessibilityAction = AppResources.DoubleTapToActivate + " " + actionText;
            ReaderText = accessibilityTitle + ". " + accessibilityState + ". " + description + ". " +
                         accessibilityAction;
        }

        /// <summary>
        /// Rebuilds ReaderText here because setting IsExpanded alone does not refresh it. The work
        /// is synchronous and returns a completed task.
        /// </summary>
        private Task OnHandleExpansion()
        {
            IsExpanded = !IsExpanded;
            UpdateReaderText();

            return Task.CompletedTask;
        }
    }
}
