/*
 * Holds one check's status, category, answer and recommendations, plus a selected-recommendation
 * index that stays out of the serialized data.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Solvonix.DataObjects
{
    public class Check
    {
		/// <summary>
		/// The selection is not serialized and stays null until SetRecommendation is called.
		/// </summary>
		[JsonIgnore]
		private int? _selectedRecommendationIndex;


		public CheckStatus Status { get; set; }
		public string Category { get; set; }
		public string CategoryDescription{get;set;}
		public bool HasRecommendations { get; set; }
		public List<Recommendation> Recommendations { get; set; }
		public string Answer { get; set; }


		/// <summary>
		/// Stores any index unchecked; the range is checked only when reading.
		/// </summary>
		public void SetRecommendation(int index)
		{
			_selectedRecommendationIndex = index;
		}

		public Recommendation GetSelectedRecommendation()
		{
			Recommendation selected = null;
			if(_selectedRecommendationIndex != null && this.Recommendations != null)
			{
				int selectedIndex = _selectedRecommendationIndex.GetValueOrDefault();
				// An out-of-range index, such as 3 with three recommendations, or a negative one
				// returns null instead of throwing.
				if (selectedIndex >= 0 && selectedIndex < Recommendations.Count)
				{
					selected = Recommendations[selectedIndex];
				}
			}
			return selected;
		}


    }
}
