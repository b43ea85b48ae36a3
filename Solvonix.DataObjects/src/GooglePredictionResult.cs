/*
 * Prediction list keeping only each prediction's description text.
 */
using System.Collections.Generic;

namespace Solvonix.DataObjects
{
	public class GooglePredictionResult
	{
		public List<Prediction> Predictions { get; set; }
	}

	public class Prediction
	{
		public string Description { get; set; }
	}
}
