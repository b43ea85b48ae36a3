// Stand-in for MvvmCross (not served here): views, the view-model-to-view lookup and the view dispatcher.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using MvvmCross.Base;
using MvvmCross.IoC;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;

namespace MvvmCross.Views
{
    public interface IMvxView
    {
        object DataContext { get; set; }
        IMvxViewModel ViewModel { get; set; }
    }

    public interface IMvxViewsContainer
    {
        void Add(Type viewModelType, Type viewType);
        void Add<TViewModel, TView>() where TViewModel : IMvxViewModel where TView : IMvxView;
        void AddAll(IEnumerable<Assembly> viewAssemblies);
        /// <summary>Throws KeyNotFoundException when no view is known for the view model.</summary>
        Type GetViewType(Type viewModelType);
    }

    public class MvxViewsContainer : IMvxViewsContainer
    {
        private readonly Dictionary<Type, Type> _bindings = new Dictionary<Type, Type>();

        public void Add(Type viewModelType, Type viewType)
        {
            lock (_bindings) _bindings[viewModelType] = viewType;
        }

        public void Add<TViewModel, TView>() where TViewModel : IMvxViewModel where TView : IMvxView
            => Add(typeof(TViewModel), typeof(TView));

        /// <summary>Maps each concrete IMvxView to the view model type of its most derived ViewModel property.</summary>
        public void AddAll(IEnumerable<Assembly> viewAssemblies)
        {
            foreach (var viewType in viewAssemblies.Distinct().SelectMany(a => a.CreatableTypes()))
            {
                if (!typeof(IMvxView).IsAssignableFrom(viewType))
                    continue;
                // Views are matched only through their ViewModel property here; MvvmCross also
                // uses the MvxViewFor attribute and naming conventions.
                var viewModelType = ViewModelTypeOf(viewType);
                if (viewModelType == null)
                    continue;
                lock (_bindings)
                    if (!_bindings.ContainsKey(viewModelType))
                        _bindings[viewModelType] = viewType;
            }
        }

        public Type GetViewType(Type viewModelType)
        {
            lock (_bindings)
                if (viewModelType != null && _bindings.TryGetValue(viewModelType, out var viewType))
                    return viewType;
            throw new KeyNotFoundException($"Could not find view for {viewModelType}");
        }

        private static Type ViewModelTypeOf(Type viewType)
        {
            for (var type = viewType; type != null; type = type.BaseType)
            {
                var property = type.GetProperty("ViewModel", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                var propertyType = property?.PropertyType;
                if (propertyType != null && propertyType != typeof(IMvxViewModel)
                    && typeof(IMvxViewModel).IsAssignableFrom(propertyType) && !propertyType.IsInterface && !propertyType.IsAbstract)
                    return propertyType;
            }
            return null;
        }
    }

    public interface IMvxViewDispatcher : IMvxMainThreadAsyncDispatcher
    {
        Task<bool> ShowViewModel(MvxViewModelRequest request);
        Task<bool> ChangePresentation(MvxPresentationHint hint);
    }

    /// <summary>Hands requests and hints to the presenter on the main thread.</summary>
    public class MvxViewDispatcher : MvxMainThreadAsyncDispatcher, IMvxViewDispatcher
    {
        private readonly Func<IMvxViewPresenter> _presenter;

        public MvxViewDispatcher(IMvxViewPresenter presenter) : this(() => presenter) { }

        /// <summary>The presenter is looked up on each call (e.g. resolved from IoC once the platform registered it).</summary>
        public MvxViewDispatcher(Func<IMvxViewPresenter> presenter)
        {
            _presenter = presenter;
        }

        public async Task<bool> ShowViewModel(MvxViewModelRequest request)
        {
            var shown = false;
            await ExecuteOnMainThreadAsync(async () => shown = await _presenter().Show(request).ConfigureAwait(false), false).ConfigureAwait(false);
            return shown;
        }

        public async Task<bool> ChangePresentation(MvxPresentationHint hint)
        {
            var changed = false;
            await ExecuteOnMainThreadAsync(async () => changed = await _presenter().ChangePresentation(hint).ConfigureAwait(false), false).ConfigureAwait(false);
            return changed;
        }
    }
}
