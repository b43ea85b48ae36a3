/*
 * Turns a CompleteCareItem into a product cell with up to three always-visible lines, an action
 * link, and up to three extra lines revealed by expanding. The constructor copies the texts,
 * resolves each line color from a hex string or a default, derives visibility from non-empty text,
 * and sizes the cell. Tapping the toggle recomputes the height, flips IsExpanded and the arrow
 * icon, and asks the view to refresh. Setting IsExpanded rebuilds the screen-reader text, which
 * calls the caller's total-count callback. That callback must therefore be stored before
 * IsExpanded is first set.
 */
using System;
using System.Text;
using MvvmCross.Commands;
using Solvonix.DataObjects;

namespace Solvonix.Core
{
    public class CompleteCareProductItemCellViewModel : CompleteCareItemsBaseCellViewModel
    {
        /// <summary>
        /// Ordinal and the subcategory type feed the spoken position text built in
        /// AccessibilityTextUpdate.
        /// </summary>
        private int _ordinal;
        private string _subCatItemType;

        private string _imageUrl;
        private bool _hasRd;
        private string _line1Text;
        private System.Drawing.Color _line1TextColor;
        private bool _line1Visible;

        private string _line2Text;
        private System.Drawing.Color _line2TextColor;
        private bool _line2Visible;

        private string _line3Text;
        private System.Drawing.Color _line3TextColor;
        private bool _line3Visible;

        private string _actionLinkText;
        private bool _actionLinkVisible;
        
        private bool _showExpand;
        private bool _isExpanded;

        private string _ViewCellAccessibilityText;
        private string _ShowMoreBtnAcessibilityText;

        private string _expandedLine1Text;
        private System.Drawing.Color _expandedline1TextColor;
        private bool _expandedline1Visible;
        
        private string _expandedLine2Text;
        private System.Drawing.Color _expandedline2TextColor;
        private bool _expandedline2Visible;
        
        private string _expandedLine3Text;
        private System.Drawing.Color _expandedline3TextColor;
        private bool _expandedline3Visible;

        private string _toggleImageName;
        /// <summary>
        /// Called on every accessibility update, so the total is read at that moment rather than
        /// fixed at construction.
        /// </summary>
        private Func<int> _getTotalNumberOfSubCatItems;

        public int Ordinal { get => _ordinal; private set => SetProperty(ref _ordinal, value); }
        public string SubCatItemType { get => _subCatItemType; private set => SetProperty(ref _subCatItemType, value); }
        
        public string ImageUrl { get => _imageUrl; set => SetProperty(ref _imageUrl, value); }
        public bool HasRd { get => _hasRd; set => SetProperty(ref _hasRd, value); }

        public string Line1Text { get => _line1Text; set => SetProperty(ref _line1Text, value); }
        public System.Drawing.Color Line1TextColor { get => _line1TextColor; set => SetProperty(ref _line1TextColor, value); }
        public bool Line1Visible { get => _line1Visible; set => SetProperty(ref _line1Visible, value); }

        public string Line2Text { get => _line2Text; set => SetProperty(ref _line2Text, value); }
        public System.Drawing.Color Line2TextColor { get => _line2TextColor; set => SetProperty(ref _line2TextColor, value); }
        public bool Line2Visible { get => _line2Visible; set => SetProperty(ref _line2Visible, value); }

        public string Line3Text { get => _line3Text; set => SetProperty(ref _line3Text, value); }
        public System.Drawing.Color Line3TextColor { get => _line3TextColor; set => SetProperty(ref _line3TextColor, value); }
        public bool Line3Visible { get => _line3Visible; set => SetProperty(ref _line3Visible, value); }

        public string ActionLinkText { get => _actionLinkText; set => SetProperty(ref _actionLinkText, value); }
        public bool ActionLinkVisible { get => _actionLinkVisible; set => SetProperty(ref _actionLinkVisible, value); }

        public bool ShowExpand
        {
            get { return _showExpand; }
            set
            {
                SetProperty(ref _showExpand, value);
                // The view is notified on every assignment, even when the value is unchanged,
                // because this call does not depend on SetProperty's result.
                RaiseViewInteractionRequest("toggle",true);
            }
        }

        public bool IsExpanded
        {
            get { return _isExpanded; }
            set 
            { 
                SetProperty(ref _isExpanded, value); 
                // Rebuilds both accessibility strings on every assignment. It runs after
                // SetProperty, so IsExpanded already holds the new value when the method reads it.
                AccessibilityTextUpdate(value);
            }
        }

