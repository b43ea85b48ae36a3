/*
 * Passes a single URL, fixed at construction.
 */
namespace Solvonix.Core
{
	public class WebUrlParameter
	{
		public string Url { get; private set; }

		public WebUrlParameter(string url)
		{
			Url = url;
		}
	}
}
