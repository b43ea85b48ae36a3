/*
 * Renders CustomUserEntry on Android by restyling the native text field and translating the
 * entry's string KeyboardType and ActionType into Android input types and IME actions.
 * OnElementChanged does this setup for each new element and stores it in customEntry.
 * SetAccessibilitySettings then reads that field again on every element property change. Focus
 * gains and losses are reported both by the native FocusChange event and by the OnFocusChanged
 * override, and they run the element's EditingStartedCommand or EditingEndedCommand. Errors from
 * the accessibility step are logged through an ILogger resolved from the MvvmCross container.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Views.Accessibility;
using Android.Views.InputMethods;
using MvvmCross;
using MvvmCross.Plugin.Color.Platforms.Android;
using Solvonix.Core;
using Solvonix.Droid;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;

[assembly: ExportRenderer(typeof(CustomUserEntry), typeof(CustomUserEntryRenderer))]
namespace Solvonix.Droid
{
    public class CustomUserEntryRenderer : EntryRenderer
    {
        /// <summary>
        /// Holds the last CustomUserEntry seen in OnElementChanged. It stays null when the new
        /// element is some other Entry type, and then SetAccessibilitySettings does nothing.
        /// </summary>
        public CustomUserEntry customEntry { get; set; }
        public CustomUserEntryRenderer(Context context) : base(context) { }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            if (Control != null)
            {
                // A transparent GradientDrawable replaces the native background, so nothing is
                // drawn behind the text.
                var gradientBackground = new Android.Graphics.Drawables.GradientDrawable();
                gradientBackground.SetColor(Color.Transparent.ToArgb());
                Control.SetBackground(gradientBackground);
                Control.SetTextColor(Colors.SolvonixNewCharcoal.ToNativeColor());
                // Sets a left padding of 20 pixels and zero padding on the top, right and bottom.
                Control.SetPadding(20,0,0,0);
            }

            // A null NewElement means the renderer is being detached, so no handler, input type or
            // IME action is applied.
            if (e.NewElement == null)
            {
                return;
            }

            // The handler reads Element when the event fires, not when it is subscribed, so it
            // always acts on whichever element is current.
            Control.FocusChange += Control_FocusChange;
            if (e.NewElement is CustomUserEntry customEntry1)
            {
                customEntry = customEntry1;

                if (!string.IsNullOrEmpty(customEntry.KeyboardType))
                {
                    // The string is matched case-insensitively against TextInputType names, so
                    // "numeric" selects Numeric. A string that names no member makes Enum.Parse
                    // throw, and nothing here catches it. A member without a case below leaves
                    // Control.InputType as the base renderer set it.
                    TextInputType textInputType = (TextInputType)Enum.Parse(typeof(TextInputType), string.IsNullOrEmpty(customEntry.KeyboardType) ? "Default" : customEntry.KeyboardType, true);
                    switch (textInputType)
                    {
                        case TextInputType.TextCapitalizedCharacter:
                            // Uppercases every character and uses the postal-address text
                            // variation.
                            Control.InputType = Android.Text.InputTypes.TextFlagCapCharacters | Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationPostalAddress;
                            break;
                        case TextInputType.TextCapitalizedSentence:
                            Control.InputType = Android.Text.InputTypes.TextFlagCapSentences | Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextFlagNoSuggestions;
                            break;
                        case TextInputType.Default:
                            Control.InputType = Android.Text.InputTypes.ClassText;
                            break;
                        case TextInputType.Email:
                            {
                                Control.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationVisiblePassword;
                                break;
                            }
                        case TextInputType.Numeric:
                            {
                                // Allows a decimal point and a sign, so a value such as -3.5 can
                                // be typed.
                                Control.InputType = Android.Text.InputTypes.ClassNumber | InputTypes.NumberFlagDecimal | InputTypes.NumberFlagSigned;
                                break;
                            }
                        case TextInputType.NumericPassword:
                            {
                                // Masks digits as a numeric password while still allowing a sign.
                                Control.InputType = Android.Text.InputTypes.ClassNumber | Android.Text.InputTypes.NumberVariationPassword | InputTypes.NumberFlagSigned;
                                break;
                            }
                        case TextInputType.Phone:
                            {
                                Control.InputType = Android.Text.InputTypes.ClassPhone;
                                break;
                            }
                        case TextInputType.DefaultNoCorrection:
                            {
                                Control.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextFlagNoSuggestions;
                                break;
                            }
                        case TextInputType.Url:
                            {
                                Control.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextVariationUri;
                                break;
                            }
                        case TextInputType.CapWordsNoCorrection:
                            {
                                Control.InputType = Android.Text.InputTypes.ClassText | Android.Text.InputTypes.TextFlagCapWords | Android.Text.InputTypes.TextFlagNoSuggestions;
                                break;
                            }
                    }
                }
                else
                {
                    // Reached only when KeyboardType is null or empty.
                    Control.InputType = Android.Text.InputTypes.ClassText;
                }

                // Must come after customEntry is assigned, because SetAccessibilitySettings does
                // nothing while that field is null.
                SetAccessibilitySettings();

                if (!string.IsNullOrEmpty(customEntry.ActionType))
                {
                    // Parsed case-insensitively, like KeyboardType, so "done", "go" and "send"
                    // pick the matching IME action. Any other member falls to the default case and
                    // leaves ImeOptions unchanged. An unknown name throws from Enum.Parse.
                    ActionButtonType actionButtonType = (ActionButtonType)Enum.Parse(typeof(ActionButtonType), string.IsNullOrEmpty(customEntry.ActionType) ? "Default" : customEntry.ActionType, true);
                    switch (actionButtonType)
                    {
                        case ActionButtonType.Done:
                            {
                                Control.ImeOptions = ImeAction.Done;
                                break;
                            }
                        case ActionButtonType.Go:
                            {
                                Control.ImeOptions = ImeAction.Go;
                                break;
                            }
                        case ActionButtonType.Send:
                            {
                                Control.ImeOptions = ImeAction.Send;
                                break;
                            }
                        default:
                            {
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the native FocusChange event. Gaining focus runs EditingStartedCommand with a
        /// null parameter, and losing focus runs EditingEndedCommand. Each is skipped when the
        /// element is not a CustomUserEntry or the command is null.
        /// </summary>
        void Control_FocusChange(object sender, Android.Views.View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                if ((Element as CustomUserEntry)?.EditingStartedCommand != null)
                {
                    (Element as CustomUserEntry)?.EditingStartedCommand.Execute(null);
                }
            }
            if (!e.HasFocus)
            {
                if ((Element as CustomUserEntry)?.EditingEndedCommand != null)
                {
                    (Element as CustomUserEntry)?.EditingEndedCommand.Execute(null);
                }
            }
        }

        /// <summary>
        /// Applies the same start and end command logic when the renderer view itself changes
        /// focus, then lets the base class process the change.
        /// </summary>
        protected override void OnFocusChanged(bool gainFocus, [GeneratedEnum] FocusSearchDirection direction, Android.Graphics.Rect previouslyFocusedRect)
        {
            if (gainFocus)
            {
                if ((Element as CustomUserEntry)?.EditingStartedCommand != null)
                {
                    (Element as CustomUserEntry)?.EditingStartedCommand.Execute(null);
                }
            }
            if (!gainFocus)
            {
                if ((Element as CustomUserEntry)?.EditingEndedCommand != null)
                {
                    (Element as CustomUserEntry)?.EditingEndedCommand.Execute(null);
                }

            }

            base.OnFocusChanged(gainFocus, direction, previouslyFocusedRect);
        }

        /// <summary>
        /// Reapplies the accessibility rule before the base class handles each property change.
        /// This lets a later IsEnabled or accessible-tree change take effect without recreating the
        /// renderer.
        /// </summary>
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SetAccessibilitySettings();
            base.OnElementPropertyChanged(sender, e);
        }

        /// <summary>
        /// Marks the control unimportant for accessibility and disables it only when
        /// IsInAccessibleTree is explicitly false and the entry is disabled. An unset value or an
        /// enabled entry leaves the control untouched. Nothing here reverts an earlier change.
        /// </summary>
        private void SetAccessibilitySettings()
        {
            try
            {
                if (Control != null && customEntry != null)
                {
                    var isInAccessibleTree = AutomationProperties.GetIsInAccessibleTree(customEntry);
                    if (isInAccessibleTree.HasValue && !isInAccessibleTree.Value && !customEntry.IsEnabled)
                    {
                        Control.ImportantForAccessibility = ImportantForAccessibility.No;
                        Control.Enabled = customEntry.IsEnabled;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logging happens only when the MvvmCross container exists and an ILogger
                // resolves. Otherwise the exception is dropped.
                if (Mvx.IoCProvider != null)
                {
                    Mvx.IoCProvider.TryResolve(out ILogger logger);
                    logger?.Error(ex);
                }
            }
        }
    }
}
