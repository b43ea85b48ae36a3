// Stand-in for MvvmCross (not served here): navigation. A view model is created by IMvxViewModelLoader
// (constructor injection, Prepare/Initialize), shown through IMvxViewDispatcher (which hands it to the
// IMvxViewPresenter), and a navigation that expects a result completes when Close(viewModel, result) is called.
using System;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Core;
using MvvmCross.IoC;
using MvvmCross.Presenters.Hints;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Navigation
{
    /// <summary>Passed to the view model loader by navigations; nothing here reads it.</summary>
    public interface IMvxNavigateEventArgs
    {
    }

    public interface IMvxNavigationService
    {
        Task<bool> Navigate<TViewModel>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel;
        Task<bool> Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter>;
        Task<TResult> Navigate<TViewModel, TResult>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModelResult<TResult>;
        Task<TResult> Navigate<TViewModel, TParameter, TResult>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter, TResult>;

        Task<bool> Navigate(Type viewModelType, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default);
        Task<bool> Navigate<TParameter>(Type viewModelType, TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default);
        Task<TResult> Navigate<TParameter, TResult>(Type viewModelType, TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default);

        Task<TResult> NavigateForResult<TResult>(Type viewModelType, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default);

        Task<bool> Close(IMvxViewModel viewModel, CancellationToken cancellationToken = default);
        Task<bool> Close<TResult>(IMvxViewModelResult<TResult> viewModel, TResult result, CancellationToken cancellationToken = default);

        Task<bool> ChangePresentation(MvxPresentationHint hint, CancellationToken cancellationToken = default);
    }

    public class MvxNavigationService : IMvxNavigationService
    {
        public MvxNavigationService(IMvxViewModelLoader viewModelLoader, IMvxViewDispatcher viewDispatcher, IMvxIoCProvider iocProvider)
        {
            ViewModelLoader = viewModelLoader;
            ViewDispatcher = viewDispatcher;
            IocProvider = iocProvider;
        }

        protected IMvxViewModelLoader ViewModelLoader { get; }
        protected IMvxViewDispatcher ViewDispatcher { get; }
        protected IMvxIoCProvider IocProvider { get; }

        public Task<bool> Navigate<TViewModel>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel
            => Navigate(typeof(TViewModel), presentationBundle, cancellationToken);

        public Task<bool> Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter>
            => Navigate(typeof(TViewModel), param, presentationBundle, cancellationToken);

        public Task<TResult> Navigate<TViewModel, TResult>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModelResult<TResult>
            => NavigateForResult<TResult>(typeof(TViewModel), presentationBundle, cancellationToken);

        public Task<TResult> Navigate<TViewModel, TParameter, TResult>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter, TResult>
            => Navigate<TParameter, TResult>(typeof(TViewModel), param, presentationBundle, cancellationToken);

        public Task<bool> Navigate(Type viewModelType, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
        {
            var request = NewRequest(viewModelType, presentationBundle);
            request.ViewModelInstance = ViewModelLoader.LoadViewModel(request, null);
            return Navigate(request, request.ViewModelInstance, presentationBundle, cancellationToken);
        }

        public Task<bool> Navigate<TParameter>(Type viewModelType, TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
        {
            var request = NewRequest(viewModelType, presentationBundle);
            request.ViewModelInstance = ViewModelLoader.LoadViewModel(request, param, null);
            return Navigate(request, request.ViewModelInstance, presentationBundle, cancellationToken);
        }

        public Task<TResult> NavigateForResult<TResult>(Type viewModelType, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
        {
            var request = NewRequest(viewModelType, presentationBundle);
            return NavigateForResult<TResult>(request, () => ViewModelLoader.LoadViewModel(request, null), presentationBundle, cancellationToken);
        }

        public Task<TResult> Navigate<TParameter, TResult>(Type viewModelType, TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
        {
            var request = NewRequest(viewModelType, presentationBundle);
            return NavigateForResult<TResult>(request, () => ViewModelLoader.LoadViewModel(request, param, null), presentationBundle, cancellationToken);
        }

        /// <summary>Shows a loaded view model through the dispatcher (and so the presenter).</summary>
        protected virtual Task<bool> Navigate(MvxViewModelRequest request, IMvxViewModel viewModel, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
        {
            // This stub raises no WillNavigate or DidNavigate event, unlike MvvmCross's
            // MvxNavigationService, which raises them around showing a view model; Close and
            // ChangePresentation here likewise raise none of its close or presentation events.
            if (cancellationToken.IsCancellationRequested)
                return Task.FromResult(false);
            if (request is MvxViewModelInstanceRequest instanceRequest)
                instanceRequest.ViewModelInstance = viewModel;
            return ViewDispatcher.ShowViewModel(request);
        }

        /// <summary>Shows the view model and waits until it is closed with a result (default when closed without one).</summary>
        private async Task<TResult> NavigateForResult<TResult>(MvxViewModelInstanceRequest request, Func<IMvxViewModel> load, IMvxBundle presentationBundle, CancellationToken cancellationToken)
        {
            var viewModel = load();
            var completion = new TaskCompletionSource<object>(TaskCreationOptions.RunContinuationsAsynchronously);
            if (viewModel is IMvxViewModelResult<TResult> resultViewModel)
                resultViewModel.CloseCompletionSource = completion;
            else
                completion.TrySetResult(default(TResult));
            using (cancellationToken.Register(() => completion.TrySetCanceled()))
            {
                request.ViewModelInstance = viewModel;
                if (!await Navigate(request, viewModel, presentationBundle, cancellationToken).ConfigureAwait(false))
                    return default;
                try
                {
                    return (TResult)await completion.Task.ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    return default;
                }
            }
        }

        /// <summary>The presenter closes the view model's view on an MvxClosePresentationHint.</summary>
        public virtual Task<bool> Close(IMvxViewModel viewModel, CancellationToken cancellationToken = default)
            => ViewDispatcher.ChangePresentation(new MvxClosePresentationHint(viewModel));

        /// <summary>Closes the view model and hands the result to the navigation that opened it.</summary>
        public virtual async Task<bool> Close<TResult>(IMvxViewModelResult<TResult> viewModel, TResult result, CancellationToken cancellationToken = default)
        {
            // Detached while the view closes, so ViewDestroy does not cancel the waiting navigation.
            var completion = viewModel.CloseCompletionSource;
            viewModel.CloseCompletionSource = null;
            var closed = await Close((IMvxViewModel)viewModel, cancellationToken).ConfigureAwait(false);
            if (closed)
                completion?.TrySetResult(result);
            else
                viewModel.CloseCompletionSource = completion;
            return closed;
        }

        public virtual Task<bool> ChangePresentation(MvxPresentationHint hint, CancellationToken cancellationToken = default)
            => ViewDispatcher.ChangePresentation(hint);

        private static MvxViewModelInstanceRequest NewRequest(Type viewModelType, IMvxBundle presentationBundle)
            => new MvxViewModelInstanceRequest(viewModelType) { PresentationValues = presentationBundle.SafeGetData() };
    }

    public static class MvxNavigationExtensions
    {
        /// <summary>
        /// Navigate&lt;TResult&gt;(type) for a view model that returns a result. An extension, so that
        /// Navigate&lt;TViewModel&gt;(null) keeps meaning the generic navigation with no presentation bundle.
        /// </summary>
        public static Task<TResult> Navigate<TResult>(this IMvxNavigationService navigationService, Type viewModelType,
            IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            => navigationService.NavigateForResult<TResult>(viewModelType, presentationBundle, cancellationToken);
    }
}
