/*
 * One dashboard entry: up to four text lines, each with its own color, plus a thumbnail, alert and
 * dismissed flags, product and repeat-delivery details, an action link and optional check-box
 * options. Dates (TransactionDate, Date) and colors are kept as strings, so this class does no
 * parsing or validation.
 */
using Solvonix.Core.Entities.Enums.CompleteCare;
using Solvonix.Core.Entities.Models.Shared;
using System.Collections.Generic;

namespace Solvonix.Core.Entities.Models.WholeHealth
{
	public class WholeHealthDashboardItem
	{
		public int Id { get; set; }
		public int SortOrder { get; set; }
		public string Name { get; set; }
		public string TitleText { get; set; }
		public string Line1Text { get; set; }
		public string Line2Text { get; set; }
		public string Line3Text { get; set; }
		public string Line4Text { get; set; }
		public string Line1TextColor { get; set; }
		public string Line2TextColor { get; set; }
		public string Line3TextColor { get; set; }
		public string Line4TextColor { get; set; }
		public string ThumbnailColor { get; set; }
		public string ThumbnailUrl { get; set; }
		public bool ThumbnailHasBackground { get; set; }
		public bool HasAlert { get; set; }
		public bool IsDismissed { get; set; }
		public string Sku { get; set; }
		public string ProductName { get; set; }
		public string TransactionDate { get; set; }
		public bool IsRepeatDelivery { get; set; }
		public string RepeatDeliveryOrderId { get; set; }
		public string ActionLinkText { get; set; }
		public CompleteCareButtonActionTypes ActionLinkActionType { get; set; }
		public string ActionLinkId { get; set; }
		/// <summary>
		/// Each option is a CheckBoxOption from the Shared models and carries its own sort order
		/// and selection state.
		/// </summary>
		public List<CheckBoxOption> CheckOptions { get; set; }
		public string PetMasterId { get; set; }
		public string Date { get; set; }
	}
}
