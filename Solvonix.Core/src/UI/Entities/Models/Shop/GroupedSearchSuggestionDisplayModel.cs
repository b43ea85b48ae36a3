/*
 * Groups search suggestions under a title for a grouped list. The constructor copies the given
 * suggestions into the list itself.
 */
using System.Collections.Generic;
using System.Windows.Input;

namespace Solvonix.Core.UI.Entities.Models.Shop
{
    public class GroupedSearchSuggestionDisplayModel : List<SearchSuggestionDisplayModel>
	{
		public GroupedSearchSuggestionDisplayModel(string groupTitle, IList<SearchSuggestionDisplayModel> list) : base(list)
		{
			GroupTitle = groupTitle;
			// Computed only here, so setting GroupTitle later leaves this heading text unchanged.
			AccessibilityGroupTitle = groupTitle + " heading";
		}

		public string GroupTitle { get; set; }

		public string AccessibilityGroupTitle { get; set; }

        public string GroupRightButtonText { get; set; }

        public bool GroupRightButtonVisible { get; set; }

        public ICommand RightButtonCommand { get; set; }

    }
}
