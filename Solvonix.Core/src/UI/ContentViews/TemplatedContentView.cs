/*
 * A Xamarin.Forms content view that exposes page state as bindable properties so that templates
 * can react to it: error text, busy flags, load completion, the error screen, and the retry and
 * call commands. SetModel makes a NavigatingViewModel the binding context and binds each property
 * one-way to the matching model member. The view therefore mirrors the model but never writes back
 * to it. ViewOnAppearing and ViewOnDisappearing hand out delegates to appearance hooks, which do
 * nothing here unless a subclass overrides them.
 */
using Solvonix.Core.UI.Entities.PageModels;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace Solvonix.Core.UI.ContentViews;

public class TemplatedContentView : ContentView
{
    public static readonly BindableProperty ErrorTextProperty =
        BindableProperty.Create(nameof(ErrorText), typeof(string), typeof(TemplatedContentView), defaultValue: string.Empty);

    public static readonly BindableProperty IsBusyProperty =
        BindableProperty.Create(nameof(IsBusy), typeof(bool), typeof(TemplatedContentView), defaultValue: false);

    public static readonly BindableProperty IsTransparentBusyProperty =
        BindableProperty.Create(nameof(IsTransparentBusy), typeof(bool), typeof(TemplatedContentView), defaultValue: false);

    public static readonly BindableProperty LoadCompletedProperty =
        BindableProperty.Create(nameof(LoadCompleted), typeof(bool), typeof(TemplatedContentView), defaultValue: false);

    /// <summary>
    /// Defaults to null, so a template bound to it has no command until SetModel links it to the
    /// model's Retry member.
    /// </summary>
    public static readonly BindableProperty RetryCommandProperty =
        BindableProperty.Create(nameof(RetryCommand), typeof(ICommand), typeof(TemplatedContentView), defaultValue: null);

    public static readonly BindableProperty ShowErrorScreenProperty =
        BindableProperty.Create(nameof(ShowErrorScreen), typeof(bool), typeof(TemplatedContentView), false);

    public static readonly BindableProperty CallCustomerServiceCommandProperty =
        BindableProperty.Create(nameof(CallCustomerServiceCommand), typeof(ICommand), typeof(TemplatedContentView));

    public TemplatedContentView()
    {
        ErrorText = string.Empty;
    }

    /// <summary>
    /// Each read returns a delegate to the private empty hook; subclasses can override the property
    /// to supply their own action.
    /// </summary>
    public virtual Action ViewOnAppearing => OnAppearing;

    public virtual Action ViewOnDisappearing => OnDisappearing;

    public string ErrorText
    {
        get { return (string)GetValue(ErrorTextProperty); }
        set { SetValue(ErrorTextProperty, value); }
    }

    public bool IsBusy
    {
        get { return (bool)GetValue(IsBusyProperty); }
        set { SetValue(IsBusyProperty, value); }
    }

    public bool IsTransparentBusy
    {
        get { return (bool)GetValue(IsTransparentBusyProperty); }
        set { SetValue(IsTransparentBusyProperty, value); }
    }

    public bool LoadCompleted
    {
        get { return (bool)GetValue(LoadCompletedProperty); }
        set { SetValue(LoadCompletedProperty, value); }
    }

    public ICommand RetryCommand
    {
        get { return (ICommand)GetValue(RetryCommandProperty); }
        set { SetValue(RetryCommandProperty, value); }
    }

    public bool ShowErrorScreen
    {
        get { return (bool)GetValue(ShowErrorScreenProperty); }
        set { SetValue(ShowErrorScreenProperty, value); }
    }

    public ICommand CallCustomerServiceCommand
    {
        get => (ICommand)GetValue(CallCustomerServiceCommandProperty);
        set => SetValue(CallCustomerServiceCommandProperty, value);
    }

    /// <summary>
    /// Every binding names the model as its source explicitly, so these bindings do not depend on
    /// BindingContext. OneWay means model changes update the view, while setting these properties
    /// on the view leaves the model untouched.
    /// </summary>
    private void SetBindings(NavigatingViewModel model)
    {
        SetBinding(ErrorTextProperty, new Binding(nameof(NavigatingViewModel.ErrorText), BindingMode.OneWay, source: model));
        SetBinding(IsBusyProperty, new Binding(nameof(NavigatingViewModel.IsBusy), BindingMode.OneWay, source: model));
        SetBinding(IsTransparentBusyProperty, new Binding(nameof(NavigatingViewModel.IsTransparentBusy), BindingMode.OneWay, source: model));
        SetBinding(LoadCompletedProperty, new Binding(nameof(NavigatingViewModel.LoadCompleted), BindingMode.OneWay, source: model));
        SetBinding(ShowErrorScreenProperty, new Binding(nameof(NavigatingViewModel.ShowErrorScreen), BindingMode.OneWay, source: model));
        // The source member is Retry, not RetryCommand, so renaming it on the model silently
        // breaks the retry button.
        SetBinding(RetryCommandProperty, new Binding(nameof(NavigatingViewModel.Retry), BindingMode.OneWay, source: model));
        SetBinding(TemplatedContentView.CallCustomerServiceCommandProperty, new Binding(nameof(NavigatingViewModel.CallCustomerServiceCommand), BindingMode.OneWay, source: model));
    }

    /// <summary>
    /// BindingContext is set first so that elements inside the template resolve against the model.
    /// SetBindings then links this view's own properties, and ApplyBindings re-evaluates the
    /// bindings against the new context.
    /// </summary>
    public void SetModel(NavigatingViewModel value)
    {
        BindingContext = value;
        SetBindings(value);
        ApplyBindings();
    }

    /// <summary>
    /// Intentionally empty default hooks exposed through ViewOnAppearing and ViewOnDisappearing.
    /// </summary>
    private void OnAppearing()
    {
    }

    private void OnDisappearing()
    {
    }
}
