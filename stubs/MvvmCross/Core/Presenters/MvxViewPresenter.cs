// Stand-in for MvvmCross (not served here): view presenters. MvxAttributeViewPresenter picks the show/close
// action from the presentation attribute on the view registered for the view model.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using MvvmCross.Presenters.Attributes;
using MvvmCross.Presenters.Hints;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Presenters
{
    public interface IMvxViewPresenter
    {
        Task<bool> Show(MvxViewModelRequest request);
        Task<bool> ChangePresentation(MvxPresentationHint hint);
        Task<bool> Close(IMvxViewModel viewModel);
        void AddPresentationHintHandler<THint>(Func<THint, Task<bool>> action) where THint : MvxPresentationHint;
    }

    public abstract class MvxViewPresenter : IMvxViewPresenter
    {
        private readonly Dictionary<Type, Func<MvxPresentationHint, Task<bool>>> _hintHandlers =
            new Dictionary<Type, Func<MvxPresentationHint, Task<bool>>>();

        public abstract Task<bool> Show(MvxViewModelRequest request);
        public abstract Task<bool> Close(IMvxViewModel viewModel);

        public void AddPresentationHintHandler<THint>(Func<THint, Task<bool>> action) where THint : MvxPresentationHint
            => _hintHandlers[typeof(THint)] = hint => action((THint)hint);

        /// <summary>A close hint closes its view model; other hints go to the handler added for their type (or a base type).</summary>
        public virtual Task<bool> ChangePresentation(MvxPresentationHint hint)
        {
            if (hint is MvxClosePresentationHint closeHint)
                return Close(closeHint.ViewModelToClose);
            for (var type = hint.GetType(); type != null; type = type.BaseType)
                if (_hintHandlers.TryGetValue(type, out var handler))
                    return handler(hint);
            return Task.FromResult(false);
        }
    }

    public class MvxPresentationAttributeAction
    {
        public Func<Type, IMvxPresentationAttribute, MvxViewModelRequest, Task<bool>> ShowAction { get; set; }
        public Func<IMvxViewModel, IMvxPresentationAttribute, Task<bool>> CloseAction { get; set; }
    }

    public interface IMvxAttributeViewPresenter : IMvxViewPresenter
    {
        IDictionary<Type, MvxPresentationAttributeAction> AttributeTypesToActionsDictionary { get; }
        void RegisterAttributeTypes();
        IMvxPresentationAttribute GetPresentationAttribute(MvxViewModelRequest request);
    }

    public abstract class MvxAttributeViewPresenter : MvxViewPresenter, IMvxAttributeViewPresenter
    {
        private IDictionary<Type, MvxPresentationAttributeAction> _attributeTypesToActions;
        private IMvxViewsContainer _viewsContainer;

        public virtual IMvxViewsContainer ViewsContainer
        {
            get => _viewsContainer ??= Mvx.IoCProvider.Resolve<IMvxViewsContainer>();
            set => _viewsContainer = value;
        }

        public IDictionary<Type, MvxPresentationAttributeAction> AttributeTypesToActionsDictionary
        {
            get
            {
                if (_attributeTypesToActions == null)
                {
                    _attributeTypesToActions = new Dictionary<Type, MvxPresentationAttributeAction>();
                    RegisterAttributeTypes();
                }
                return _attributeTypesToActions;
            }
        }

        public abstract void RegisterAttributeTypes();

        /// <summary>The attribute used when the view carries none.</summary>
        public abstract MvxBasePresentationAttribute CreatePresentationAttribute(Type viewModelType, Type viewType);

        /// <summary>
        /// No IMvxOverridePresentationAttribute check here; in MvvmCross a view implementing it can
        /// supply the attribute per request.
        /// </summary>
        public virtual IMvxPresentationAttribute GetPresentationAttribute(MvxViewModelRequest request)
        {
            var viewType = ViewsContainer.GetViewType(request.ViewModelType);
            var attribute = viewType.GetCustomAttributes<MvxBasePresentationAttribute>(true).FirstOrDefault()
                            ?? CreatePresentationAttribute(request.ViewModelType, viewType);
            attribute.ViewType ??= viewType;
            attribute.ViewModelType ??= request.ViewModelType;
            return attribute;
        }

        public override Task<bool> Show(MvxViewModelRequest request)
        {
            var attribute = GetPresentationAttribute(request);
            return GetPresentationAttributeAction(attribute).ShowAction(attribute.ViewType, attribute, request);
        }

        public override Task<bool> Close(IMvxViewModel viewModel)
        {
            var attribute = GetPresentationAttribute(new MvxViewModelInstanceRequest(viewModel));
            return GetPresentationAttributeAction(attribute).CloseAction(viewModel, attribute);
        }

        protected MvxPresentationAttributeAction GetPresentationAttributeAction(IMvxPresentationAttribute attribute)
        {
            // Base attribute types are tried here too; MvvmCross looks up only the exact attribute
            // type and throws otherwise.
            for (var type = attribute.GetType(); type != null; type = type.BaseType)
                if (AttributeTypesToActionsDictionary.TryGetValue(type, out var action))
                    return action;
            throw new KeyNotFoundException($"No show/close action registered for {attribute.GetType().Name}");
        }
    }
}

namespace MvvmCross
{
    using MvvmCross.Presenters;

    public static class MvxPresentationAttributeDictionaryExtensions
    {
        public static void Register<TMvxPresentationAttribute>(this IDictionary<Type, MvxPresentationAttributeAction> dictionary,
            Func<Type, TMvxPresentationAttribute, MvxViewModelRequest, Task<bool>> showAction,
            Func<IMvxViewModel, TMvxPresentationAttribute, Task<bool>> closeAction)
            where TMvxPresentationAttribute : class, IMvxPresentationAttribute
        {
            dictionary[typeof(TMvxPresentationAttribute)] = new MvxPresentationAttributeAction
            {
                ShowAction = (view, attribute, request) => showAction(view, (TMvxPresentationAttribute)attribute, request),
                CloseAction = (viewModel, attribute) => closeAction(viewModel, (TMvxPresentationAttribute)attribute)
            };
        }
    }
}

namespace MvvmCross.Presenters.Attributes
{
    public interface IMvxPresentationAttribute
    {
        Type ViewType { get; set; }
        Type ViewModelType { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public abstract class MvxBasePresentationAttribute : Attribute, IMvxPresentationAttribute
    {
        public Type ViewType { get; set; }
        public Type ViewModelType { get; set; }
    }
}
