/*
 * Icon-and-detail cell that can also carry a navigation target, built through five constructor
 * overloads. Each sets ShouldNavigate and ViewModelDestination; the four-argument form defaults
 * them to false and null. The TextStyle overloads also pass Colors.DarkGray to the base. The
 * overloads with an object argument store it in ParameterValue, which otherwise stays null unless
 * it is set later.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using System;

namespace Solvonix.Core
{
    public class RxVetClinicCellViewModel : IconDetailCellViewModel, IViewModelDestination
    {
        public bool ShouldNavigate { get; private set; }

        public Type ViewModelDestination { get; private set; }

        /// <summary>
        /// Chains with shouldNavigate set to false and a null destination, so this cell carries no
        /// navigation target.
        /// </summary>
        public RxVetClinicCellViewModel(string title,
                                            string subtitle,
                                            string icon,
                                            bool detailDisclosureVisible
                                            ) :
            this(title,
                    subtitle,
                    icon,
                    detailDisclosureVisible,
                    false,
                    null)
        {
        }

        /// <summary>
        /// Uses the four-argument base constructor, with no color or text style.
        /// </summary>
        public RxVetClinicCellViewModel(string title,
                                            string subtitle,
                                            string icon,
                                            bool detailDisclosureVisible,
                                            bool shouldNavigate,
                                            Type viewmodelDestination
                                            ) :
            base(title,
                    subtitle,
                    icon,
                    detailDisclosureVisible
                    )
        {
            ShouldNavigate = shouldNavigate;
            ViewModelDestination = viewmodelDestination;
        }

        /// <summary>
        /// Passes a fixed DarkGray color along with the given style. ParameterValue stays null in
        /// this overload.
        /// </summary>
        public RxVetClinicCellViewModel(string title,
                                            string subtitle,
                                            string icon,
                                            bool detailDisclosureVisible,
                                             bool shouldNavigate,
                                            Type viewmodelDestination,
                                            TextStyle style
                                            ) :
            base(title,
                    subtitle,
                    icon,
                    detailDisclosureVisible,
                    Colors.DarkGray,
                style)
        {
            ShouldNavigate = shouldNavigate;
            ViewModelDestination = viewmodelDestination;
        }

        /// <summary>
        /// Chains to the six-argument overload, so the base gets no color or style, and then stores
        /// the parameter.
        /// </summary>
        public RxVetClinicCellViewModel(string title,
                                            string subtitle,
                                            string icon,
                                            bool detailDisclosureVisible,
                                            bool shouldNavigate,
                                            Type viewmodelDestination,
                                            object parameter) :
            this(title,
                    subtitle,
                    icon,
                    detailDisclosureVisible,
                    shouldNavigate,
                    viewmodelDestination)
        {
            ParameterValue = parameter;
        }

        /// <summary>
        /// This styled overload assigns all three members itself, because it calls the styled base
        /// constructor and cannot also chain to the other overloads.
        /// </summary>
        public RxVetClinicCellViewModel(string title,
                                            string subtitle,
                                            string icon,
                                            bool detailDisclosureVisible,
                                            bool shouldNavigate,
                                            Type viewmodelDestination,
                                            TextStyle style,
                                            object parameter) :
            base(title,
                    subtitle,
                    icon,
                    detailDisclosureVisible,
                    Colors.DarkGray,
                style)
        {
            ShouldNavigate = shouldNavigate;
            ViewModelDestination = viewmodelDestination;
            ParameterValue = parameter;
        }

        /// <summary>
        /// The setter is public, so the value given at construction can be replaced afterwards.
        /// </summary>
        public object ParameterValue { get; set; }
    }
}