        public string ViewCellAccessibilityText { get => _ViewCellAccessibilityText; set => SetProperty(ref _ViewCellAccessibilityText, value); }
        public string ShowMoreBtnAcessibilityText { get => _ShowMoreBtnAcessibilityText; set => SetProperty(ref _ShowMoreBtnAcessibilityText, value); }

        /// <summary>
        /// Builds the toggle button's spoken state and the cell's spoken summary. The summary lists
        /// visible lines in order, adds the expanded lines only while expanded, and ends with the
        /// item's position. Every line except Line1 is prefixed with ", ".
        /// </summary>
        void AccessibilityTextUpdate(bool value= false)
        {
            string btnVoiceOverVal = "Expiry date details Button." + (value == true ? " currently expanded." : " currently collapsed.");
            ShowMoreBtnAcessibilityText = btnVoiceOverVal;

            var combineString = new StringBuilder();
            if (Line1Visible)
            {
                 // AppendLine ends each piece with a newline, so the pieces are separated by
                 // newlines as well as commas.
                 combineString.AppendLine((Line1Text ?? ""));
            }
            if (Line2Visible)
            {
                combineString.AppendLine(", " + Line2Text);
            }
            if (Line3Visible)
            {
                combineString.AppendLine(", " + Line3Text);
            }
            if (IsExpanded)
            {
                if (ExpandedLine1Visible)
                {
                    combineString.AppendLine(", " + ExpandedLine1Text);
                }
                if (ExpandedLine2Visible)
                {
                    combineString.AppendLine(", " + ExpandedLine2Text);
                }
                if (ExpandedLine3Visible)
                {
                    combineString.AppendLine(", " + ExpandedLine3Text);
                }
            }
            // Example: Line1 "Food", Line2 "Qty 2", collapsed, type "Product", ordinal 1, callback
            // returning 3. This gives "Food", newline, ", Qty 2", newline, ", Product item 1 of
            // 3".
            var viewCellAccessibilityText = $"{combineString.ToString()}, {SubCatItemType} item {Ordinal} of {_getTotalNumberOfSubCatItems()}";
            ViewCellAccessibilityText = viewCellAccessibilityText;
        }


        public string ExpandedLine1Text { get => _expandedLine1Text; set => SetProperty(ref _expandedLine1Text, value); }
        public System.Drawing.Color ExpandedLine1TextColor { get => _expandedline1TextColor; set => SetProperty(ref _expandedline1TextColor, value); }
        public bool ExpandedLine1Visible { get => _expandedline1Visible; set => SetProperty(ref _expandedline1Visible, value); }
 
        public string ExpandedLine2Text { get => _expandedLine2Text; set => SetProperty(ref _expandedLine2Text, value); }
        public System.Drawing.Color ExpandedLine2TextColor { get => _expandedline2TextColor; set => SetProperty(ref _expandedline2TextColor, value); }
        public bool ExpandedLine2Visible { get => _expandedline2Visible; set => SetProperty(ref _expandedline2Visible, value); }

        public string ExpandedLine3Text { get => _expandedLine3Text; set => SetProperty(ref _expandedLine3Text, value); }
        public System.Drawing.Color ExpandedLine3TextColor { get => _expandedline3TextColor; set => SetProperty(ref _expandedline3TextColor, value); }
        public bool ExpandedLine3Visible { get => _expandedline3Visible; set => SetProperty(ref _expandedline3Visible, value); }

        public string ToggleImageName { get => _toggleImageName; set => SetProperty(ref _toggleImageName, value); }

        public IMvxCommand ToggleExpandCommand { get; private set; }
        public IMvxCommand ActionLinkCommand { get; private set; }
        public CompleteCareItem Item { get; private set; }
        //Accessiblility 
        public string ImageDesc { get => "Thumbnail image"; }
        public string RepeatDeliveryDesc { get => "Has repeat delivery"; }
        public string ActionLinkDesc { get => ActionLinkText + " link button"; }

