// Stand-in for MvvmCross (not served here): builds view models through IoC constructor injection and
// runs their start of life (Init(bundle), ReloadState, Start, Prepare, Initialize).
using System;
using System.Threading.Tasks;
using MvvmCross.Exceptions;
using MvvmCross.IoC;
using MvvmCross.Navigation;

namespace MvvmCross.ViewModels
{
    public interface IMvxViewModelLoader
    {
        IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState, IMvxNavigateEventArgs navigationArgs = null);
        IMvxViewModel LoadViewModel<TParameter>(MvxViewModelRequest request, TParameter param, IMvxBundle savedState, IMvxNavigateEventArgs navigationArgs = null);
    }

    public class MvxViewModelLoader : IMvxViewModelLoader
    {
        private readonly IMvxIoCProvider _iocProvider;

        public MvxViewModelLoader(IMvxIoCProvider iocProvider)
        {
            _iocProvider = iocProvider;
        }

        public IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState, IMvxNavigateEventArgs navigationArgs = null)
        {
            if (request is MvxViewModelInstanceRequest { ViewModelInstance: { } instance })
                return instance;
            var viewModel = Create(request);
            RunLifecycle(viewModel, request, savedState, vm => vm.Prepare());
            return viewModel;
        }

        public IMvxViewModel LoadViewModel<TParameter>(MvxViewModelRequest request, TParameter param, IMvxBundle savedState, IMvxNavigateEventArgs navigationArgs = null)
        {
            if (request is MvxViewModelInstanceRequest { ViewModelInstance: { } instance })
                return instance;
            var viewModel = Create(request);
            RunLifecycle(viewModel, request, savedState, vm =>
            {
                vm.Prepare();
                if (vm is IMvxViewModel<TParameter> withParameter)
                    withParameter.Prepare(param);
                else
                    throw new MvxException("{0} does not take a parameter of type {1}", vm.GetType().Name, typeof(TParameter).Name);
            });
            return viewModel;
        }

        private IMvxViewModel Create(MvxViewModelRequest request)
        {
            try
            {
                return (IMvxViewModel)_iocProvider.IoCConstruct(request.ViewModelType);
            }
            catch (Exception ex)
            {
                throw new MvxException(ex, "Failed to construct and initialize ViewModel for type {0}", request.ViewModelType);
            }
        }

        private static void RunLifecycle(IMvxViewModel viewModel, MvxViewModelRequest request, IMvxBundle savedState, Action<IMvxViewModel> prepare)
        {
            viewModel.Init(new MvxBundle(request.ParameterValues));
            if (savedState != null)
                viewModel.ReloadState(savedState);
            viewModel.Start();
            prepare(viewModel);
            viewModel.InitializeTask = InitializeAsync(viewModel);
        }

        // Runs Initialize without waiting for it; a throw ends up in InitializeTask.
        private static async Task InitializeAsync(IMvxViewModel viewModel) => await viewModel.Initialize();
    }
}
