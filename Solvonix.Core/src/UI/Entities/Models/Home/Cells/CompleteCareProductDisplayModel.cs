/*
 * Turns one CompleteCareItem into a bindable card model whose properties raise change
 * notifications through the base class's SetProperty. The constructor copies the item's text and
 * colours, derives each visibility flag from whether its text is blank, wraps the supplied actions
 * in commands, and finally composes the screen-reader string. The flags and the announcement are
 * set from the item's data at that moment, so later property assignments do not refresh them.
 * After construction, only the toggle command changes state in step: it flips IsExpanded, swaps
 * the arrow icon and rebuilds the announcement, asking the delegate for the current list total
 * each time.
 */
using System;
using System.Text;
using System.Windows.Input;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Models.CompleteCare;
using Solvonix.Core.Entities.Models.VitalCare;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.Models.Home.Cells
{
    /// <summary>
    /// Card view model for one care-plan product: four fixed lines, up to three expandable lines,
    /// an optional action link, an optional repeat-delivery info row, and one combined
    /// screen-reader string in ContentLineDesc.
    /// </summary>
    public class CompleteCareProductDisplayModel : HomePetsBaseDisplayModel
    {
        /// <summary>
        /// Called each time the description is rebuilt, so the "item N of M" total reflects the
        /// list at that moment rather than at construction.
        /// </summary>
        private readonly Func<int> _getTotalNumberOfSubCatItems;

        /// <summary>
        /// Set once near the end of the constructor and never again. If the expanded texts are
        /// reassigned later, the collapsed hint in the announcement still follows the texts the
        /// item had at construction.
        /// </summary>
        private readonly bool _hasExpandingItems;
        /// <summary>
        /// The down arrow is shown at construction and whenever the card is collapsed. The up arrow
        /// is shown only while IsExpanded is true.
        /// </summary>
        private readonly string _upArrow = "resource://Solvonix.Core.UI.Resources.Images.ArrowUpIcon.svg";
        private readonly string _downArrow = "resource://Solvonix.Core.UI.Resources.Images.ArrowDownIcon.svg";


        /// <summary>
        /// The position announced as "item N" in ContentLineDesc. It is set only by the
        /// constructor.
        /// </summary>
        private int _ordinal;
        private string _subCatItemType;

        private string _imageUrl;
        private bool _hasRd;
        private bool _hasContainerAccessibility;
        private bool _hasMicrochip;

        private string _line1Text;
        private string _line2Text;
        private string _line3Text;
        private string _line4Text;

        private Color _line1TextColor;
        private Color _line2TextColor;
        private Color _line3TextColor;
        private Color _line4TextColor;

        private bool _line1Visible;
        private bool _line2Visible;
        private bool _line3Visible;
        private bool _line4Visible;

        private string _actionLinkText;
        private bool _actionLinkVisible;

        private bool _showExpand;
        private bool _isExpanded;

        private string _expandedLine1Text;
        private string _expandedLine2Text;
        private string _expandedLine3Text;

        private bool _expandedLine1Visible;
        private bool _expandedLine2Visible;
        private bool _expandedLine3Visible;

        private Color _expandedLine1TextColor;
        private Color _expandedLine2TextColor;
        private Color _expandedLine3TextColor;

        private string _toggleImageName;

        private string _vitalCareRDInfoText;
        private string _vitalCareRDInfoLinkText;
        private bool _isVitalCareRDInfoVisible;
        private bool _isVitalCareRDInfoLinkVisible;

        /// <summary>
        /// Holds the text the view uses as the card's accessibility description. It is written in
        /// the constructor and by each toggle.
        /// </summary>
        private string _contentLineDesc;

        /// <summary>
        /// Defaults to 54 for every card. The constructor lowers it to 26 only for the grooming
        /// sub-category.
        /// </summary>
        private double _imageSize = 54;
        private bool _isVetDiet;
        private bool _isPharmacy;

        /// <summary>
        /// The item must not be null, since its members are read without a null check; the command
        /// actions and vitalCareRdInfo may be null.
        /// </summary>
        public CompleteCareProductDisplayModel(CompleteCareItem item, Action commandAction, int ordinal, Func<int> getTotalNumberOfSubCatItems, string subCatItemType, VitalCareRdInfo vitalCareRdInfo = null, Action vitalCareRDInfoAction = null)
        {
            // The delegate may be null. In that case the total in the announcement is interpolated
            // as empty text, giving "... item 2 of : ...".
            _getTotalNumberOfSubCatItems = getTotalNumberOfSubCatItems;

            // Keeps the source item for callers. Nothing else in this class reads Item after the
            // constructor.
            Item = item;
            Ordinal = ordinal;
            SubCatItemType = subCatItemType;
            // An exact, case-sensitive match against the localised grooming label shrinks the
            // image from 54 to 26.
            if (string.Equals(subCatItemType, AppResources.GroomingText))
            {
                ImageSize = 26;
            }
            ImageUrl = item.ThumbnailUrl;
            // The HasRd setter also assigns HasContainerAccessibility, so this one line sets both
            // flags.
            HasRd = item.IsRepeatDelivery;
            HasMicrochip = item.HasMicrochip;
            Line1Text = item.Line1Text;
            Line2Text = item.Line2Text;
            Line3Text = item.Line3Text;
            Line4Text = item.Line4Text;
            // Visibility is fixed here from the initial text; assigning a line's text later does
            // not update its visibility.
            Line1Visible = !Line1Text.IsBlank();
            Line2Visible = !Line2Text.IsBlank();
            Line3Visible = !Line3Text.IsBlank();
            Line4Visible = !Line4Text.IsBlank();
            // A null item colour falls back to the charcoal resource Color; line 4 always uses
            // charcoal and ignores any item colour.
            Line1TextColor = item.Line1TextColor != null ? Color.FromHex(item.Line1TextColor) : (Color)Application.Current.Resources["SolvonixCharcoal"];
            Line2TextColor = item.Line2TextColor != null ? Color.FromHex(item.Line2TextColor) : (Color)Application.Current.Resources["SolvonixCharcoal"];
            Line3TextColor = item.Line3TextColor != null ? Color.FromHex(item.Line3TextColor) : (Color)Application.Current.Resources["SolvonixCharcoal"];
            Line4TextColor = (Color)Application.Current.Resources["SolvonixCharcoal"];

            ActionLinkText = item.ActionLinkText;
            // This visibility depends only on the text, not on whether a command action was given.
            // A card can therefore show a link with a null ActionLinkCommand.
            ActionLinkVisible = !ActionLinkText.IsBlank();

            ExpandedLine1Text = item.ExpandableLine1Text;
            ExpandedLine2Text = item.ExpandableLine2Text;
            ExpandedLine3Text = item.ExpandableLine3Text;

            // These flags decide which expanded lines GetContentDescription announces. Their text
            // alone does not decide that.
            ExpandedLine1Visible = !ExpandedLine1Text.IsBlank();
            ExpandedLine2Visible = !ExpandedLine2Text.IsBlank();
            ExpandedLine3Visible = !ExpandedLine3Text.IsBlank();

            // The same null-only fallback as the fixed lines applies here.
            ExpandedLine1TextColor = item.ExpandableLine1TextColor != null ? Color.FromHex(item.ExpandableLine1TextColor) : (Color)Application.Current.Resources["SolvonixCharcoal"];
            ExpandedLine2TextColor = item.ExpandableLine2TextColor != null ? Color.FromHex(item.ExpandableLine2TextColor) : (Color)Application.Current.Resources["SolvonixCharcoal"];
            ExpandedLine3TextColor = item.ExpandableLine3TextColor != null ? Color.FromHex(item.ExpandableLine3TextColor) : (Color)Application.Current.Resources["SolvonixCharcoal"];


            // Both flags are copied straight from the item's Rx fields. Nothing else in this class
            // reads them.
            IsVetDiet = item.IsRxDiet;
            IsPharmacy = item.IsRxMedicine;

            // The expand toggle shows only when at least one expandable line has non-blank text.
            ShowExpand = !ExpandedLine1Text.IsBlank() || !ExpandedLine2Text.IsBlank() || !ExpandedLine3Text.IsBlank();
            // Starts at the down arrow to match IsExpanded, which defaults to false.
            ToggleImageName = _downArrow;

            // With a null action the command stays null, so the bound link does nothing.
            if (commandAction != null)
            {
                // A Xamarin.Forms Command built without a canExecute delegate can always execute.
                ActionLinkCommand = new Command(commandAction);
            }

            // Created unconditionally, even when ShowExpand is false, so the command exists for
            // every card.
            ToggleExpandCommand = new Command(DoToggleExpand);

            if (vitalCareRDInfoAction != null)
            {
                VitalCareRDInfoActionCommand = new Command(vitalCareRDInfoAction);
            }

            // This depends only on the info object being non-null. The row is shown even if its
            // Title is null.
            IsVitalCareRDInfoVisible = vitalCareRdInfo != null;
            VitalCareRDInfoText = vitalCareRdInfo?.Title;
            VitalCareRDInfoLinkText = vitalCareRdInfo?.LinkText;
            // The link shows only when the info object exists and its link text is non-blank.
            IsVitalCareRDInfoLinkVisible = VitalCareRDInfoLinkText != null && !VitalCareRDInfoLinkText.IsBlank();

            // This must run before GetContentDescription, which reads it to decide whether to
            // announce the collapsed hint.
            _hasExpandingItems = HasExpandedTextOptions();
            // This is built last because it reads every line and visibility set above.
            ContentLineDesc = GetContentDescription();
        }

        public bool IsVetDiet
        {
            get => _isVetDiet;
            // Like every property setter here, this notifies bindings but triggers no other
            // recalculation.
            set => SetProperty(ref _isVetDiet, value);
        }

        public bool IsPharmacy
        {
            get => _isPharmacy;
            set => SetProperty(ref _isPharmacy, value);
        }

        /// <summary>
        /// A public setter, so a caller can override the 54 or 26 chosen in the constructor.
        /// </summary>
        public double ImageSize
        {
            get => _imageSize;
            set => SetProperty(ref _imageSize, value);
        }

        public int Ordinal
        {
            get => _ordinal;
            // The private setter fixes the ordinal after construction. The announcement reads it
            // each time it is rebuilt.
            private set => SetProperty(ref _ordinal, value);
        }

        public string SubCatItemType
        {
            get => _subCatItemType;
            // Compared with the grooming label in the constructor and placed at the start of every
            // announcement.
            private set => SetProperty(ref _subCatItemType, value);
        }

        public string ImageUrl
        {
            get => _imageUrl;
            set => SetProperty(ref _imageUrl, value);
        }

        public bool HasRd
        {
            get => _hasRd;
            set
            {
                // HasContainerAccessibility is assigned on every call, even when SetProperty finds
                // the value unchanged.
                SetProperty(ref _hasRd, value);
                // This is the inverse of HasRd, so the container carries its own accessibility
                // only when there is no repeat-delivery badge.
                HasContainerAccessibility = !HasRd;
            }
        }

        public bool HasContainerAccessibility
        {
            get => _hasContainerAccessibility;
            set => SetProperty(ref _hasContainerAccessibility, value);
        }

        public bool HasMicrochip
        {
            get => _hasMicrochip;
            set => SetProperty(ref _hasMicrochip, value);
        }

        public string Line1Text
        {
            get => _line1Text;
            // Assigning new text updates only this property. Line1Visible and ContentLineDesc keep
            // their earlier values until the next toggle, and a toggle re-reads the text but not
            // the visibility.
            set => SetProperty(ref _line1Text, value);
        }

        public Color Line1TextColor
        {
            get => _line1TextColor;
            set => SetProperty(ref _line1TextColor, value);
        }

        public bool Line1Visible
        {
            get => _line1Visible;
            set => SetProperty(ref _line1Visible, value);
        }

        public string Line2Text
        {
            get => _line2Text;
            set => SetProperty(ref _line2Text, value);
        }

        public Color Line2TextColor
        {
            get => _line2TextColor;
            set => SetProperty(ref _line2TextColor, value);
        }

        public bool Line2Visible
        {
            get => _line2Visible;
            set => SetProperty(ref _line2Visible, value);
        }

        public string Line3Text
        {
            get => _line3Text;
            set => SetProperty(ref _line3Text, value);
        }

        public Color Line3TextColor
        {
            get => _line3TextColor;
            set => SetProperty(ref _line3TextColor, value);
        }

        public bool Line3Visible
        {
            get => _line3Visible;
            set => SetProperty(ref _line3Visible, value);
        }

        public string Line4Text
        {
            get => _line4Text;
            set => SetProperty(ref _line4Text, value);
        }

        public Color Line4TextColor
        {
            get => _line4TextColor;
            set => SetProperty(ref _line4TextColor, value);
        }

        public bool Line4Visible
        {
            get => _line4Visible;
            set => SetProperty(ref _line4Visible, value);
        }

        public string ActionLinkText
        {
            get => _actionLinkText;
            // ActionLinkVisible is not recalculated when this is reassigned.
            set => SetProperty(ref _actionLinkText, value);
        }

        public bool ActionLinkVisible
        {
            get => _actionLinkVisible;
            set => SetProperty(ref _actionLinkVisible, value);
        }

        public bool ShowExpand
        {
            get => _showExpand;
            // Intended for binding the expand control. It is not read by the toggle or the
            // announcement logic.
            set => SetProperty(ref _showExpand, value);
        }

        public bool IsExpanded
        {
            get => _isExpanded;
            // Setting this directly changes neither the arrow icon nor ContentLineDesc. Only
            // DoToggleExpand keeps all three consistent.
            set => SetProperty(ref _isExpanded, value);
        }

        public string ExpandedLine1Text
        {
            get => _expandedLine1Text;
            set => SetProperty(ref _expandedLine1Text, value);
        }

        public bool ExpandedLine1Visible
        {
            get => _expandedLine1Visible;
            set => SetProperty(ref _expandedLine1Visible, value);
        }

        public Color ExpandedLine1TextColor
        {
            get => _expandedLine1TextColor;
            set => SetProperty(ref _expandedLine1TextColor, value);
        }

        public string ExpandedLine2Text
        {
            get => _expandedLine2Text;
            set => SetProperty(ref _expandedLine2Text, value);
        }

        public bool ExpandedLine2Visible
        {
            get => _expandedLine2Visible;
            set => SetProperty(ref _expandedLine2Visible, value);
        }

        public Color ExpandedLine2TextColor
        {
            get => _expandedLine2TextColor;
            set => SetProperty(ref _expandedLine2TextColor, value);
        }

        public string ExpandedLine3Text
        {
            get => _expandedLine3Text;
            set => SetProperty(ref _expandedLine3Text, value);
        }

        public bool ExpandedLine3Visible
        {
            get => _expandedLine3Visible;
            set => SetProperty(ref _expandedLine3Visible, value);
        }

        public Color ExpandedLine3TextColor
        {
            get => _expandedLine3TextColor;
            set => SetProperty(ref _expandedLine3TextColor, value);
        }

        public string ToggleImageName
        {
            get => _toggleImageName;
            // Always holds one of the two arrow resource URIs, chosen from IsExpanded.
            set => SetProperty(ref _toggleImageName, value);
        }

        public string VitalCareRDInfoText
        {
            get => _vitalCareRDInfoText;
            // This is null when no info object was passed in.
            set => SetProperty(ref _vitalCareRDInfoText, value);
        }

        public string VitalCareRDInfoLinkText
        {
            get => _vitalCareRDInfoLinkText;
            set => SetProperty(ref _vitalCareRDInfoLinkText, value);
        }

        public bool IsVitalCareRDInfoVisible
        {
            get => _isVitalCareRDInfoVisible;
            set => SetProperty(ref _isVitalCareRDInfoVisible, value);
        }

        public bool IsVitalCareRDInfoLinkVisible
        {
            get => _isVitalCareRDInfoLinkVisible;
            set => SetProperty(ref _isVitalCareRDInfoLinkVisible, value);
        }

        /// <summary>
        /// These three commands are assigned only in the constructor. ActionLinkCommand and
        /// VitalCareRDInfoActionCommand stay null when their actions were not supplied.
        /// </summary>
        public ICommand ToggleExpandCommand { get; private set; }
        public ICommand ActionLinkCommand { get; private set; }
        public ICommand VitalCareRDInfoActionCommand { get; private set; }
        public CompleteCareItem Item { get; private set; }
        /// <summary>
        /// Both colours are read from the application resources on every get and raise no change
        /// notification.
        /// </summary>
        public Color RDBackgroundColorBlue => (Color)Application.Current.Resources["Color76"];
        public Color SolvonixBlueDarkColor => (Color)Application.Current.Resources["SolvonixNavy"];
        /// <summary>
        /// The two localised strings are joined with ". " to make one spoken phrase.
        /// </summary>
        public string RepeatDeliveryDesc => AppResources.HasRepeatDeliveryText + ". " + AppResources.ImageText;
        public string ActionLinkDesc => AppResources.LinkActionAccessibilityText;
        /// <summary>
        /// It is recomputed on each read from the current link text. Null link text concatenates as
        /// empty, leaving only ". " and the button hint.
        /// </summary>
        public string VitalCareRDInfoLinkTextDesc => VitalCareRDInfoLinkText + ". " + AppResources.ButtonActionAccessibilityText;
        public string ContentLineDesc
        {
            get => _contentLineDesc;
            set => SetProperty(ref _contentLineDesc, value);
        }

        /// <summary>
        /// This flips the state, swaps the arrow icon and rebuilds the announcement, so screen
        /// readers hear the expanded lines and the matching double-tap hint.
        /// </summary>
        private void DoToggleExpand()
        {
            // The flip must come first, because the next two lines read the new value of
            // IsExpanded.
            IsExpanded = !IsExpanded;
            ToggleImageName = IsExpanded ? _upArrow : _downArrow;
            // Rebuilding also calls the total delegate again, so the "of M" count follows any
            // change in the list size.
            ContentLineDesc = GetContentDescription();
        }

        /// <summary>
        /// The result reads "{type} {item} {ordinal} {of} {total}: {lines}". For example, ordinal 2
        /// with a total of 5 gives "... item 2 of 5: ...". Each line after the first starts with ",
        /// ", and AppendLine adds line breaks between them.
        /// </summary>
        private string GetContentDescription()
        {
            var text = new StringBuilder();

            if (Line1Visible == true)
            {
                text.AppendLine(Entities.Helpers.StringHelper.DigitToStringLineText(Line1Text) ?? "");
            }

            if (Line2Visible == true)
            {
                text.AppendLine(", " + Entities.Helpers.StringHelper.DigitToStringLineText(Line2Text));
            }

            if (Line3Visible == true)
            {
                text.AppendLine(", " + Entities.Helpers.StringHelper.DigitToStringLineText(Line3Text));
            }

            if (Line4Visible == true)
            {
                text.AppendLine(", " + Entities.Helpers.StringHelper.DigitToStringLineText(Line4Text));
            }

            // Expanded lines are announced only while expanded; collapsed cards announce a hint
            // only when expandable content exists.
            if (IsExpanded)
            {
                if (ExpandedLine1Visible == true)
                {
                    text.AppendLine(", " + Entities.Helpers.StringHelper.DigitToStringLineText(ExpandedLine1Text));
                }

                if (ExpandedLine2Visible == true)
                {
                    text.AppendLine(", " + Entities.Helpers.StringHelper.DigitToStringLineText(ExpandedLine2Text));
                }

                if (ExpandedLine3Visible == true)
                {
                    text.AppendLine(", " + Entities.Helpers.StringHelper.DigitToStringLineText(ExpandedLine3Text));
                }

                // The expanded state and the collapse hint are always appended after any expanded
                // lines. This holds even if none of those lines is visible.
                text.AppendLine(", " + AppResources.ExpandedAnnounceText + ", " + AppResources.DoubleTapToCollapseText);
            }
            else
            {
                if (_hasExpandingItems)
                {
                    // This uses _hasExpandingItems, so a card whose expandable text is only
                    // whitespace still announces the expand hint.
                    text.AppendLine(", " + AppResources.CollapsedAnnounceText + ", " + AppResources.DoubleTapToExpandText);
                }
            }

            return $"{SubCatItemType} {AppResources.ItemText} {Ordinal} {AppResources.OfText} {_getTotalNumberOfSubCatItems?.Invoke()}: {text}";
        }

        /// <summary>
        /// This uses IsNullOrEmpty, not IsBlank as ShowExpand does, so whitespace-only text counts
        /// as content here.
        /// </summary>
        private bool HasExpandedTextOptions()
        {
            // The checks run in line order and return at the first non-empty text.
            if (!string.IsNullOrEmpty(this.ExpandedLine1Text))
            {
                return true;
            }

            if (!string.IsNullOrEmpty(this.ExpandedLine2Text))
            {
                return true;
            }

            if (!string.IsNullOrEmpty(this.ExpandedLine3Text))
            {
                return true;
            }

            // Reached only when all three expandable texts are null or empty.
            return false;
        }
    }
}
