// Stand-in for Acr.UserDialogs (not served): nobody is there to read a dialog, so each one is answered at once as a user
// who closes it: alerts close (their action runs), confirms answer UserDialogs.ConfirmAnswer (false unless a test sets it),
// action sheets pick UserDialogs.ActionSheetAnswer (cancelled unless a test sets it), date prompts answer
// UserDialogs.DatePromptAnswer (cancelled unless a test sets it), other prompts are cancelled.
// UserDialogs.Alerts keeps each alert shown, as the screen would have shown it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Acr.UserDialogs
{
    public enum iOSPickerStyle { Auto, Compact, Inline, Wheels }

    public class AlertConfig
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string OkText { get; set; } = "Ok";
        public Action OnAction { get; set; }

        public AlertConfig SetTitle(string title) { Title = title; return this; }
        public AlertConfig SetMessage(string message) { Message = message; return this; }
        public AlertConfig SetOkText(string text) { OkText = text; return this; }
        public AlertConfig SetAction(Action action) { OnAction = action; return this; }
    }

    public class ConfirmConfig
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string OkText { get; set; } = "Ok";
        public string CancelText { get; set; } = "Cancel";
        public Action<bool> OnAction { get; set; }

        public ConfirmConfig SetTitle(string title) { Title = title; return this; }
        public ConfirmConfig SetMessage(string message) { Message = message; return this; }
        public ConfirmConfig SetOkText(string text) { OkText = text; return this; }
        public ConfirmConfig SetCancelText(string text) { CancelText = text; return this; }
    }

    public class ActionSheetOption
    {
        public ActionSheetOption(string text, Action action = null)
        {
            Text = text;
            Action = action;
        }

        public string Text { get; }
        public Action Action { get; }
    }

    public class ActionSheetConfig
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public ActionSheetOption Cancel { get; set; }
        public IList<ActionSheetOption> Options { get; } = new List<ActionSheetOption>();

        public ActionSheetConfig Add(string text, Action action = null, string icon = null) { Options.Add(new ActionSheetOption(text, action)); return this; }
        public ActionSheetConfig SetCancel(string text = null, Action action = null, string icon = null) { Cancel = new ActionSheetOption(text ?? "Cancel", action); return this; }
    }

    public class PromptConfig
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string Placeholder { get; set; }
        public string OkText { get; set; } = "Ok";
        public string CancelText { get; set; } = "Cancel";
    }

    public class PromptResult
    {
        public PromptResult(bool ok, string text) { Ok = ok; Text = text; }
        public bool Ok { get; }
        public string Text { get; }
    }

    public class DatePromptConfig
    {
        public string Title { get; set; }
        public DateTime? SelectedDate { get; set; }
        public DateTime? MinimumDate { get; set; }
        public DateTime? MaximumDate { get; set; }
        public iOSPickerStyle iOSPickerStyle { get; set; }
    }

    public class DatePromptResult
    {
        public DatePromptResult(bool ok, DateTime selectedDate) { Ok = ok; SelectedDate = selectedDate; }
        public bool Ok { get; }
        public DateTime SelectedDate { get; }
    }

    public interface IUserDialogs
    {
        IDisposable Alert(string message, string title = null, string okText = null);
        IDisposable Alert(AlertConfig config);
        Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null);
        Task AlertAsync(AlertConfig config, CancellationToken? cancelToken = null);
        Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null);
        Task<bool> ConfirmAsync(ConfirmConfig config, CancellationToken? cancelToken = null);
        IDisposable Confirm(ConfirmConfig config);
        IDisposable ActionSheet(ActionSheetConfig config);
        Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, params string[] buttons);
        Task<PromptResult> PromptAsync(PromptConfig config, CancellationToken? cancelToken = null);
        Task<DatePromptResult> DatePromptAsync(DatePromptConfig config, CancellationToken? cancelToken = null);
        Task<DatePromptResult> DatePromptAsync(string title = null, DateTime? selectedDate = null, CancellationToken? cancelToken = null);
    }

    public partial class UserDialogs : IUserDialogs
    {
        public static IUserDialogs Instance { get; set; } = new UserDialogs();

        /// <summary>What every confirm answers (the stand-in's only setting): false, as a user who closes it, unless a test sets it.</summary>
        public static bool ConfirmAnswer { get; set; }

        /// <summary>The option every action sheet picks, by its text, as a user would; null (or no such option) cancels.</summary>
        public static string ActionSheetAnswer { get; set; }

        /// <summary>The date every date prompt answers, as a user who picks it; null cancels.</summary>
        public static DateTime? DatePromptAnswer { get; set; }

        /// <summary>The alerts shown so far, oldest first (what a user would have read).</summary>
        public static List<AlertConfig> Alerts { get; } = new List<AlertConfig>();

        static readonly IDisposable Closed = new Done();

        /// <summary>
        /// okText is dropped here, so the alert keeps "Ok"; Acr.UserDialogs shows the given text.
        /// </summary>
        public IDisposable Alert(string message, string title = null, string okText = null) =>
            Alert(new AlertConfig { Message = message, Title = title });

        public IDisposable Alert(AlertConfig config)
        {
            lock (Alerts) Alerts.Add(config);
            // The action runs before the call returns; in Acr.UserDialogs it runs only when the
            // user closes the alert.
            config.OnAction?.Invoke();
            // Disposing does nothing here; in Acr.UserDialogs it dismisses a dialog still on
            // screen.
            return Closed;
        }

        public Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null) =>
            AlertAsync(new AlertConfig { Message = message, Title = title });

        public Task AlertAsync(AlertConfig config, CancellationToken? cancelToken = null)
        {
            Alert(config);
            return Task.CompletedTask;
        }

        /// <summary>
        /// okText and cancelText are dropped here; Acr.UserDialogs shows them on the buttons.
        /// </summary>
        public Task<bool> ConfirmAsync(string message, string title = null, string okText = null, string cancelText = null, CancellationToken? cancelToken = null) =>
            ConfirmAsync(new ConfirmConfig { Message = message, Title = title });

        public Task<bool> ConfirmAsync(ConfirmConfig config, CancellationToken? cancelToken = null)
        {
            var answer = ConfirmAnswer;
            config.OnAction?.Invoke(answer);
            return Task.FromResult(answer);
        }

        public IDisposable Confirm(ConfirmConfig config)
        {
            ConfirmAsync(config);
            return Closed;
        }

        public IDisposable ActionSheet(ActionSheetConfig config)
        {
            var picked = config.Options.FirstOrDefault(o => o.Text == ActionSheetAnswer) ?? config.Cancel;
            picked?.Action?.Invoke();
            return Closed;
        }

        public Task<string> ActionSheetAsync(string title, string cancel, string destructive, CancellationToken? cancelToken = null, params string[] buttons) =>
            Task.FromResult(buttons.Contains(ActionSheetAnswer) ? ActionSheetAnswer : cancel);

        public Task<PromptResult> PromptAsync(PromptConfig config, CancellationToken? cancelToken = null) =>
            Task.FromResult(new PromptResult(false, string.Empty));

        public Task<DatePromptResult> DatePromptAsync(DatePromptConfig config, CancellationToken? cancelToken = null) =>
            Task.FromResult(new DatePromptResult(DatePromptAnswer != null, DatePromptAnswer ?? config.SelectedDate ?? DateTime.Today));

        public Task<DatePromptResult> DatePromptAsync(string title = null, DateTime? selectedDate = null, CancellationToken? cancelToken = null) =>
            DatePromptAsync(new DatePromptConfig { Title = title, SelectedDate = selectedDate });

        sealed class Done : IDisposable { public void Dispose() { } }
    }
}
