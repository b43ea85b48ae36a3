/*
 * Passes a title and URL for a terms page, both set through the constructor.
 */
namespace Solvonix.Core
{
    public class TermsAndConditionsParameter
    {
        public string Title { get; set; }
        public string Url { get; set; }

        public TermsAndConditionsParameter(string title, string url)
        {
            Title = title;
            Url = url;
        }
    }
}
