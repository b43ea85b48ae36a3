/*
 * List cell for one search suggestion or recent search term. It holds the title, an optional
 * subtitle and the accessibility text, plus the suggestion used when the cell is selected.
 */
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class SearchSuggestionCellViewModel : BaseCellViewModel
    {
		private string _title;
        public string Title
		{
			get { return _title; }
			set { SetProperty(ref _title, value); }
		}

        private string _subtitle;
        public string Subtitle
        {
            get { return _subtitle; }
            set { SetProperty(ref _subtitle, value); }
        }
        
        private string _AccessibilityText;
        public string AccessibilityText
        {
            get { return _AccessibilityText; }
            set { SetProperty(ref _AccessibilityText, value); }
        }

        public SearchSuggestion SearchSuggestion { get; private set; }

		/// <summary>
		/// Subtitle and AccessibilityText stay null until the list builder sets them.
		/// </summary>
		public SearchSuggestionCellViewModel(SearchSuggestion searchSuggestion)
		{
			SearchSuggestion = searchSuggestion;
			Title = searchSuggestion.Result;
		}

	    /// <summary>
	    /// The title comes from the term's text, and the suggestion is whatever the term carries.
	    /// </summary>
	    public SearchSuggestionCellViewModel(SearchTerm searchTerm)
	    {
		    Title = searchTerm.Text;
		    SearchSuggestion = searchTerm.SearchSuggestion;
	    }
    }
}
