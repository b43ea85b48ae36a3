/*
 * Screen view model that shows a page given by URL, starting with a localised terms-and-conditions
 * title.
 */
using System.Threading.Tasks;
using Solvonix.Core.Resources.Localization;

namespace Solvonix.Core
{
    public class TermsAndConditionsViewModel : BaseViewModel<TermsAndConditionsParameter>
    {
        private string _url;
        
        public string Url
        {
            get => _url;
            set => SetProperty(ref _url, value);
        }
        
        public TermsAndConditionsViewModel(IAggregatedServices aggregatedServices) 
            : base(aggregatedServices)
        {
            ViewTitle = strings.terms_and_conditions;
        }

        /// <summary>
        /// Replaces the default title with the parameter's title and sets the URL, then completes
        /// synchronously with an already finished task.
        /// </summary>
        protected override Task Init(TermsAndConditionsParameter parameter)
        {
            ViewTitle = parameter.Title;
            Url = parameter.Url;
            
            return Task.FromResult(0);
        }
    }
}
