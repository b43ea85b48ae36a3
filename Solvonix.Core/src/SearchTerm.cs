/*
 * Cacheable search entry holding display text, a suggestion and a category; the text doubles as
 * its cache key.
 */
using Solvonix.DataObjects;
using System;

namespace Solvonix.Core
{
	public class SearchTerm : ICachedEntity<string> 
	{
		public string Text { get; set; }
		/// <summary>
		/// Id and Text share one value, and the constructor sets neither, so both start null.
		/// </summary>
		public string Id { get => Text; set { Text = value; } }
		public SearchSuggestion SearchSuggestion { get; set; }
		public DateTime DateLastCached { get; set; }
		public Category Category { get; set; }

		public SearchTerm(SearchSuggestion searchSuggestion, Category category)
		{
			SearchSuggestion = searchSuggestion;
			Category = category;
		}
	}
}
