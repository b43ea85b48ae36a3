/*
 * Base for view models started with a typed parameter. MvvmCross's Prepare can store it, or, when
 * state is restored from a bundle, it is deserialized from JSON under the "parameter" key.
 * Initialize passes whatever was stored to the subclass's Init, so a parameter set after
 * initialization never reaches it. Also adds helpers to call a phone number and to open a URL.
 */
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;

namespace Solvonix.Core
{
    public abstract class BaseViewModel<TInit> : BaseViewModel, IMvxViewModel<TInit>
    {
        /// <summary>
        /// Stays default(TInit) when neither Prepare nor a bundle provides a value.
        /// </summary>
        private TInit _parameter;
        
        protected abstract Task Init(TInit parameter);

        public BaseViewModel(IAggregatedServices aggregatedServices) : base(aggregatedServices)
        { }

        protected override void InitFromBundle(IMvxBundle parameters)
        {
            base.InitFromBundle(parameters);

            // A missing key, or JSON that deserializes to null, leaves any earlier parameter in
            // place.
            if (parameters.Data.ContainsKey("parameter"))
            {
                var parameterBundle = JsonConvert.DeserializeObject<TInit>(parameters.Data["parameter"]);
                if (parameterBundle != null)
                {
                    _parameter = (TInit)Convert.ChangeType(parameterBundle, typeof(TInit));
                }
            }
        }
        public void Prepare(TInit parameter)
        {
            _parameter = parameter;
        }

        public TInit Parameter => _parameter;

        public override Task Initialize()
        {
            return Init(_parameter);
        }        

        public void CallStore(string phoneNumber)
        {
            PlatformService.CallPhoneNumberAsync(phoneNumber);
        }

        public Task OpenUrl(string url, bool modal = false)
        {
            // The catch only sees exceptions thrown while navigation is being started; a failure
            // inside the returned task surfaces through that task.
            try
            {
                if (modal)
                {
                    // Use modalwebview
                    ModalWebViewParameter parameter = new ModalWebViewParameter
                    {
                        ParentViewModelType = this.GetType(),
                        Url = url,
                        Title = ViewTitle
                    };
                    return NavigationService.Navigate<ModalWebViewParameter>(typeof(ModalWebViewViewModel), parameter);
                    
                }
                else
                {
                    // Use browser
                    return NavigationService.ChangePresentation(new OpenUrlPresentationHint(url, false));
                }
            }
            catch
            {
                // unable to go to url
                return Task.CompletedTask;
            }
        }
    }
}
