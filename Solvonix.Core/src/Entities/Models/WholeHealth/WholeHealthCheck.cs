/*
 * One health check question and answer with a list of recommendations. A caller stores a chosen
 * index with SetRecommendation and later reads the matching item with GetSelectedRecommendation.
 */
using System.Collections.Generic;
using Solvonix.Core.Entities.Enums.WholeHealth;

namespace Solvonix.Core.Entities.Models.WholeHealth
{
	public class WholeHealthCheck
	{
		/// <summary>
		/// Null until SetRecommendation is called. The index is not checked when it is stored, only
		/// when it is read.
		/// </summary>
		private int? _selectedRecommendationIndex;

		public WholeHealthCheckStatus Status { get; set; }
		public string Category { get; set; }
		public string CategoryDescription { get; set; }
		public bool HasRecommendations { get; set; }
		public List<WholeHealthRecommendation> Recommendations { get; set; }
		public string Answer { get; set; }
		public string PetMasterId { get; set; }
		public string Question { get; set; }

		public bool IsDeepLink { get; set; }

		public void SetRecommendation(int index) => _selectedRecommendationIndex = index;

		public WholeHealthRecommendation GetSelectedRecommendation()
		{
			WholeHealthRecommendation recommendation = null;
			if (!_selectedRecommendationIndex.HasValue || Recommendations == null)
			{
				return recommendation;
			}

			int index = _selectedRecommendationIndex.GetValueOrDefault();

			// Out-of-range indexes return null instead of throwing: with three recommendations,
			// index 3 or -1 yields null. Because only the index is stored, replacing
			// Recommendations after a selection resolves the index against the new list.
			if (index >= 0 && index < Recommendations.Count)
			{
				recommendation = Recommendations[index];
			}

			return recommendation;
		}
	}
}
