/*
 * Extends the icon/detail cell with what a tap should do: navigate to a view model type with an
 * optional parameter, run a SelectionAction, or neither. It can also carry a tracking tag. The
 * constructors chain into one another and into the base, and each overload only adds its own
 * fields. Whenever a cell is marked as navigating or is given a non-null action, AccessibilityText
 * becomes Title + SubTitle + " link". MediumIconDetailNavigationCellViewModel is the same cell
 * with the font fixed to TextStyle.Medium.
 */
using System;
using System.Collections.Generic;
using Acr.UserDialogs;
using FFImageLoading;
using FFImageLoading.Transformations;
using Xamarin.Forms;

using Color = System.Drawing.Color;
using SolvonixResources = Solvonix.Core.Resources.Localization.strings;

namespace Solvonix.Core
{
    public class IconDetailNavigationCellViewModel : IconDetailCellViewModel, IViewModelDestination, ITrackable
    {
        public bool ShouldNavigate { get; private set; }
        public Type ViewModelDestination { get; private set; }
        public string TrackingTag { get; private set; }
        public object ParameterValue { get; set; }
        public Action SelectionAction { get; private set; }
        public Dictionary<string, string> AdditionalParams { get; set; }

        /// <summary>
        /// Chains through the action overload, which sets SelectionAction and the accessibility
        /// text, then adds the tracking tag.
        /// </summary>
        public IconDetailNavigationCellViewModel(string title, string subtitle, string icon, bool detailDisclosureVisible, Action selectionAction, string trackingTag) : this(title, subtitle, icon, detailDisclosureVisible, selectionAction)
        {
            TrackingTag = trackingTag;

            if (selectionAction != null)
            {
                // Title and SubTitle are joined with no separator, so "Orders" and "Track" give
                // "OrdersTrack link".
                AccessibilityText = Title + SubTitle + " link";
            }
        }
        /// <summary>
        /// Chains to the navigation overload with shouldNavigate false, so an action cell never
        /// navigates and has no destination type.
        /// </summary>
        public IconDetailNavigationCellViewModel(string title, string subtitle, string icon, bool detailDisclosureVisible, Action selectionAction)
            : this(title, subtitle, icon, detailDisclosureVisible, false, null)
        {
            SelectionAction = selectionAction;

            if (selectionAction != null)
            {
                AccessibilityText = Title + SubTitle + " link";
            }
        }

        /// <summary>
        /// A display-only cell: ShouldNavigate is false, there is no destination or action, and
        /// AccessibilityText is left unset.
        /// </summary>
        public IconDetailNavigationCellViewModel(string title, string subtitle, string icon, bool detailDisclosureVisible)
            : this(title, subtitle, icon, detailDisclosureVisible, false, null)
        { }

        /// <summary>
        /// Uses the base defaults of a charcoal subtitle and a SemiBold font.
        /// </summary>
        public IconDetailNavigationCellViewModel(string title, string subtitle, string icon, bool detailDisclosureVisible, bool shouldNavigate, Type viewmodelDestination) : base(title, subtitle, icon, detailDisclosureVisible)
        {
            ShouldNavigate = shouldNavigate;
            ViewModelDestination = viewmodelDestination;

            if (shouldNavigate)
            {
                AccessibilityText = Title + SubTitle + " link";
            }
        }

        /// <summary>
        /// Same as the overload above, except the caller picks the font style; the subtitle colour
        /// is fixed to charcoal.
        /// </summary>
        public IconDetailNavigationCellViewModel(string title,
            string subtitle,
            string icon,
            bool detailDisclosureVisible,
            bool shouldNavigate,
            Type viewmodelDestination,
            TextStyle style) : base(title, subtitle, icon, detailDisclosureVisible, Colors.SolvonixNewCharcoal, style)
        {
            ShouldNavigate = shouldNavigate;
            ViewModelDestination = viewmodelDestination;

            if (shouldNavigate)
            {
                AccessibilityText = Title + SubTitle + " link";
            }
        }

        /// <summary>
        /// Adds a parameter that travels with the navigation, on top of the six-argument overload.
        /// </summary>
        public IconDetailNavigationCellViewModel(string title, string subtitle, string icon, bool detailDisclosureVisible, bool shouldNavigate, Type viewmodelDestination, object parameter)
            : this(title, subtitle, icon, detailDisclosureVisible, shouldNavigate, viewmodelDestination)
        {
            ParameterValue = parameter;
        }

        /// <summary>
        /// Sets the parameter through the overload above, then adds the tracking tag.
        /// </summary>
        public IconDetailNavigationCellViewModel(string title, string subtitle, string icon, bool detailDisclosureVisible, bool shouldNavigate, Type viewmodelDestination, object parameter, string trackingTag)
            : this(title, subtitle, icon, detailDisclosureVisible, shouldNavigate, viewmodelDestination, parameter)
        {
            TrackingTag = trackingTag;
        }

        /// <summary>
        /// Styled overload that also takes a navigation parameter; it repeats the navigation setup
        /// instead of chaining, because the styled base constructor differs.
        /// </summary>
        public IconDetailNavigationCellViewModel(string title,
            string subtitle,
            string icon,
            bool detailDisclosureVisible,
            bool shouldNavigate,
            Type viewmodelDestination,
            TextStyle style,
            object parameter) : base(title, subtitle, icon, detailDisclosureVisible, Colors.SolvonixNewCharcoal, style)
        {
            ShouldNavigate = shouldNavigate;
            ViewModelDestination = viewmodelDestination;
            ParameterValue = parameter;

            if (shouldNavigate)
            {
                AccessibilityText = Title + SubTitle + " link";
            }
        }

    }

    /// <summary>
    /// Every constructor here passes TextStyle.Medium; AccessibilityRole is an extra notifying
    /// string that none of the constructors set.
    /// </summary>
    public class MediumIconDetailNavigationCellViewModel : IconDetailNavigationCellViewModel
    {
        private string _accessibilityRole;

        public string AccessibilityRole
        {
            get
            {
                return _accessibilityRole;
            }
            set
            {
                _accessibilityRole = value;
                RaisePropertyChanged(() => AccessibilityRole);
            }
        }

        public MediumIconDetailNavigationCellViewModel(string title,
            string subtitle,
            string icon,
            bool detailDisclosureVisible,
            bool shouldNavigate,
            Type viewmodelDestination) : base(title,
            subtitle,
            icon,
            detailDisclosureVisible,
            shouldNavigate,
            viewmodelDestination,
            TextStyle.Medium)
        { }

        public MediumIconDetailNavigationCellViewModel(string title,
            string subtitle,
            string icon,
            bool detailDisclosureVisible,
            bool shouldNavigate,
            Type viewmodelDestination,
            object parameter) : base(title,
            subtitle,
            icon,
            detailDisclosureVisible,
            shouldNavigate,
            viewmodelDestination,
            TextStyle.Medium,
            parameter)
        { }

        /// <summary>
        /// A display-only medium cell with no navigation.
        /// </summary>
        public MediumIconDetailNavigationCellViewModel(string title,
            string subtitle,
            string icon,
            bool detailDisclosureVisible) : base(title,
            subtitle,
            icon,
            detailDisclosureVisible,
            false,
            null,
            TextStyle.Medium)
        { }
    }
}
