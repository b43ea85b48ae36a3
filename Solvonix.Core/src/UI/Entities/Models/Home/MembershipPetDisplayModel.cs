/*
 * Wraps a MembershipPet as one selectable pet tab on the home screen. The constructor copies the
 * pet's name, image and plan flags, then works out the icon visibility, border colours, membership
 * badge and image scale. It also wraps the selection callback in a command that hands the wrapped
 * pet back. Selection state and the screen-reader label are set later, when the owner calls
 * SetAccessibilityAndSelectedStates with the tab's position. The flag properties raise change
 * notifications through ObservableObject, but the copied values and colours are plain
 * auto-properties.
 */
using System;
using System.Windows.Input;
using Solvonix.Core.Entities.Models.Membership;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.Models.Home
{
    public class MembershipPetDisplayModel : ObservableObject
    {
        private readonly Action<MembershipPet> _selectedAction;
        private bool _isSelected;
        private string _nameReaderText;
        private bool _isShowMemberShipOrAlertIcon;
        private bool _isPreAuthFailure;
        private bool _isVitalCarePlanExpired;
        private string _petMemberShipImage;
        private bool _isVitalCarePlanCancelled;

        public readonly MembershipPet MembershipPet;


        public string ImageUrl { get; set; }
        public string Name { get; set; }
        public bool IsVitalCarePet { get; set; }
        public Color BorderColor { get; set; }
        public Color PetMemberShipBorderColor { get; set; }

        public bool IsVitalCarePlanCancelled
        {
            get => _isVitalCarePlanCancelled;
            set => SetProperty(ref _isVitalCarePlanCancelled, value);
        }

        public string PetMemberShipImage
        {
            get => _petMemberShipImage;
            set => SetProperty(ref _petMemberShipImage, value);
        }

        public bool IsVitalCarePlanExpired
        {
            get => _isVitalCarePlanExpired;
            set => SetProperty(ref _isVitalCarePlanExpired, value);
        }

        public bool IsPreAuthFailure
        {
            get => _isPreAuthFailure;
            set => SetProperty(ref _isPreAuthFailure, value);
        }
        public bool IsShowMemberShipOrAlertIcon
        {
            get => _isShowMemberShipOrAlertIcon;
            set => SetProperty(ref _isShowMemberShipOrAlertIcon, value);
        }
        public double ImageScaleFactor { get; set; }

        public MembershipPetDisplayModel(MembershipPet membershipPet, Action<MembershipPet> selectedAction)
        {
            MembershipPet = membershipPet;
            // A null pet leaves every property at its default, including a null PetSelectedCommand
            // and a null NameReaderText.
            if (MembershipPet == null)
                return;

            PetSelectedCommand = new Command(PetSelected);

            _selectedAction = selectedAction;

            ImageUrl = MembershipPet.ImageUrl;
            Name = MembershipPet.Name;
            IsVitalCarePet = MembershipPet.HasVitalCare;
            IsVitalCarePlanCancelled = MembershipPet.HasVCPlanCanceled;
            IsVitalCarePlanExpired = MembershipPet.HasVCPlanExpired;
            IsPreAuthFailure = MembershipPet.PreAuthFailed;
            // The badge or alert icon shows when any of the four plan flags is set.
            IsShowMemberShipOrAlertIcon = MembershipPet.HasVitalCare || MembershipPet.HasVCPlanCanceled ||
                                          MembershipPet.HasVCPlanExpired || MembershipPet.PreAuthFailed;
            // This must follow the flag assignments above, because SetBorderColor reads them and
            // also fills PetMemberShipBorderColor and PetMemberShipImage as side effects.
            BorderColor = SetBorderColor();
            // A stock pet image, such as a path ending in "/default_cat.svg", is drawn at half
            // size. A path ending in "/default_cat.png", any other name, or a null ImageUrl keeps
            // scale 1.
            var isDeafaultPet = ImageUrl?.Contains("/default_", StringComparison.OrdinalIgnoreCase) == true && ImageUrl?.EndsWith("svg", StringComparison.OrdinalIgnoreCase) == true;
            ImageScaleFactor = isDeafaultPet ? 0.5 : 1;
        }

        private Color SetBorderColor()
        {
            var errorImg = "resource://Solvonix.Core.UI.Resources.Images.ErrorIcon.svg";
            // Error states win over Vital Care: an expired, cancelled or pre-auth-failed plan
            // shows the error icon with a transparent badge border, even when HasVitalCare is
            // true.
            if (IsVitalCarePlanExpired || IsPreAuthFailure || IsVitalCarePlanCancelled)
            {
                PetMemberShipBorderColor = Color.Transparent;
                PetMemberShipImage = errorImg;
                return (Color)Application.Current.Resources["SolvonixNavy"];
            }

            // Companion animals get the Color82 badge border and other pets get Color76. When no
            // flag is set, the badge border and image stay unset, and every branch returns the
            // same navy border.
            if (IsVitalCarePet)
            {
                if (MembershipPet.IsCompanionAnimal)
                    PetMemberShipBorderColor = (Color)Application.Current.Resources["Color82"];
                else PetMemberShipBorderColor = (Color)Application.Current.Resources["Color76"];

                PetMemberShipImage = "resource://Solvonix.Core.UI.Resources.Images.VitalCareIcon.svg";
                return (Color)Application.Current.Resources["SolvonixNavy"];
            }


            return (Color)Application.Current.Resources["SolvonixNavy"];
        }

        public ICommand PetSelectedCommand { get; }
        public string NameReaderText
        {
            get => _nameReaderText;
            private set => SetProperty(ref _nameReaderText, value);
        }

        public bool IsSelected
        {
            get => _isSelected;
            private set => SetProperty(ref _isSelected, value);
        }

        private void PetSelected()
        {
            _selectedAction?.Invoke(MembershipPet);
        }

        /// <summary>
        /// The index goes into the text as given, so the caller decides whether it is 1-based. For
        /// Name "Max", index 2 of 3 and not selected, the text is Max and TabText, then ItemText 2
        /// OfText 3, then the not-selected, button and double-tap hints. A selected tab gets only
        /// SelectedText instead of those hints.
        /// </summary>
        public void SetAccessibilityAndSelectedStates(int index, int totalCount, bool isSelected)
        {
            IsSelected = isSelected;
            var selectedTab = $"{AppResources.ItemText} {index} {AppResources.OfText} {totalCount}";
            var selectedState = isSelected ? AppResources.SelectedText : $"{AppResources.NotSelectedText}. {AppResources.ButtonText}. {AppResources.DoubleTapToActivate}.";
            NameReaderText = $"{Name} {AppResources.TabText}, {selectedTab}, {selectedState}";
        }
    }
}