        public CompleteCareProductItemCellViewModel(CompleteCareItem item, Action commandAction, int ordinal, Func<int> getTotalNumberOfSubCatItems, string subCatItemType)
        {
            Tag = "SubCategoryDependentItemTag";
            // Item keeps the source object reachable after construction.
            Item = item;
            Ordinal = ordinal;
            _getTotalNumberOfSubCatItems = getTotalNumberOfSubCatItems;
            SubCatItemType = subCatItemType;
            
            ImageUrl = item.ThumbnailUrl;
            HasRd = item.IsRepeatDelivery;
            Line1Text = item.Line1Text;
            Line2Text = item.Line2Text;
            Line3Text = item.Line3Text;

            // A null or whitespace color string falls back to the default charcoal; otherwise the
            // hex string is parsed.
            Line1TextColor = string.IsNullOrWhiteSpace(item.Line1TextColor) ? Colors.SolvonixNewCharcoal : ColorHelper.ParseHexString(item.Line1TextColor, true);
            Line2TextColor = string.IsNullOrWhiteSpace(item.Line2TextColor) ? Colors.SolvonixNewCharcoal : ColorHelper.ParseHexString(item.Line2TextColor, true);
            Line3TextColor = string.IsNullOrWhiteSpace(item.Line3TextColor) ? Colors.SolvonixNewCharcoal : ColorHelper.ParseHexString(item.Line3TextColor, true);

            // A line is visible whenever its text is non-empty, whitespace included. Visibility
            // does not depend on the color string.
            Line1Visible = !string.IsNullOrEmpty(item.Line1Text);
            Line2Visible = !string.IsNullOrEmpty(item.Line2Text);
            Line3Visible = !string.IsNullOrEmpty(item.Line3Text);
            ActionLinkVisible = !string.IsNullOrEmpty(item.ActionLinkText);
            ActionLinkText = item.ActionLinkText;

            ExpandedLine1Text = item.ExpandableLine1Text;
            ExpandedLine2Text = item.ExpandableLine2Text;
            ExpandedLine3Text = item.ExpandableLine3Text;

            ExpandedLine1TextColor = string.IsNullOrWhiteSpace(item.ExpandableLine1TextColor) ? Colors.SolvonixNewCharcoal : ColorHelper.ParseHexString(item.ExpandableLine1TextColor, true);
            ExpandedLine2TextColor = string.IsNullOrWhiteSpace(item.ExpandableLine2TextColor) ? Colors.SolvonixNewCharcoal : ColorHelper.ParseHexString(item.ExpandableLine2TextColor, true);
            ExpandedLine3TextColor = string.IsNullOrWhiteSpace(item.ExpandableLine3TextColor) ? Colors.SolvonixNewCharcoal : ColorHelper.ParseHexString(item.ExpandableLine3TextColor, true);
            
            ExpandedLine1Visible = !string.IsNullOrEmpty(item.ExpandableLine1Text);
            ExpandedLine2Visible = !string.IsNullOrEmpty(item.ExpandableLine2Text);
            ExpandedLine3Visible = !string.IsNullOrEmpty(item.ExpandableLine3Text);

            // The expand toggle is offered only when at least one expandable line has text.
            ShowExpand = ExpandedLine1Visible || ExpandedLine2Visible || ExpandedLine3Visible;
            // Setting IsExpanded here also produces the first accessibility texts. Ordinal,
            // SubCatItemType, the line texts and the count callback must all be assigned above
            // this line.
            IsExpanded = false;
            ToggleImageName = ImageStrings.ic_arrow_down_gray;
            ActionLinkCommand = new MvxCommand(commandAction);
            ToggleExpandCommand = new MvxCommand(DoToggleExpand);
            // The cell starts collapsed, so only the always-visible lines count toward the height.
            CellHeightTarget = GetCellHeight(false);
        }

        /// <summary>
        /// Order matters. The height is computed for the state being entered, using !IsExpanded
        /// before the flip. The flip then refreshes the accessibility text, the arrow icon follows
        /// the new state, and the view is asked to refresh with this view model.
        /// </summary>
        void DoToggleExpand()
        {
            CellHeightTarget = GetCellHeight(!IsExpanded);
            IsExpanded = !IsExpanded;
            ToggleImageName = IsExpanded ? ImageStrings.ic_arrow_up_gray : ImageStrings.ic_arrow_down_gray;
            RaiseViewInteractionRequest("viewmodelchange", this);
        }

        float GetCellHeight(bool isExpanded)
        {
            float baseCellHeight = 116;
            float additionalRowHeight = 12;

            if (Line2Visible)
            {
                baseCellHeight += additionalRowHeight;
            }
            if (Line3Visible)
            {
                baseCellHeight += additionalRowHeight;
            }
            if (ActionLinkVisible)
            {
                baseCellHeight += additionalRowHeight;
            }

            if (isExpanded)
            {
                if (ExpandedLine1Visible)
                {
                    baseCellHeight += additionalRowHeight;
                }
                if (ExpandedLine2Visible)
                {
                    baseCellHeight += additionalRowHeight;
                }
                if (ExpandedLine3Visible)
                {
                    baseCellHeight += additionalRowHeight; 
                }
            }
            return baseCellHeight;
        }
    }
}
