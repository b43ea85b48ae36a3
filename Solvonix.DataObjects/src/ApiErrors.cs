/*
 * Wraps a list of API errors and returns the first one, or null when the list is null or empty.
 */
using System.Collections.Generic;
using System.Linq;

namespace Solvonix.DataObjects
{
	public class ApiErrors
	{
		public List<ApiError> Errors { get; set; }

		public ApiError FirstError()
		{
			return Errors?.FirstOrDefault();
		}
	}
}
