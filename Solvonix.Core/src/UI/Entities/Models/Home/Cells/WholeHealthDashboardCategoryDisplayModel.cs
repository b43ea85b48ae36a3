/*
 * Builds the view models for a health dashboard: one per item card, and one per category section
 * that creates its cards. The section constructor takes a category, classifies it by matching its
 * title against localized resource strings, then fills DashboardItems with card models for that
 * type and builds a header accessibility text. Each card copies its item's text and hex colours
 * into bindable properties and hides its lines and action link once it is dismissed. Cards do not
 * change dashboard data themselves: the action link, dismiss and undo commands only pass the item
 * to callbacks handed down from the section, which receives them from its caller.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Solvonix.Core.Entities.Enums.CompleteCare;
using Solvonix.Core.Entities.Enums.WholeHealth;
using Solvonix.Core.Entities.Extensions;
using Solvonix.Core.Entities.Models.WholeHealth;
using Solvonix.Core.UI.Resources.Strings;
using Xamarin.Forms;

namespace Solvonix.Core.UI.Entities.Models.Home.Cells
{
	/// <summary>
	/// Holds the bindable fields a dashboard card shows: thumbnail, title, up to four text lines
	/// with their colours, visibility flags, an action link and a spoken description. Subclasses
	/// fill these in and then call SetUpAccessibility, which reads the visibility flags when it
	/// runs.
	/// </summary>
	public abstract class WholeHealthDashboardBaseDisplayModel : HomePetsBaseDisplayModel
	{
		WholeHealthDashboardItem _dashboardItem;
		string _imageUrl;
		string _title;
		Color _line1TextColor;
		Color _line2TextColor;
		Color _line3TextColor;
		Color _line4TextColor;
		Color _thumbnailColor;
		string _line1;
		string _line2;
		string _line3;
		string _line4;
		string _actionLinkText;
		bool _isTitleVisible;
		bool _isLine1Visible;
		bool _isLine2Visible;
		bool _isLine3Visible;
		bool _isActionLinkVisible;
		string _accessibilityDescription;

		public WholeHealthDashboardBaseDisplayModel(WholeHealthDashboardItem dashboardItem)
		{
			DashboardItem = dashboardItem;
		}

		public WholeHealthDashboardCategoryType CategoryType { get; set; }

		public WholeHealthDashboardItem DashboardItem
		{
			get => _dashboardItem;
			private set => SetProperty(ref _dashboardItem, value);
		}

		public string ImageUrl
		{
			get => _imageUrl;
			set => SetProperty(ref _imageUrl, value);
		}

		public string Title
		{
			get => _title;
			set => SetProperty(ref _title, value);
		}

		public string Line1
		{
			get => _line1;
			set => SetProperty(ref _line1, value);
		}

		public string Line2
		{
			get => _line2;
			set => SetProperty(ref _line2, value);
		}

		public string Line3
		{
			get => _line3;
			set => SetProperty(ref _line3, value);
		}

		public string Line4
		{
			get => _line4;
			set => SetProperty(ref _line4, value);
		}

		public Color Line1TextColor
		{
			get => _line1TextColor;
			set => SetProperty(ref _line1TextColor, value);
		}

		public Color Line2TextColor
		{
			get => _line2TextColor;
			set => SetProperty(ref _line2TextColor, value);
		}

		public Color Line3TextColor
		{
			get => _line3TextColor;
			set => SetProperty(ref _line3TextColor, value);
		}

		public Color Line4TextColor
		{
			get => _line4TextColor;
			set => SetProperty(ref _line4TextColor, value);
		}

		public Color ThumbnailColor
		{
			get => _thumbnailColor;
			set => SetProperty(ref _thumbnailColor, value);
		}

		public string ActionLinkText
		{
			get => _actionLinkText;
			set => SetProperty(ref _actionLinkText, value);
		}

		public bool IsTitleVisible
		{
			get => _isTitleVisible;
			set => SetProperty(ref _isTitleVisible, value);
		}

		public bool IsLine1Visible
		{
			get => _isLine1Visible;
			set => SetProperty(ref _isLine1Visible, value);
		}

		public bool IsLine2Visible
		{
			get => _isLine2Visible;
			set => SetProperty(ref _isLine2Visible, value);
		}

		public bool IsLine3Visible
		{
			get => _isLine3Visible;
			set => SetProperty(ref _isLine3Visible, value);
		}

		public bool IsActionLinkVisible
		{
			get => _isActionLinkVisible;
			set => SetProperty(ref _isActionLinkVisible, value);
		}

		public string AccessibilityDescription
		{
			get => _accessibilityDescription;
			set => SetProperty(ref _accessibilityDescription, value);
		}

		public ICommand ActionCommand { get; protected set; }

		/// <summary>
		/// Joins the visible title and Line1 to Line3 into one spoken string, with each line after
		/// a ", " separator. Line4 and the action link are never read out, and a flag set to true
		/// later does not update the text until this method runs again.
		/// </summary>
		protected virtual void SetUpAccessibility()
		{
			var description = "";

			if (IsTitleVisible) description += Title;

			if (IsLine1Visible) description += $", {Line1}";

			if (IsLine2Visible) description += $", {Line2}";

			if (IsLine3Visible) description += $", {Line3}";

			AccessibilityDescription = description;
		}
	}

	public class WholeHealthDashboardCategoryDisplayModel : WholeHealthDashboardBaseDisplayModel
	{
		private bool _canDismiss;
		private bool _isDismissed;

		/// <summary>
		/// Zero-based position of this card among its siblings and the sibling count. Only the
		/// accessibility text uses them, to say which card out of how many this is.
		/// </summary>
		readonly int _index;
		readonly int _parentTotalItems;

		public WholeHealthDashboardCategoryDisplayModel(WholeHealthDashboardItem dashboardItem, Action<CompleteCareButtonActionTypes, string, string, string, string, string> commandAction, int index, int totalItems, WholeHealthDashboardCategoryType categoryType, Action<WholeHealthDashboardItem> dismissAction, Action<WholeHealthDashboardItem> undoDismissAction)
			: base(dashboardItem)
		{
			OnWholeHealthDashboardItemDismissedAction = dismissAction;
			OnWholeHealthDashboardItemUndoDismissedAction = undoDismissAction;
			CategoryType = categoryType;
			// Both flags come only from the category type passed in, not from the item, so a
			// Dismissed section gives dismissed cards and only a NeedsAction section allows
			// dismissing.
			IsDismissed = CategoryType == WholeHealthDashboardCategoryType.Dismissed;
			CanDismiss = CategoryType == WholeHealthDashboardCategoryType.NeedsAction;
			ImageUrl = dashboardItem.ThumbnailUrl;
			Title = dashboardItem.Name;
			IsTitleVisible = !Title.IsBlank();
			// Colours are hex strings. When the item gives none, the resource Color value is used
			// directly.
			ThumbnailColor = IsDismissed ? (Color)Application.Current.Resources["SolvonixDarkGray"] : (dashboardItem.ThumbnailColor != null ? Color.FromHex(dashboardItem.ThumbnailColor) : (Color)Application.Current.Resources["SolvonixCharcoal"]);

			// A line is filled and shown only when its text is not blank and the card is not
			// dismissed. Otherwise the text stays null, the flag stays false and the colour keeps
			// its default value, so a dismissed card shows just the title and thumbnail.
			if (!dashboardItem.Line1Text.IsBlank() && !IsDismissed)
			{
				Line1 = dashboardItem.Line1Text;
				IsLine1Visible = true;
				Line1TextColor = dashboardItem.Line1TextColor != null ? Color.FromHex(dashboardItem.Line1TextColor) : (Color)Application.Current.Resources["SolvonixCharcoal"];
			}

			if (!dashboardItem.Line2Text.IsBlank() && !IsDismissed)
			{
				Line2 = dashboardItem.Line2Text;
				IsLine2Visible = true;
				Line2TextColor = dashboardItem.Line2TextColor != null ? Color.FromHex(dashboardItem.Line2TextColor) : (Color)Application.Current.Resources["SolvonixCharcoal"];
			}

			if (!dashboardItem.Line3Text.IsBlank() && !IsDismissed)
			{
				Line3 = dashboardItem.Line3Text;
				IsLine3Visible = true;
				Line3TextColor = dashboardItem.Line3TextColor != null ? Color.FromHex(dashboardItem.Line3TextColor) : (Color)Application.Current.Resources["SolvonixCharcoal"];
			}

			// Line4 only ever gets a colour here and its text is never set in this constructor, so
			// any Line4 text has to be assigned from outside.
			Line4TextColor = (Color)Application.Current.Resources["SolvonixCharcoal"];

			// The link needs a real action type, non-blank text and a card that is not dismissed.
			// If any of these fails, ActionCommand stays null and IsActionLinkVisible stays false.
			if (dashboardItem.ActionLinkActionType != CompleteCareButtonActionTypes.NONE && !dashboardItem.ActionLinkText.IsBlank() && !IsDismissed)
			{
				ActionLinkText = dashboardItem.ActionLinkText;
				IsActionLinkVisible = true;
				// The lambda reads ActionLinkText when it runs, not when it is created. The third
				// argument is passed as default, which is null for a string, and the last argument
				// is a fixed tag.
				ActionCommand = new Command(() => commandAction?.Invoke(dashboardItem.ActionLinkActionType, dashboardItem.ActionLinkId, default, ActionLinkText, dashboardItem.Sku, "WHD"));
			}

			DismissCommand = new Command(DismissItem);
			UndoCommand = new Command(UndoItemDismissal);

			// These must be stored before SetUpAccessibility, because the override below reads
			// them to build the out-of text.
			_index = index;
			_parentTotalItems = totalItems;

			SetUpAccessibility();
		}

		Action<WholeHealthDashboardItem> OnWholeHealthDashboardItemDismissedAction { get; }
		Action<WholeHealthDashboardItem> OnWholeHealthDashboardItemUndoDismissedAction { get; }

		public bool CanDismiss
		{
			get => _canDismiss;
			set => SetProperty(ref _canDismiss, value);
		}

		public bool IsDismissed
		{
			get => _isDismissed;
			set => SetProperty(ref _isDismissed, value);
		}

		public ICommand DismissCommand { get; private set; }
		public ICommand UndoCommand { get; private set; }

		/// <summary>
		/// Puts a prefix in front of the base layout. For a live card it is the category name
		/// followed by ", " and the item word; for a dismissed card it is the dismissed-item word.
		/// Then comes the out-of text. A Default category matches no case, so its prefix begins
		/// with just the separator. The title gets a leading ", " here, unlike the base method.
		/// </summary>
		protected override void SetUpAccessibility()
		{
			var preAccessibilityDescription = string.Empty;

			if (!IsDismissed)
			{
				switch (CategoryType)
				{
					case WholeHealthDashboardCategoryType.NeedsAction:
						preAccessibilityDescription = AppResources.ActionNeededText;
						break;
					case WholeHealthDashboardCategoryType.UpToDate:
						preAccessibilityDescription = AppResources.UpToDateText;
						break;
					case WholeHealthDashboardCategoryType.WholeHealthCheck:
						preAccessibilityDescription = AppResources.WholeHealthCheckText;
						break;
				}
				preAccessibilityDescription += $", {AppResources.ItemText} ";
			}
			else
			{
				preAccessibilityDescription += $"{AppResources.DismissedItemText} ";
			}

			// The index is shifted to count from one. Example: the first of three cards passes 1
			// and 3 to the OutOfText format string.
			preAccessibilityDescription += $"{string.Format(AppResources.OutOfText, _index + 1, _parentTotalItems)}";

			var description = preAccessibilityDescription;

			if (IsTitleVisible) description += $", {Title}";

			if (IsLine1Visible) description += $", {Line1}";

			if (IsLine2Visible) description += $", {Line2}";

			if (IsLine3Visible) description += $", {Line3}";

			AccessibilityDescription = description;
		}

		/// <summary>
		/// Only forwards the bound item to the section's callback. A null callback makes the
		/// command do nothing, and the card's own IsDismissed is not changed here.
		/// </summary>
		private void DismissItem()
		{
			OnWholeHealthDashboardItemDismissedAction?.Invoke(DashboardItem);
		}

		private void UndoItemDismissal()
		{
			OnWholeHealthDashboardItemUndoDismissedAction?.Invoke(DashboardItem);
		}
	}

	/// <summary>
	/// Models one dashboard section: its title, its category type, the card list and the header
	/// accessibility text. A dismissed section also keeps a collapsed state that the toggle command
	/// flips.
	/// </summary>
	public class WholeHealthDashboardCategorySectionDisplayModel : HomePetsBaseDisplayModel
	{
		/// <summary>
		/// The action-link callback, kept so it can be passed into every card this section creates.
		/// </summary>
		Action<CompleteCareButtonActionTypes, string, string, string, string, string> _completeCareAction;
		string _accessibilitySectionTitle;

		private WholeHealthDashboardCategory _category;
		private WholeHealthDashboardCategoryType _categoryType;
		private ObservableCollection<WholeHealthDashboardBaseDisplayModel> _dashboardItems;
		private string _title;
		private bool _isDismissedSection;
		private bool _isCollapsed;
		private string _headerAccessibilityDescription;
		private bool _isShowingDismissedFeedbackView;
		private string _itemDismissedAccessibilityText;

		public WholeHealthDashboardCategorySectionDisplayModel(WholeHealthDashboardCategory category, Action<CompleteCareButtonActionTypes, string, string, string, string, string> completeCareAction, Action<WholeHealthDashboardItem> dismissAction, Action<WholeHealthDashboardItem> undoDismissAction, bool isDismissedSection = false, bool showDismissedFeedbackView = false)
		{
			Category = category;
			_completeCareAction = completeCareAction; 
			// The order matters. UpdateCategoryType reads IsDismissedSection and, for a dismissed
			// section, Title, so both must be set first. SetUpDashboardItems then switches on the
			// resulting CategoryType, and SetUpAccessibility needs the section title that
			// UpdateCategoryType stores.
			IsDismissedSection = isDismissedSection;
			OnWholeHealthDashboardItemDismissedAction = dismissAction;
			OnWholeHealthDashboardItemUndoDismissedAction = undoDismissAction;

			if (!IsDismissedSection)
			{
				Title = Category.TitleText;
			}
			else
			{
				// A dismissed section starts expanded, so its title offers the hide action with a
				// trailing minus sign.
				IsCollapsed = false;
				Title = $"{AppResources.HideDismissedCategoriesText} -";
			}

			UpdateCategoryType();
			SetUpDashboardItems();
			SetUpAccessibility();

			ToggleVisibilityCommand = new Command(ToggleDismissedSectionVisibility);

			// The dismissal feedback is only requested by the caller here. HandleItemDismissed
			// decides whether it is actually shown.
			if (showDismissedFeedbackView)
			{
				HandleItemDismissed();
			}
		}

		Action<WholeHealthDashboardItem> OnWholeHealthDashboardItemDismissedAction { get; }

		Action<WholeHealthDashboardItem> OnWholeHealthDashboardItemUndoDismissedAction { get; }

		public WholeHealthDashboardCategory Category
		{
			get => _category;
			set => SetProperty(ref _category, value);
		}

		public WholeHealthDashboardCategoryType CategoryType
		{
			get => _categoryType;
			set => SetProperty(ref _categoryType, value);
		}

		public ObservableCollection<WholeHealthDashboardBaseDisplayModel> DashboardItems
		{
			get => _dashboardItems;
			set => SetProperty(ref _dashboardItems, value);
		}

		public string Title
		{
			get => _title;
			set => SetProperty(ref _title, value);
		}

		public bool IsDismissedSection
		{
			get => _isDismissedSection;
			set => SetProperty(ref _isDismissedSection, value);
		}

		public bool IsCollapsed
		{
			get => _isCollapsed;
			set => SetProperty(ref _isCollapsed, value);
		}

		public string HeaderAccessibilityDescription
		{
			get => _headerAccessibilityDescription;
			set => SetProperty(ref _headerAccessibilityDescription, value);
		}

		public bool IsShowingDismissedFeedbackView
		{
			get => _isShowingDismissedFeedbackView;
			set => SetProperty(ref _isShowingDismissedFeedbackView, value);
		}

		public string ItemDismissedAccessibilityText
		{
			get => _itemDismissedAccessibilityText;
			set => SetProperty(ref _itemDismissedAccessibilityText, value);
		}

		public ICommand ToggleVisibilityCommand { get; private set; }

		/// <summary>
		/// Classifies by case-insensitive substring match of the category title against localized
		/// strings, and the first match wins. Example: a title containing both the up-to-date text
		/// and the action-needed text becomes UpToDate. A title with no match is Dismissed only
		/// when this is the dismissed section, and Default otherwise.
		/// </summary>
		private void UpdateCategoryType()
		{
			if (Category.TitleText.Contains(AppResources.UpToDateText, StringComparison.OrdinalIgnoreCase))
			{
				CategoryType = WholeHealthDashboardCategoryType.UpToDate;
				_accessibilitySectionTitle = AppResources.UpToDateText;
			}
			else if (Category.TitleText.Contains(AppResources.ActionNeededText, StringComparison.OrdinalIgnoreCase))
			{
				CategoryType = WholeHealthDashboardCategoryType.NeedsAction;
				_accessibilitySectionTitle = AppResources.ActionNeededText;
			}
			else if (Category.TitleText.Contains(AppResources.WholeHealthCheckText, StringComparison.OrdinalIgnoreCase))
			{
				CategoryType = WholeHealthDashboardCategoryType.WholeHealthCheck;
				_accessibilitySectionTitle = AppResources.WholeHealthCheckText;
			}
			else if (IsDismissedSection)
			{
				CategoryType = WholeHealthDashboardCategoryType.Dismissed;
				_accessibilitySectionTitle = Title;
			}
			else
			{
				CategoryType = WholeHealthDashboardCategoryType.Default;
				_accessibilitySectionTitle = Category.TitleText;
			}
		}

		/// <summary>
		/// A new collection replaces the old list. A Default category has no case here, so it ends
		/// up with an empty list.
		/// </summary>
		private void SetUpDashboardItems()
		{
			DashboardItems = new ObservableCollection<WholeHealthDashboardBaseDisplayModel>();

			switch (CategoryType)
			{
				case WholeHealthDashboardCategoryType.NeedsAction:
					SetUpCareCategoryItems(WholeHealthDashboardCategoryType.NeedsAction);
					break;
				case WholeHealthDashboardCategoryType.UpToDate:
					SetUpCareCategoryItems(WholeHealthDashboardCategoryType.UpToDate);
					break;
				case WholeHealthDashboardCategoryType.Dismissed:
					SetUpDismissedCategoryItems();
					break;
				case WholeHealthDashboardCategoryType.WholeHealthCheck:
					SetUpWholeHealthCheck();
					break;
			}
		}

		/// <summary>
		/// Dismissed items are skipped. The index is the number of cards already added and the
		/// total is the filtered count. Example: four items with one dismissed give cards with
		/// indices 0, 1 and 2, each with a total of 3.
		/// </summary>
		private void SetUpCareCategoryItems(WholeHealthDashboardCategoryType categoryType)
		{
			var dashboardItems = Category.DashboardItems.FindAll(x => !x.IsDismissed);

			foreach (var dashboardItem in dashboardItems)
			{
				DashboardItems.Add(new WholeHealthDashboardCategoryDisplayModel(dashboardItem, _completeCareAction, DashboardItems.Count, dashboardItems.Count, categoryType, OnWholeHealthDashboardItemDismissedAction, OnWholeHealthDashboardItemUndoDismissedAction));
			}
		}

		/// <summary>
		/// Nothing is filtered here: every item in the category becomes a dismissed card, and the
		/// total is the full item count.
		/// </summary>
		private void SetUpDismissedCategoryItems()
		{
			foreach (var dashboardItem in Category.DashboardItems)
			{
				DashboardItems.Add(new WholeHealthDashboardCategoryDisplayModel(dashboardItem, _completeCareAction, DashboardItems.Count, Category.DashboardItems.Count, WholeHealthDashboardCategoryType.Dismissed, OnWholeHealthDashboardItemDismissedAction, OnWholeHealthDashboardItemUndoDismissedAction));
			}
		}

		private void SetUpWholeHealthCheck()
		{
			// Any() also counts dismissed items. So a category whose items are all dismissed takes
			// the first branch, where filtering leaves an empty list instead of the intro card.
			if (Category.DashboardItems.Any())
			{
				SetUpCareCategoryItems(WholeHealthDashboardCategoryType.WholeHealthCheck);
			}
			else
			{
				// With no items, the first load-screen item becomes a single intro card. This
				// needs DashboardLoadScreenItems to have at least one entry, or the index lookup
				// throws.
				DashboardItems.Add(new WholeHealthCheckIntroDashboardDisplayModel(Category.DashboardLoadScreenItems[0], _completeCareAction));
			}
		}

		private void SetUpAccessibility()
		{
			if (!IsDismissedSection)
			{
				// The header counts only items that are not dismissed, the same filter the card
				// setup uses, so the spoken count matches the cards shown.
				var dashboardItems = Category.DashboardItems.FindAll(x => !x.IsDismissed);

				// The last argument is a plural suffix: "s." only for more than one item. Example:
				// 3 gives "s.", while 1 or 0 give ".".
				HeaderAccessibilityDescription = string.Format(AppResources.CategoryHeaderText, _accessibilitySectionTitle, dashboardItems.Count, dashboardItems.Count > 1 ? "s." : ".");
			}
			else
			{
				// Accessibility title requires removal of +, – icons
				HeaderAccessibilityDescription = IsCollapsed
					? AppResources.ViewDismissedCategoriesText.Replace(" +", $", {AppResources.HeaderText}")
					: AppResources.HideDismissedCategoriesText.Replace(" –", $", {AppResources.HeaderText}");
			}
		}

		/// <summary>
		/// Flips between collapsed and expanded and rewrites the visible title with the matching
		/// sign. It then rebuilds the header text, which, for a dismissed section, is taken from
		/// IsCollapsed rather than from the stored section title.
		/// </summary>
		private void ToggleDismissedSectionVisibility()
		{
			IsCollapsed = !IsCollapsed;
			Title = IsCollapsed ? AppResources.ViewDismissedCategoriesText + " +" : AppResources.HideDismissedCategoriesText + " -";
			_accessibilitySectionTitle = Title;

			SetUpAccessibility();
		}

		/// <summary>
		/// The feedback view appears only for a NeedsAction section. For any other type the flag is
		/// false and ItemDismissedAccessibilityText keeps its earlier value.
		/// </summary>
		private void HandleItemDismissed()
		{
			IsShowingDismissedFeedbackView = CategoryType == WholeHealthDashboardCategoryType.NeedsAction;

			if (IsShowingDismissedFeedbackView)
				ItemDismissedAccessibilityText = $"{AppResources.ItemText} {AppResources.DismissedText}";
		}
	}
}
